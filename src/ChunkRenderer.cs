using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Makes a chunk's mesh: one quad for each visible face of its blocks, shaded by the sunlight in
/// front of the face.
/// </summary>
public class ChunkRenderer : MonoBehaviour {
	public Chunk chunk;
	public Mesh mesh;

	// The corners of each face of a unit cube centred on its block, in CubeFace order, clockwise
	// seen from outside.
	private static readonly Vector3[][] faceCorners = {
		new[] {new Vector3(0.5f, -0.5f, 0.5f), new Vector3(0.5f, 0.5f, 0.5f), new Vector3(-0.5f, 0.5f, 0.5f), new Vector3(-0.5f, -0.5f, 0.5f)},
		new[] {new Vector3(-0.5f, -0.5f, -0.5f), new Vector3(-0.5f, 0.5f, -0.5f), new Vector3(0.5f, 0.5f, -0.5f), new Vector3(0.5f, -0.5f, -0.5f)},
		new[] {new Vector3(0.5f, -0.5f, -0.5f), new Vector3(0.5f, 0.5f, -0.5f), new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.5f, -0.5f, 0.5f)},
		new[] {new Vector3(-0.5f, -0.5f, 0.5f), new Vector3(-0.5f, 0.5f, 0.5f), new Vector3(-0.5f, 0.5f, -0.5f), new Vector3(-0.5f, -0.5f, -0.5f)},
		new[] {new Vector3(-0.5f, 0.5f, -0.5f), new Vector3(-0.5f, 0.5f, 0.5f), new Vector3(0.5f, 0.5f, 0.5f), new Vector3(0.5f, 0.5f, -0.5f)},
		new[] {new Vector3(0.5f, -0.5f, -0.5f), new Vector3(0.5f, -0.5f, 0.5f), new Vector3(-0.5f, -0.5f, 0.5f), new Vector3(-0.5f, -0.5f, -0.5f)}
	};

	/// <summary>
	/// Builds the mesh from the blocks' saved visible faces.
	/// </summary>
	public void Build() {
		List<Vector3> vertices = new List<Vector3>();
		List<int> triangles = new List<int>();
		List<Color> colors = new List<Color>();
		SunLightmap sunLightmap = chunk.GetMap().GetSunLightmap();

		foreach(BlockData b in chunk.GetBlocks()) {
			Vector3i pos = Chunk.ToWorldPosition(chunk.GetPosition(), b.GetPosition());
			for(int face = 0; face < 6; face++) {
				if(b.visibleFaces[face] != 1) continue;
				Vector3i d = TerrainGenerator.faceDirections[face];
				float shade = sunLightmap.GetLight(pos.x + d.x, pos.y + d.y, pos.z + d.z) / (float)SunLightmap.MAX_LIGHT;
				int first = vertices.Count;
				foreach(Vector3 corner in faceCorners[face]) {
					vertices.Add(new Vector3(b.x, b.y, b.z) + corner);
					colors.Add(new Color(shade, shade, shade, 1f));
				}
				triangles.AddRange(new[] {first, first + 1, first + 2, first, first + 2, first + 3});
			}
		}
		mesh = new Mesh();
		mesh.vertices = vertices.ToArray();
		mesh.triangles = triangles.ToArray();
		mesh.colors = colors.ToArray();
	}

	/// <summary>
	/// Works out every block's visible faces again from the map, then builds the mesh. A fluid
	/// shows only its top, and only with nothing above it.
	/// </summary>
	public void CompleteChunkBuilder() {
		Map map = chunk.GetMap();
		TerrainGenerator terrainGenerator = new TerrainGenerator(map);
		List<BlockData> blocks = chunk.GetBlocks();
		for(int i = 0; i < blocks.Count; i++) {
			BlockData b = blocks[i];
			Vector3i pos = Chunk.ToWorldPosition(chunk.GetPosition(), b.GetPosition());
			if(b.IsFluid()) {
				int top = map.GetBlock(pos.x, pos.y + 1, pos.z).IsEmpty() ? 1 : 0;
				b.SetVisibleFaces(new int[] {0, 0, 0, 0, top, 0});
			} else {
				b.SetVisibleFaces(terrainGenerator.GetVisibleFaces(pos));
			}
			blocks[i] = b;
		}
		chunk.SetBlocksData(blocks);
		Build();
	}
}
