using System.Collections.Generic;

/// <summary>
/// Which chunk columns (cx, cz) are built. The y of a returned column is unused.
/// </summary>
public class ColumnMap {
	private HashSet<(int, int)> built = new HashSet<(int, int)>();

	public void SetBuilt(int cx, int cz) {
		SetBuilt(cx, cz, true);
	}

	public void SetBuilt(int cx, int cz, bool isBuilt) {
		if(isBuilt) built.Add((cx, cz));
		else built.Remove((cx, cz));
	}

	public bool IsBuilt(int cx, int cz) {
		return built.Contains((cx, cz));
	}

	/// <summary>
	/// The nearest column not yet built in the square of that radius around (cx, cz), or null.
	/// </summary>
	public Vector3i? GetClosestEmptyColumn(int cx, int cz, int radius) {
		Vector3i? closest = null;
		int best = int.MaxValue;
		for(int x = cx - radius; x <= cx + radius; x++) {
			for(int z = cz - radius; z <= cz + radius; z++) {
				int distance = (x - cx) * (x - cx) + (z - cz) * (z - cz);
				if(!IsBuilt(x, z) && distance < best) {
					best = distance;
					closest = new Vector3i(x, 0, z);
				}
			}
		}
		return closest;
	}

	/// <summary>
	/// The built column farthest from (cx, cz) outside the square of that radius, or null.
	/// </summary>
	public Vector3i? GetFarestColumn(int cx, int cz, int radius) {
		Vector3i? farest = null;
		int best = -1;
		foreach(var column in built) {
			int dx = column.Item1 - cx, dz = column.Item2 - cz;
			if(System.Math.Max(System.Math.Abs(dx), System.Math.Abs(dz)) > radius && dx * dx + dz * dz > best) {
				best = dx * dx + dz * dz;
				farest = new Vector3i(column.Item1, 0, column.Item2);
			}
		}
		return farest;
	}
}
