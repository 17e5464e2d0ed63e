/*
 * Covers loading and building the world. The first run reads the shipped world and saves the
 * player's copy, and later runs load that copy. It also covers column building around the camera,
 * recomputing faces, chunk coordinate maths, visible faces, ColumnMap searches, and Map lookups
 * where no chunk exists.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class WorldTests
{
	[Fact]
	public void FirstStartFillsTheMapFromTheShippedWorldAndBuildsTheColumnsAroundTheCamera()
	{
		Game.Install();
		Scene scene = Game.Start();
		Assert.True(WorldGenerator.isFirstRun);
		Assert.Equal(50, scene.map.GetChunks().Count());
		Assert.True(File.Exists("PersistentData/world.bytes"));
		// With the scene's radius of 2 around chunk (0, 0), every chunk at height 1 in columns −2
		// to 2 must have quads.
		for (int cx = -2; cx <= 2; cx++)
			for (int cz = -2; cz <= 2; cz++)
				Assert.True(Game.Quads("(" + cx + " 1 " + cz + ")") > 0);
		Assert.True(scene.worldGenerator.columnMap.IsBuilt(-2, 2));
		Assert.False(scene.worldGenerator.columnMap.IsBuilt(3, 0));
	}

	[Fact]
	public void LaterStartLoadsThePlayersCopyAndTheFlagMakesAFirstRunAgain()
	{
		Game.Install();
		Game.Start();
		Host.Quit();
		Game.Start(deletePlayerPrefs: true);
		Assert.True(WorldGenerator.isFirstRun);
		Host.Quit();
		// With the shipped world file gone, the later start can only succeed from the player's
		// saved copy.
		File.Delete("Assets/Resources/world.bytes");
		Scene scene = Game.Start();
		Assert.False(WorldGenerator.isFirstRun);
		Assert.Equal(50, scene.map.GetChunks().Count());
		Assert.True(Game.Quads("(0 1 0)") > 0);
	}

	[Fact]
	public void UpdateBuildsTheNearestEmptyColumnOneAtATimeOnceTheCameraMoves()
	{
		Game.Install();
		Scene scene = Game.Start(load: false);
		// x = −40 lies in chunk −3 (the floor of −2.5), so the columns from −5 to −1 on both axes
		// are handled at start and (0, 0) is not.
		scene.camera.transform.position = new Vector3(-40, 40, -40);
		Host.Start();
		Assert.NotNull(GameObject.Find("(-1 1 -1)"));
		Assert.Null(GameObject.Find("(0 1 0)"));
		Assert.True(scene.worldGenerator.columnMap.IsBuilt(-5, -5));
		Assert.Null(GameObject.Find("(-5 1 -5)"));

		scene.camera.transform.position = new Vector3(8, 40, 8);
		// After the camera returns, one frame builds only the nearest empty column (0, 0), not (1,
		// 0); 60 more frames give every chunk in the map its object.
		Host.Frame();
		Assert.True(Game.Quads("(0 1 0)") > 0);
		Assert.Null(GameObject.Find("(1 1 0)"));
		for (int i = 0; i < 60; i++)
			Host.Frame();
		Assert.True(scene.map.GetChunks().All(c => GameObject.Find("(" + c.GetPosition().x + " " + c.GetPosition().y + " " + c.GetPosition().z + ")") != null));
	}

	[Fact]
	public void BuildColumnWorksOutTheFacesAgainFromTheMap()
	{
		Game.Install();
		Scene scene = Game.Start();
		int top = scene.map.GetSunLightmap().GetSunHeight(0, 0) - 1;
		int before = Game.Quads("(0 1 0)") + Game.Quads("(0 0 0)");
		Game.Put(scene.map, "Stone", 0, top + 1, 0);
		// BuildSavedColumn keeps the faces already stored, so the quad count is unchanged, while
		// BuildColumn works them out from the map again. The old top then loses its top face and
		// the new stone gets one.
		scene.worldGenerator.BuildSavedColumn(0, 0);
		Assert.Equal(before, Game.Quads("(0 1 0)") + Game.Quads("(0 0 0)"));

		scene.worldGenerator.BuildColumn(0, 0);
		Assert.Equal(0, scene.map.GetBlock(0, top, 0).visibleFaces[(int)CubeFace.Top]);
		Assert.Equal(1, scene.map.GetBlock(0, top + 1, 0).visibleFaces[(int)CubeFace.Top]);
		Assert.NotEqual(before, Game.Quads("(0 1 0)") + Game.Quads("(0 0 0)"));
	}

	[Fact]
	public void ChunkPositionsFloorNegativeCoordinates()
	{
		Vector3i c = Chunk.ToChunkPosition(-1, -16, -17);
		// Chunks are 16 wide and positions are floored: −1 and −16 give −1, and −17 gives −2.
		// Going back, −16 + 15 = −1 and −32 + 15 = −17.
		Assert.Equal((-1, -1, -2), (c.x, c.y, c.z));
		Vector3i w = Chunk.ToWorldPosition(c, new Vector3i(15, 0, 15));
		Assert.Equal((-1, -16, -17), (w.x, w.y, w.z));
	}

	[Fact]
	public void VisibleFacesShowTowardEmptyAndFluidNeighboursOnly()
	{
		Map map = Game.NewMap();
		Game.Put(map, "Stone", 0, 0, 0);
		Game.Put(map, "Dirt", 1, 0, 0);
		Game.Put(map, "Water", 0, 1, 0);
		Game.Put(map, "Dirt", 0, 2, 0);
		// Dirt at +x is the only non-fluid neighbour, so exactly one face is hidden; the water
		// above still leaves the top face shown.
		Assert.Equal(new[] { 1, 1, 0, 1, 1, 1 }, new TerrainGenerator(map).GetVisibleFaces(new Vector3i(0, 0, 0)));

		map.GetChunk(new Vector3i(0, 0, 0)).GetChunkRendererInstance().CompleteChunkBuilder();
		// After the builder runs, the water shows no faces, and the Dirt above it shows all six,
		// with water below and empty space elsewhere.
		Assert.Equal(new[] { 0, 0, 0, 0, 0, 0 }, map.GetBlock(0, 1, 0).visibleFaces);
		Assert.Equal(new[] { 1, 1, 1, 1, 1, 1 }, map.GetBlock(0, 2, 0).visibleFaces);
	}

	[Fact]
	public void ColumnMapFindsTheClosestEmptyAndTheFarestBuiltColumn()
	{
		ColumnMap columns = new ColumnMap();
		columns.SetBuilt(0, 0);
		// Within radius 1 the closest empty column is one step from (0, 0), and radius 0 offers
		// none.
		Assert.Equal(1, Mathf.Abs(columns.GetClosestEmptyColumn(0, 0, 1).Value.x) + Mathf.Abs(columns.GetClosestEmptyColumn(0, 0, 1).Value.z));
		Assert.Null(columns.GetClosestEmptyColumn(0, 0, 0));
		// Only built columns outside the radius are returned, so the built (0, 0) itself gives
		// none.
		Assert.Null(columns.GetFarestColumn(0, 0, 1));

		columns.SetBuilt(3, 0);
		columns.SetBuilt(-5, 2);
		// Of the columns beyond radius 2, (−5, 2) is farther than (3, 0); once it is unmarked, (3,
		// 0) is returned.
		Assert.Equal((-5, 2), (columns.GetFarestColumn(0, 0, 2).Value.x, columns.GetFarestColumn(0, 0, 2).Value.z));
		columns.SetBuilt(-5, 2, false);
		Assert.Equal(3, columns.GetFarestColumn(0, 0, 2).Value.x);
	}

	[Fact]
	public void MapGetBlockIsEmptyWhereNoChunkIs()
	{
		Map map = Game.NewMap();
		Game.Put(map, "Stone", 0, 0, 0);
		Assert.False(map.GetBlock(0, 0, 0).IsEmpty());
		Assert.True(map.GetBlock(0, 1, 0).IsEmpty());
		Assert.True(map.GetBlock(-100, 5, 40).IsEmpty());
		// A position in a chunk that was never created gives an empty block, and that chunk
		// position gives no chunk.
		Assert.Null(map.GetChunk(new Vector3i(-7, 0, 3)));
	}
}
