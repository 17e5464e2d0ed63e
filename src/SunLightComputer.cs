using System.Collections.Generic;

public static class SunLightComputer {
	/// <summary>
	/// (x, sun height, z) of every column cell whose rays were computed; SaveLightMap writes them.
	/// </summary>
	public static List<Vector3i> lightMapH = new List<Vector3i>();
}
