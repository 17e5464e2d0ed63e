/// <summary>
/// An integer position: a block in the world or in its chunk, or a chunk in the map.
/// </summary>
public struct Vector3i {
	public int x, y, z;

	public Vector3i(int x, int y, int z) {
		this.x = x;
		this.y = y;
		this.z = z;
	}
}
