/*
 * Loads a voxel world at startup and keeps building chunk columns around the camera. Awake uses a
 * PlayerPrefs flag to choose between generating saved chunks from a binary file on first run or
 * loading the world otherwise. It then caches the chunk Y range and restores sun heights from a
 * packed light map resource. Start builds every column within radiustobuildaround of the camera.
 * After that, each frame Update starts a coroutine that builds the closest unbuilt column, and the
 * building flag keeps only one such coroutine running at a time.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System.IO;
using System.Xml.Serialization;

[AddComponentMenu("VoxelEngine/WorldGenerator")]
public class WorldGenerator : MonoBehaviour {
   

    /// <summary>
    /// Taken from the same GameObject in Awake, and must be set before InitValues reads its chunks.
    /// </summary>
    private Map map;

	public TerrainGenerator terrainGenerator;

    /// <summary>
    /// Set true synchronously when RenderChunk starts and cleared a frame later, so Update cannot
    /// stack coroutines.
    /// </summary>
    private bool building;
    
    private PerlinNoise2D perlinNoise2;

	/// <summary>
	/// Radius in chunk columns; a radius r covers (2r+1) by (2r+1) columns, for example 25 when r
	/// is 2.
	/// </summary>
	public int radiustobuildaround;

    private bool columnIsBuild = false;

    private int[] temp;

	private List3D<Chunk> chunks;
 
    /// <summary>
    /// Half-width of the chunk square walked by GenerateTerrain, CheckVisibleFaces and
    /// TrimInvisibleBlocks; 2 gives x and z from -2 to 2.
    /// </summary>
    private int mapDimension = 2;
    
	/// <summary>
	/// The build methods loop cy from cy_min inclusive to cy_max exclusive.
	/// </summary>
	private int cy_min;

    private int cy_max;
  
    public bool DeletePlayerPrefs;

	public ColumnMap columnMap = new ColumnMap();

	public static bool isFirstRun = false;

	/// <summary>
	/// Must run after the terrain is generated or loaded, since it reads the chunk bounds that
	/// exist at that point.
	/// </summary>
	private void InitValues() {
		chunks = map.GetChunks();
		cy_min = chunks.GetMinY();
		cy_max = chunks.GetMaxY();
	}

	void Awake() {
		// Clearing all prefs also removes the "FirstR" key, so the check below then treats this
		// launch as a first run.
		if(DeletePlayerPrefs)
			PlayerPrefs.DeleteAll();
		if(PlayerPrefs.GetInt("FirstR") != 1)
		{
			isFirstRun = true;
			PlayerPrefs.SetInt("FirstR",1);
		}
		map = GetComponent<Map>();
		terrainGenerator = new TerrainGenerator(map);
		if(isFirstRun)
		{
            terrainGenerator.generateSavedChunksFromBinaryFile();
		}
		else{
			terrainGenerator.LoadWorld();
		}
		// Light is restored only after the chunk range is known and the map is populated.
		InitValues();
		SetLightFromBinary();
    }

    void Start() {

        Vector3 playerPosition = Camera.main.transform.position;

        // The (int) casts truncate toward zero before conversion to chunk coordinates.
        Vector3i chunkPosition = Chunk.ToChunkPosition((int)playerPosition.x, (int)playerPosition.y, (int)playerPosition.z);

        for (int x = chunkPosition.x - radiustobuildaround; x <= chunkPosition.x + radiustobuildaround; x++)
        {
            for (int z = chunkPosition.z - radiustobuildaround; z <= chunkPosition.z + radiustobuildaround; z++)
            {
                BuildSavedColumn(x, z);
                columnMap.SetBuilt(x, z);
            }
        }
    }

    void Update() {
        if (!building)
            StartCoroutine(RenderChunk());
    }

    /// <summary>
    /// Builds at most one column per run, then waits one frame before allowing the next run.
    /// </summary>
    IEnumerator RenderChunk(){
        building = true;

		Vector3 pos = Camera.main.transform.position;
        Vector3i current = Chunk.ToChunkPosition((int)pos.x, (int)pos.y, (int)pos.z);

        // Null when no unbuilt column lies within the radius, in which case this run only yields.
        Vector3i? column = columnMap.GetClosestEmptyColumn(current.x, current.z, radiustobuildaround);

        if (column != null) {
            int cx = column.Value.x;
            int cz = column.Value.z;

            BuildSavedColumn(cx, cz);
            columnMap.SetBuilt(cx, cz);
        }

        yield return null;

        building = false;
    }

    public void CheckLight(int cx,int cz) {
        ChunkSunLightComputer.ComputeRays(map, cx, cz);
        ChunkSunLightComputer.Scatter(map, columnMap, cx, cz);
    }
    /// <summary>
    /// Skips missing chunks, and uses CompleteChunkBuilder where BuildSavedColumn uses Build.
    /// </summary>
    public void BuildColumn(int cx,int cz)
    {
        for (int cy = cy_min; cy < cy_max; cy++)
        {
            Chunk c = map.GetChunk(new Vector3i(cx, cy, cz));
            if (c != null)
            {
                c.GetChunkRendererInstance().CompleteChunkBuilder();
            }
        }
    }

    public void BuildSavedColumn(int cx, int cz) {
        for (int cy = cy_min; cy < cy_max; cy++)
        {
            Chunk c = map.GetChunk(new Vector3i(cx, cy, cz));
            if (c != null) {
                c.GetChunkRendererInstance().Build();
            }
        }
    }

    private Vector3 getSavedPlayerPosition()
    {
        return PlayerPrefsX.GetVector3("PlayerPosition");
    }

    /// <summary>
    /// Looks up a column via GetFarestColumn with the radius widened by 3. It destroys the
    /// GameObjects named "(cx cy cz)" for cy 0 to 7, then marks that column unbuilt so RenderChunk
    /// can rebuild it later.
    /// </summary>
    private void DestroyFarestColumn()
    {
        Vector3 playerPosition = Camera.main.transform.position;
        Vector3i chunkPosition = Chunk.ToChunkPosition((int)playerPosition.x, (int)playerPosition.y, (int)playerPosition.z);

        Vector3i? column = columnMap.GetFarestColumn(chunkPosition.x, chunkPosition.z, radiustobuildaround + 3);
        if (column != null)
        {
            int cx = column.Value.x;
            int cz = column.Value.z;

            for (int cy = 0; cy < 8; cy++)
            {
                Destroy(GameObject.Find("(" + cx + " " + cy + " " + cz + ")"));
            }
            columnMap.SetBuilt(cx, cz, false);
        }
    }
	
	/// <summary>
	/// Packs each lightMapH entry into 3 bytes: x+120, z+120, y. For example, (-5, 64, 10) is
	/// stored as 115, 130, 64. The offset keeps x and z from -120 to 135 inside a byte, and y must
	/// fit in 0 to 255. The 1,500,000-byte buffer holds 500,000 entries.
	/// </summary>
	public void SaveLightMap()
	{
		byte[] buf = new byte[1500000];

		int count = 0;
		
		foreach(Vector3i v in SunLightComputer.lightMapH)
		{
			buf[count] = (byte) (v.x + 120);
			buf[count + 1 ] = (byte) (v.z + 120);
			buf[count + 2 ] = (byte) v.y;
			count = count + 3;
		}

		byte[] lightData = new byte[count];
		
		for(int i =0;i < count; i++)
		{
			lightData[i] = buf[i];
		}
		FileStream fs = new FileStream("Assets/Resources/ldatas.bytes", FileMode.Create);
		FileStream f = new FileStream("Assets/Resources/ldata.bytes", FileMode.Create);

		StreamWriter countWriter = new StreamWriter(fs);

        BinaryWriter dataWriter = new BinaryWriter(f);

        dataWriter.Write(lightData);

        dataWriter.Close();
        f.Close();
		
		// The byte count goes to ldatas.bytes as text, separate from the raw records in
		// ldata.bytes.
		countWriter.Write(count);
        countWriter.Close();
        fs.Close();
	}
	
	/// <summary>
	/// Reverses the SaveLightMap packing; bytes 115, 130, 64 give x=-5, z=10, y=64. SetSunHeight
	/// takes y first.
	/// </summary>
	public void SetLightFromBinary()
	{
        byte[] buf = ReadFromLightBinaryFile();
		
		int i = 0;
		while(i < buf.Length)
		{
	        int x = buf[i] -120 ;
			
			int z = buf[i + 1] - 120;
			
			int y = buf[i + 2];
			
			i = i + 3;
			
			map.GetSunLightmap().SetSunHeight(y,x,z);
			
		}
	}
	
	/// <summary>
	/// Both files are loaded as TextAsset resources. The count file is parsed as decimal text, and
	/// that many bytes are then read from the data file.
	/// </summary>
	public byte[] ReadFromLightBinaryFile()
	{
		TextAsset countAsset = Resources.Load("ldatas") as TextAsset;
        Stream fs = new MemoryStream(countAsset.bytes, false);

		TextAsset dataAsset = Resources.Load("ldata") as TextAsset;
        Stream f = new MemoryStream(dataAsset.bytes, false);

		StreamReader countReader = new StreamReader(fs);
		
        int len = int.Parse(countReader.ReadToEnd());

        BinaryReader dataReader = new BinaryReader(f);

        byte[] lightData = dataReader.ReadBytes(len);

        dataReader.Close();
        f.Close();
	
		return lightData;
	}

    /// <summary>
    /// For each column, fills chunks from the top (cy 7) down to 0, running Noises before
    /// GenerateFirstTimeChunk for each chunk.
    /// </summary>
    private void GenerateTerrain() {
        for (int x = -mapDimension; x <= mapDimension; x++) {
            for (int z = -mapDimension; z <= mapDimension; z++) {
                for (int cy = 7; cy >= 0; cy--) {
                    terrainGenerator.Noises(x, cy, z);
                    terrainGenerator.GenerateFirstTimeChunk(new Vector3i(x, cy, z));
                }
            }
        }
    }

    /// <summary>
    /// Replaces each visible block with a copy carrying its face flags, and leaves hidden blocks
    /// untouched. Fluids only get their top face checked. Unlike the build methods, cy here starts
    /// at cy_max inclusive.
    /// </summary>
    private void CheckVisibleFaces() {
        for (int x = -mapDimension; x <= mapDimension; x++) {
			for (int z = -mapDimension; z <= mapDimension; z++) {
				for (int cy = cy_max; cy >= 0; cy--) {
					Chunk c = map.GetChunk(new Vector3i(x, cy, z));

                    if (c == null) continue;

                    List<BlockData> blocks = c.GetBlocks();
					int index = 0;

					while (index < blocks.Count) {
						BlockData b = blocks[index];

						if (b.IsEmpty()) {
							index++;
							continue;
						}

						Vector3i bPos = b.GetPosition();

						if (b.IsFluid()) {

                            BlockData top = new BlockData();
							// A block in local layer 15 has its upper neighbour in the chunk
							// above, so it is read through the map using world coordinates.
							if(bPos.y == 15)
							{
								top = map.GetBlock(Chunk.ToWorldPosition(new Vector3i(x,cy,z), new Vector3i(bPos.x, bPos.y + 1, bPos.z)));
							}
							else{
								 top = c.GetBlock(new Vector3i(bPos.x, bPos.y + 1, bPos.z));
							}
                            if (top.IsEmpty() || top.block == null)
                            {
                                // Only index 4 is set, so a fluid shows a single face and only
                                // when nothing solid is above it.
                                int[] visibleFaces = {0, 0, 0, 0, 1, 0};
                                BlockData blockData = new BlockData(b.block, b.x, b.y, b.z);
                                blockData.SetVisibleFaces(visibleFaces);
                                blocks[index] = blockData;
                                index++;
                            } else {
                                index++;
                            }

							continue;
						}
                        // A block counts as visible if any of its six flags equals 1.
                        int[] v = terrainGenerator.GetVisibleFaces(Chunk.ToWorldPosition(new Vector3i(x, cy, z), bPos));
                        bool visible = false;

                        for (int i = 0; i < 6; i++)
                        {
                            int face = v[i];
                            if (face == 1)
                            {
                                visible = true;
                                break;
                            }
                        }
                        if (visible)
                        {
                            BlockData blockData = new BlockData (b.block, b.x, b.y, b.z);
                            blockData.SetVisibleFaces(v);
                            blocks[index] = blockData;
                            index++;
                        }
                        else
                        {
                            index++;
                        }

                    }

                    c.SetBlocksData (blocks);
                }
            }
        }
    }

   
    /// <summary>
    /// Drops empty blocks, and drops non-fluid blocks whose visibleFaces has no 1. It relies on
    /// CheckVisibleFaces having set those flags. After each RemoveAt the index is not advanced, so
    /// the element that shifted into that slot is checked next.
    /// </summary>
    private void TrimInvisibleBlocks() {
		for (int x = -mapDimension; x <= mapDimension; x++) {
			for (int z = -mapDimension; z <= mapDimension; z++) {
				for (int cy = cy_max; cy >= 0; cy--) {
					Chunk c = map.GetChunk(new Vector3i(x, cy, z));

                    if (c == null) continue;

                    int index = 0;
					List<BlockData> blocks = c.GetBlocks();

					for (index = 0; index < blocks.Count; ) {
						BlockData b = blocks[index];

						if (b.IsEmpty()) {
							blocks.RemoveAt(index);
							continue;
						}

                        if (b.IsFluid()) {
                            index++;
                            continue;
                        }

                        bool visible = false;
						int[] visibleFaces = b.visibleFaces;

						for (int i = 0; i < 6; i++) {
							int face = visibleFaces[i];

							if (face == 1) {
								visible = true;
								break;
							}
						}

						if (!visible) {
							blocks.RemoveAt(index);
							continue;
						}

						index++;
					}
						
					c.SetBlocksData(blocks);
				}
			}
		}
    }

    /// <summary>
    /// Uses a fixed range of -7 to 7, building and marking 225 columns regardless of
    /// radiustobuildaround.
    /// </summary>
    private void RenderChunks() {

        for (int x = -7; x <= 7; x++) {
			for (int z = -7; z <= 7; z++) {
				BuildSavedColumn(x, z);
                columnMap.SetBuilt(x, z);
            }
        }
    }

	/// <summary>
	/// For each of the same 225 columns, runs rays and then scatter, in the same order as
	/// CheckLight.
	/// </summary>
	private void ComputeLights() {

		for (int x = -7; x <= 7; x++) {
			for (int z = -7; z <= 7; z++) {
                ChunkSunLightComputer.ComputeRays(map, x, z);
                ChunkSunLightComputer.Scatter(map, columnMap, x, z);
			}
		}
	}

}
