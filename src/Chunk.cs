using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// A 16x16x16 block of the map.
/// </summary>
public class Chunk {
	public const int SIZE = 16;

	private Map map;
	private Vector3i position;
	private BlockData[,,] blocks = new BlockData[SIZE, SIZE, SIZE];
	private ChunkRenderer chunkRenderer;

	public Chunk(Map map, Vector3i position) {
		this.map = map;
		this.position = position;
	}

	/// <summary>
	/// The chunk holding a world position: floor division by 16, also for negatives.
	/// </summary>
	public static Vector3i ToChunkPosition(int x, int y, int z) {
		return new Vector3i(x >> 4, y >> 4, z >> 4);
	}

	public static Vector3i ToLocalPosition(int x, int y, int z) {
		return new Vector3i(x & (SIZE - 1), y & (SIZE - 1), z & (SIZE - 1));
	}

	public static Vector3i ToWorldPosition(Vector3i chunkPos, Vector3i localPos) {
		return new Vector3i(chunkPos.x * SIZE + localPos.x, chunkPos.y * SIZE + localPos.y, chunkPos.z * SIZE + localPos.z);
	}

	public Map GetMap() {
		return map;
	}

	public Vector3i GetPosition() {
		return position;
	}

	public BlockData GetBlock(Vector3i local) {
		return blocks[local.x, local.y, local.z];
	}

	public void SetBlock(BlockData block) {
		blocks[block.x, block.y, block.z] = block;
	}

	/// <summary>
	/// The chunk's non-empty blocks.
	/// </summary>
	public List<BlockData> GetBlocks() {
		List<BlockData> list = new List<BlockData>();
		foreach(BlockData block in blocks) {
			if(!block.IsEmpty()) list.Add(block);
		}
		return list;
	}

	/// <summary>
	/// Replaces the chunk's blocks by those of the list.
	/// </summary>
	public void SetBlocksData(List<BlockData> list) {
		blocks = new BlockData[SIZE, SIZE, SIZE];
		foreach(BlockData block in list) {
			SetBlock(block);
		}
	}

	/// <summary>
	/// The renderer on the chunk's game object "(cx cy cz)", made on first call.
	/// </summary>
	public ChunkRenderer GetChunkRendererInstance() {
		if(chunkRenderer == null) {
			GameObject go = new GameObject("(" + position.x + " " + position.y + " " + position.z + ")");
			go.transform.position = new Vector3(position.x * SIZE, position.y * SIZE, position.z * SIZE);
			chunkRenderer = go.AddComponent<ChunkRenderer>();
			chunkRenderer.chunk = this;
		}
		return chunkRenderer;
	}
}
