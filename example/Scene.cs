/*
 * Build first calls Host.NewScene, then creates the World, Main Camera, Player, GUI and Zombie
 * objects and sets the values an inspector would set. One BlockSet instance goes to the map, the
 * inventory and the GUI, so a block taken from one is the very object the others compare against.
 * The returned Scene only keeps references for callers, while the components themselves live on
 * their game objects.
 */
using UnityEngine;

/// <summary>
/// The game's scene as Unity's scene file and inspector would give it: the objects, their
/// components and the inspector's values.
/// </summary>
public class Scene {
	public Map map;
	public WorldGenerator worldGenerator;
	public Camera camera;
	public Builder builder;
	public Inventory inventory;
	public InventoryGUI inventoryGUI;
	public ZombieMotor zombie;

	public static Scene Build(bool deletePlayerPrefs) {
		Host.NewScene();
		Scene scene = new Scene();
		BlockSet blockSet = new BlockSet();

		GameObject world = new GameObject("World");
		scene.map = world.AddComponent<Map>();
		scene.map.blockSet = blockSet;
		scene.worldGenerator = world.AddComponent<WorldGenerator>();
		// With a radius of 2, the tests expect the 5 by 5 columns around the camera's column,
		// chunks -2 to 2 on x and z, to be built at start.
		scene.worldGenerator.radiustobuildaround = 2;
		scene.worldGenerator.DeletePlayerPrefs = deletePlayerPrefs;

		GameObject camera = new GameObject("Main Camera");
		camera.transform.position = new Vector3(8, 40, 8);
		scene.camera = camera.AddComponent<Camera>();

		GameObject player = new GameObject("Player");
		scene.builder = player.AddComponent<Builder>();
		scene.inventory = player.AddComponent<Inventory>();
		scene.inventory.blockSet = blockSet;
		player.AddComponent<PlayerState>();

		GameObject gui = new GameObject("GUI");
		scene.inventoryGUI = gui.AddComponent<InventoryGUI>();
		InventoryGUI g = scene.inventoryGUI;
		g.blockSet = blockSet;
		g.pause = new Texture2D(32, 32) { name = "pause" };
		g.heart = new Texture2D(32, 32) { name = "heart" };
		g.inGameS = new GUIStyle();
		g.inventoryS = new GUIStyle();
		g.inventoryTextS = new GUIStyle();
		g.inventoryTextCenterS = new GUIStyle();
		g.quickMenuS = new GUIStyle();
		g.quickMenuActiveItemS = new GUIStyle();
		g.gameOverS = new GUIStyle();

		GameObject zombie = new GameObject("Zombie");
		zombie.transform.position = new Vector3(4, 30, 4);
		scene.zombie = zombie.AddComponent<ZombieMotor>();
		return scene;
	}
}
