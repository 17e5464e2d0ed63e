using System.IO;
using UnityEngine;

/// <summary>
/// Fills the map: from the world shipped in Assets/Resources on the first run, from the player's
/// saved copy later, or from noise when the shipped world is made.
/// </summary>
public class TerrainGenerator {
	/// <summary>
	/// The neighbour on each side, in CubeFace order: Front +z, Back -z, Right +x, Left -x, Top +y,
	/// Bottom -y.
	/// </summary>
	public static readonly Vector3i[] faceDirections = {
		new Vector3i(0, 0, 1), new Vector3i(0, 0, -1), new Vector3i(1, 0, 0),
		new Vector3i(-1, 0, 0), new Vector3i(0, 1, 0), new Vector3i(0, -1, 0)
	};

	private const int baseHeight = 20;
	private const float heightAmplitude = 6f;
	private const float noiseScale = 1f / 24f;

	private Map map;
	private PerlinNoise2D perlinNoise = new PerlinNoise2D(0);
	private int[,] heights = new int[Chunk.SIZE, Chunk.SIZE];

	public TerrainGenerator(Map map) {
		this.map = map;
	}

	private static string SavePath {
		get { return Path.Combine(Application.persistentDataPath, "world.bytes"); }
	}

	/// <summary>
	/// First run: fills the map from the shipped world and keeps it as the player's saved world.
	/// </summary>
	public void generateSavedChunksFromBinaryFile() {
		TextAsset world = Resources.Load("world") as TextAsset;
		ReadWorld(world.bytes);
		SaveWorld();
	}

	/// <summary>
	/// Later runs: fills the map from the player's saved world.
	/// </summary>
	public void LoadWorld() {
		ReadWorld(File.ReadAllBytes(SavePath));
	}

	/// <summary>
	/// Writes every block of the map: its world position, block id and six face flags.
	/// </summary>
	public void SaveWorld() {
		using(BinaryWriter writer = new BinaryWriter(File.Create(SavePath))) {
			foreach(Chunk chunk in map.GetChunks()) {
				foreach(BlockData b in chunk.GetBlocks()) {
					Vector3i pos = Chunk.ToWorldPosition(chunk.GetPosition(), b.GetPosition());
					writer.Write(pos.x);
					writer.Write(pos.y);
					writer.Write(pos.z);
					writer.Write((byte)b.block.GetId());
					for(int i = 0; i < 6; i++) {
						writer.Write((byte)b.visibleFaces[i]);
					}
				}
			}
		}
	}

	private void ReadWorld(byte[] bytes) {
		BinaryReader reader = new BinaryReader(new MemoryStream(bytes));
		while(reader.BaseStream.Position < bytes.Length) {
			Vector3i pos = new Vector3i(reader.ReadInt32(), reader.ReadInt32(), reader.ReadInt32());
			Block block = map.GetBlockSet().GetBlock(reader.ReadByte());
			int[] visibleFaces = new int[6];
			for(int i = 0; i < 6; i++) {
				visibleFaces[i] = reader.ReadByte();
			}
			map.SetBlock(block, visibleFaces, pos);
		}
	}

	/// <summary>
	/// The faces of the block at a world position that show: 1 where the neighbour on that side is
	/// empty or fluid.
	/// </summary>
	public int[] GetVisibleFaces(Vector3i pos) {
		int[] faces = new int[6];
		for(int i = 0; i < 6; i++) {
			Vector3i d = faceDirections[i];
			BlockData neighbour = map.GetBlock(pos.x + d.x, pos.y + d.y, pos.z + d.z);
			faces[i] = neighbour.IsEmpty() || neighbour.IsFluid() ? 1 : 0;
		}
		return faces;
	}

	/// <summary>
	/// Works out the ground height of each (x, z) of the chunk column from the noise.
	/// </summary>
	public void Noises(int cx, int cy, int cz) {
		for(int x = 0; x < Chunk.SIZE; x++) {
			for(int z = 0; z < Chunk.SIZE; z++) {
				float noise = perlinNoise.Noise((cx * Chunk.SIZE + x) * noiseScale, (cz * Chunk.SIZE + z) * noiseScale);
				heights[x, z] = baseHeight + Mathf.RoundToInt(noise * heightAmplitude);
			}
		}
	}

	/// <summary>
	/// Fills the chunk below the heights from Noises: stone, then three of dirt with grass on top.
	/// </summary>
	public void GenerateFirstTimeChunk(Vector3i chunkPos) {
		BlockSet blockSet = map.GetBlockSet();
		for(int x = 0; x < Chunk.SIZE; x++) {
			for(int z = 0; z < Chunk.SIZE; z++) {
				for(int y = 0; y < Chunk.SIZE; y++) {
					Vector3i pos = Chunk.ToWorldPosition(chunkPos, new Vector3i(x, y, z));
					int height = heights[x, z];
					if(pos.y >= height) continue;
					string name = pos.y == height - 1 ? "Grass" : pos.y >= height - 3 ? "Dirt" : "Stone";
					map.SetBlock(blockSet.GetBlock(name), new int[6], pos);
				}
			}
		}
	}
}
