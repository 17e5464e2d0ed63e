using System.Collections.Generic;

/// <summary>
/// Sunlight of one chunk column: the rays straight down, then the light spread sideways and down.
/// </summary>
public static class ChunkSunLightComputer {
	/// <summary>
	/// Sets the sun height of each (x, z) of the column one above its highest solid, non-fluid
	/// block, and records it in SunLightComputer.lightMapH.
	/// </summary>
	public static void ComputeRays(Map map, int cx, int cz) {
		int bottom = map.GetChunks().GetMinY() * Chunk.SIZE;
		int top = map.GetChunks().GetMaxY() * Chunk.SIZE;
		SunLightComputer.lightMapH.RemoveAll(v => Chunk.ToChunkPosition(v.x, 0, v.z).x == cx && Chunk.ToChunkPosition(v.x, 0, v.z).z == cz);
		for(int x = cx * Chunk.SIZE; x < (cx + 1) * Chunk.SIZE; x++) {
			for(int z = cz * Chunk.SIZE; z < (cz + 1) * Chunk.SIZE; z++) {
				int height = bottom;
				for(int y = top - 1; y >= bottom; y--) {
					BlockData b = map.GetBlock(x, y, z);
					if(!b.IsEmpty() && !b.IsFluid()) {
						height = y + 1;
						break;
					}
				}
				map.GetSunLightmap().SetSunHeight(height, x, z);
				SunLightComputer.lightMapH.Add(new Vector3i(x, height, z));
			}
		}
	}

	/// <summary>
	/// Spreads light from the sunlit cells into the darker empty or fluid cells of the column, one
	/// level less per step; into a neighbouring column only where columnMap marks it built.
	/// </summary>
	public static void Scatter(Map map, ColumnMap columnMap, int cx, int cz) {
		SunLightmap sunLightmap = map.GetSunLightmap();
		int top = map.GetChunks().GetMaxY() * Chunk.SIZE;
		Queue<Vector3i> queue = new Queue<Vector3i>();
		// The sunlit cells of the column and of the built ring around it that stand beside a
		// higher sun height, where the dark cells can be.
		for(int x = cx * Chunk.SIZE - 1; x <= (cx + 1) * Chunk.SIZE; x++) {
			for(int z = cz * Chunk.SIZE - 1; z <= (cz + 1) * Chunk.SIZE; z++) {
				if(!IsOpen(columnMap, cx, cz, x, z)) continue;
				int height = sunLightmap.GetSunHeight(x, z);
				int highest = height;
				for(int i = 0; i < 4; i++) {
					Vector3i d = TerrainGenerator.faceDirections[i];
					highest = System.Math.Max(highest, sunLightmap.GetSunHeight(x + d.x, z + d.z));
				}
				for(int y = height; y < highest && y < top; y++) {
					queue.Enqueue(new Vector3i(x, y, z));
				}
			}
		}
		while(queue.Count > 0) {
			Vector3i p = queue.Dequeue();
			int light = sunLightmap.GetLight(p.x, p.y, p.z) - 1;
			if(light <= 0) continue;
			foreach(Vector3i d in TerrainGenerator.faceDirections) {
				Vector3i n = new Vector3i(p.x + d.x, p.y + d.y, p.z + d.z);
				if(n.y < 0 || n.y >= top || !IsOpen(columnMap, cx, cz, n.x, n.z)) continue;
				BlockData b = map.GetBlock(n);
				if((!b.IsEmpty() && !b.IsFluid()) || sunLightmap.GetLight(n.x, n.y, n.z) >= light) continue;
				sunLightmap.SetLight(n.x, n.y, n.z, light);
				queue.Enqueue(n);
			}
		}
	}

	// Light may go to (x, z) when it lies in the column (cx, cz) or in a built one.
	private static bool IsOpen(ColumnMap columnMap, int cx, int cz, int x, int z) {
		Vector3i column = Chunk.ToChunkPosition(x, 0, z);
		return (column.x == cx && column.z == cz) || columnMap.IsBuilt(column.x, column.z);
	}
}
