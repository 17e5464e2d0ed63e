/*
 * Tests sunlight in several ways. It checks the sun heights loaded from the shipped ldata.bytes,
 * shading under an overhang after CheckLight, and saving the light map and reading it back. It
 * also checks ray heights through water and scatter into neighbour columns once they are built. A
 * sun height is one above the highest solid block of a column.
 */
using System.IO;
using System.Linq;
using Xunit;

public class SunlightTests
{
	[Fact]
	public void AwakeLoadsTheShippedSunHeights()
	{
		Game.Install();
		Scene scene = Game.Start();
		byte[] ldata = File.ReadAllBytes("Assets/Resources/ldata.bytes");
		// The test reads records of three bytes, x and z offset by 120 and then the height, and
		// checks every 97th record.
		for (int i = 0; i < ldata.Length; i += 3 * 97)
			Assert.Equal(ldata[i + 2], scene.map.GetSunLightmap().GetSunHeight(ldata[i] - 120, ldata[i + 1] - 120));
		int top = scene.map.GetSunLightmap().GetSunHeight(-20, 7) - 1;
		Assert.False(scene.map.GetBlock(-20, top, 7).IsEmpty());
		Assert.True(scene.map.GetBlock(-20, top + 1, 7).IsEmpty());
	}

	[Fact]
	public void CheckLightShadesTheCellsUnderAnOverhang()
	{
		Game.Install();
		Scene scene = Game.Start();
		SunLightmap light = scene.map.GetSunLightmap();
		int top = light.GetSunHeight(5, 5) - 1;
		// A stone three above the ground raises the sun height to top + 4. CheckLight on column
		// (0, 0) records all 16 × 16 = 256 heights, and the cell under the overhang gets MAX_LIGHT
		// − 1.
		Game.Put(scene.map, "Stone", 5, top + 3, 5);
		scene.worldGenerator.CheckLight(0, 0);
		Assert.Equal(top + 4, light.GetSunHeight(5, 5));
		Assert.Equal(256, SunLightComputer.lightMapH.Count);
		Assert.Equal(SunLightmap.MAX_LIGHT - 1, light.GetLight(5, top + 1, 5));

		scene.worldGenerator.BuildColumn(0, 0);
		// The rebuilt column's mesh must carry that shade as a vertex colour with red 14/15.
		Assert.Contains(scene.map.GetChunk(new Vector3i(0, 1, 0)).GetChunkRendererInstance().mesh.colors, c => c.r == 14f / 15);
	}

	[Fact]
	public void SaveLightMapIsReadBackWithNegativeCoordinates()
	{
		Game.Install();
		Scene scene = Game.Start();
		SunLightComputer.lightMapH.Add(new Vector3i(-5, 40, 3));
		SunLightComputer.lightMapH.Add(new Vector3i(7, 2, -120));
		scene.worldGenerator.SaveLightMap();
		Assert.Equal("6", File.ReadAllText("Assets/Resources/ldatas.bytes"));

		// A new start must read back the saved heights, including the negative x of −5 and the
		// negative z of −120.
		Scene later = Game.Start();
		Assert.Equal(40, later.map.GetSunLightmap().GetSunHeight(-5, 3));
		Assert.Equal(2, later.map.GetSunLightmap().GetSunHeight(7, -120));
	}

	[Fact]
	public void RaysStopAtTheHighestSolidBlockAndPassThroughWater()
	{
		Map map = Game.NewMap();
		Game.Put(map, "Stone", 0, 0, 0);
		Game.Put(map, "Stone", 0, 5, 0);
		Game.Put(map, "Stone", 1, 0, 1);
		for (int y = 1; y < 4; y++)
			Game.Put(map, "Water", 1, y, 1);
		ChunkSunLightComputer.ComputeRays(map, 0, 0);
		// Column (0, 0) is capped by the stone at y = 5, giving 6. Column (1, 1) has water over
		// stone at y = 0, and since water is passed, it gives 1. Column (2, 2) has no block and
		// gives 0.
		Assert.Equal(6, map.GetSunLightmap().GetSunHeight(0, 0));
		Assert.Equal(1, map.GetSunLightmap().GetSunHeight(1, 1));
		Assert.Equal(0, map.GetSunLightmap().GetSunHeight(2, 2));
		Assert.Contains(SunLightComputer.lightMapH, v => v.x == 0 && v.y == 6 && v.z == 0);
	}

	[Fact]
	public void ScatterGoesIntoANeighbourColumnOnlyOnceItIsBuilt()
	{
		Map map = Game.NewMap();
		Game.Put(map, "Stone", 16, 5, 0);
		Game.Put(map, "Stone", 16, 1, 1);
		ChunkSunLightComputer.ComputeRays(map, 0, 0);
		ChunkSunLightComputer.ComputeRays(map, 1, 0);
		ColumnMap columns = new ColumnMap();
		// The stone at (16, 5, 0) overhangs column (1, 0), but scatter from (0, 0) leaves it dark
		// until that column is marked built. Then the cells under the overhang get 14, while (16,
		// 1, 1) stays 0 because it is itself stone.
		ChunkSunLightComputer.Scatter(map, columns, 0, 0);
		Assert.Equal(0, map.GetSunLightmap().GetLight(16, 2, 0));

		columns.SetBuilt(1, 0);
		ChunkSunLightComputer.Scatter(map, columns, 0, 0);
		Assert.Equal(14, map.GetSunLightmap().GetLight(16, 2, 0));
		Assert.Equal(14, map.GetSunLightmap().GetLight(16, 4, 0));
		Assert.Equal(0, map.GetSunLightmap().GetLight(16, 1, 1));
	}
}
