/// <summary>
/// A fluid such as water: rays and light pass through it, and it shows only its top face.
/// </summary>
public class FluidBlock : Block {
	public FluidBlock(string name, int id) : base(name, id) {
	}
}
