using UnityEngine;

/// <summary>
/// The world's blocks, held in chunks, and its sunlight.
/// </summary>
public class Map : MonoBehaviour {
	public BlockSet blockSet;

	private List3D<Chunk> chunks = new List3D<Chunk>();
	private SunLightmap sunLightmap = new SunLightmap();

	public BlockSet GetBlockSet() {
		return blockSet;
	}

	public List3D<Chunk> GetChunks() {
		return chunks;
	}

	public Chunk GetChunk(Vector3i chunkPos) {
		return chunks.Get(chunkPos);
	}

	/// <summary>
	/// The block at a world position; empty where there is no chunk.
	/// </summary>
	public BlockData GetBlock(int x, int y, int z) {
		Chunk chunk = GetChunk(Chunk.ToChunkPosition(x, y, z));
		if(chunk == null) return new BlockData();
		return chunk.GetBlock(Chunk.ToLocalPosition(x, y, z));
	}

	public BlockData GetBlock(Vector3i pos) {
		return GetBlock(pos.x, pos.y, pos.z);
	}

	/// <summary>
	/// Puts a block at a world position, making its chunk if there is none.
	/// </summary>
	public void SetBlock(Block block, int[] visibleFaces, Vector3i pos) {
		Vector3i chunkPos = Chunk.ToChunkPosition(pos.x, pos.y, pos.z);
		Chunk chunk = GetChunk(chunkPos);
		if(chunk == null) {
			chunk = new Chunk(this, chunkPos);
			chunks.Set(chunkPos, chunk);
		}
		Vector3i local = Chunk.ToLocalPosition(pos.x, pos.y, pos.z);
		BlockData data = new BlockData(block, local.x, local.y, local.z);
		data.SetVisibleFaces(visibleFaces);
		chunk.SetBlock(data);
	}

	public SunLightmap GetSunLightmap() {
		return sunLightmap;
	}
}
