/// <summary>
/// A block placed in a chunk: its kind, its position inside the chunk and which of its faces show
/// (CubeFace order, 1 = shows). The default value is an empty cell.
/// </summary>
public struct BlockData {
	public Block block;
	public int x, y, z;
	public int[] visibleFaces;

	public BlockData(Block block, int x, int y, int z) {
		this.block = block;
		this.x = x;
		this.y = y;
		this.z = z;
		visibleFaces = new int[6];
	}

	public bool IsEmpty() {
		return block == null;
	}

	public bool IsFluid() {
		return block is FluidBlock;
	}

	public Vector3i GetPosition() {
		return new Vector3i(x, y, z);
	}

	public void SetVisibleFaces(int[] faces) {
		visibleFaces = faces;
	}
}
