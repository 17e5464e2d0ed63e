using System.Collections.Generic;

/// <summary>
/// The game's blocks, by name and by id.
/// </summary>
public class BlockSet {
	private List<Block> blocks = new List<Block>();

	public BlockSet() {
		string[] cubes = {"Stone", "Dirt", "Grass", "Sand", "Wood", "Wood2", "Leaves", "Brick", "Woodstock", "Woodstock2",
			"PumpkinLight", "Ladder", "StoneWall", "Gravel", "BrickWall", "Fire"};
		foreach(string name in cubes) {
			blocks.Add(new CubeBlock(name, blocks.Count));
		}
		blocks.Add(new FluidBlock("Water", blocks.Count));
	}

	/// <summary>
	/// The block of that name, or null (also for a null name).
	/// </summary>
	public Block GetBlock(string name) {
		return blocks.Find(b => b.GetName() == name);
	}

	public Block GetBlock(int id) {
		return blocks[id];
	}
}
