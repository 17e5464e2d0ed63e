using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts of the game as the example makes them, each in a new working folder.
static class Game
{
	static string installed;

	// A new install: a working folder holding a copy of the shipped Assets/Resources.
	public static string Install()
	{
		if (installed != null)
			Directory.Delete(installed, true);
		string root = AppContext.BaseDirectory;
		while (!File.Exists(Path.Combine(root, "Game.slnx")))
			root = Path.GetDirectoryName(root);
		string dir = Path.Combine(Path.GetTempPath(), "game-" + Guid.NewGuid().ToString("N"));
		string resources = Path.Combine(dir, "Assets", "Resources");
		Directory.CreateDirectory(resources);
		foreach (string file in Directory.GetFiles(Path.Combine(root, "Assets", "Resources")))
			File.Copy(file, Path.Combine(resources, Path.GetFileName(file)));
		Directory.SetCurrentDirectory(dir);
		return installed = dir;
	}

	// A start of the program (its statics as new), its scene built; loaded unless load is false.
	public static Scene Start(bool deletePlayerPrefs = false, bool load = true)
	{
		WorldGenerator.isFirstRun = false;
		InventoryGUI.show = false;
		InventoryGUI.windowID = 1;
		GameStateManager.IsPlaying = true;
		GameStateManager.IsPause = false;
		SunLightComputer.lightMapH.Clear();
		Scene scene = Scene.Build(deletePlayerPrefs);
		if (load)
			Host.Start();
		return scene;
	}

	// A map of its own, with the game's blocks, for the rules under the jobs.
	public static Map NewMap()
	{
		Host.NewScene();
		Map map = new GameObject("World").AddComponent<Map>();
		map.blockSet = new BlockSet();
		return map;
	}

	public static void Put(Map map, string block, int x, int y, int z)
	{
		map.SetBlock(map.blockSet.GetBlock(block), new int[6], new Vector3i(x, y, z));
	}

	// A frame with a click at a point given in fractions of the screen, and touches likewise.
	public static void Click(float fx, float fy, params Vector2[] touches)
	{
		Host.Frame(null, new Vector2(Screen.width * fx, Screen.height * fy), touches);
	}

	public static int Quads(string chunkName)
	{
		return GameObject.Find(chunkName).GetComponent<ChunkRenderer>().mesh.vertices.Length / 4;
	}
}
