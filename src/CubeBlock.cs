/// <summary>
/// A solid cube; only these can be put into the crafting grid.
/// </summary>
public class CubeBlock : Block {
	public CubeBlock(string name, int id) : base(name, id) {
	}
}
