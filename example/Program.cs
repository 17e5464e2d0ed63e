/*
 * Runs the game without an engine and prints how far it got at each stage. It reports whether the
 * world came from the shipped file or the player's saved copy, how many chunks got meshes, where
 * the zombie settled after 150 frames, and the GUI texts before and after pressing E. The second E
 * closes the crafting window again before the chunk report is repeated at the camera's new place.
 */
using System;
using System.Linq;
using UnityEngine;

// The start: builds the scene, runs Awake, Start and some frames as Unity's player loop would,
// then quits. Run from the repository root; --delete-player-prefs sets WorldGenerator's flag.
Scene scene = Scene.Build(args.Contains("--delete-player-prefs"));
Host.Start();
Console.WriteLine(WorldGenerator.isFirstRun ? "First run: world read from Assets/Resources/world.bytes and saved as the player's copy" : "Later run: the player's saved world loaded");
Report(scene);

for (int frame = 0; frame < 150; frame++)
	Host.Frame();
Console.WriteLine("Zombie at " + scene.zombie.transform.position + ", grounded: " + scene.zombie.IsGrounded());
Console.WriteLine("Screen: " + string.Join(" | ", GUI.drawn));

Host.Frame(new[] { KeyCode.E });
Console.WriteLine("After E: " + string.Join(" | ", GUI.drawn));
Host.Frame(new[] { KeyCode.E });

// Chunks are 16 blocks wide, so adding 3 × 16 to x keeps the camera at the same spot inside a
// chunk three chunks further along +x.
scene.camera.transform.position = new Vector3(8 + 3 * 16, 40, 8);
for (int frame = 0; frame < 20; frame++)
	Host.Frame();
Console.WriteLine("Camera moved 3 chunks along +x:");
Report(scene);
Host.Quit();

static void Report(Scene scene) {
	var chunks = scene.map.GetChunks().ToList();
	var built = chunks.Select(c => GameObject.Find("(" + c.GetPosition().x + " " + c.GetPosition().y + " " + c.GetPosition().z + ")")).Where(g => g != null).ToList();
	int columns = 0;
	for (int x = -10; x <= 10; x++)
		for (int z = -10; z <= 10; z++)
			if (scene.worldGenerator.columnMap.IsBuilt(x, z)) columns++;
	// Each face is one quad of four vertices, so the vertex count divided by 4 gives the number of
	// quads drawn.
	int quads = built.Sum(g => g.GetComponent<ChunkRenderer>().mesh.vertices.Length / 4);
	Console.WriteLine("  " + chunks.Count + " chunks in the map, " + built.Count + " with a mesh (" + quads + " quads); " + columns + " columns marked built");
}
