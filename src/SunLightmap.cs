using System.Collections.Generic;

/// <summary>
/// The sun height of each (x, z) and the light of each cell: full at or above its column's sun
/// height, else what ChunkSunLightComputer.Scatter gave it.
/// </summary>
public class SunLightmap {
	public const int MAX_LIGHT = 15;

	private Dictionary<(int, int), int> sunHeights = new Dictionary<(int, int), int>();
	private Dictionary<(int, int, int), int> lights = new Dictionary<(int, int, int), int>();

	public void SetSunHeight(int height, int x, int z) {
		sunHeights[(x, z)] = height;
	}

	public int GetSunHeight(int x, int z) {
		int height;
		return sunHeights.TryGetValue((x, z), out height) ? height : 0;
	}

	public int GetLight(int x, int y, int z) {
		if(y >= GetSunHeight(x, z)) return MAX_LIGHT;
		int light;
		return lights.TryGetValue((x, y, z), out light) ? light : 0;
	}

	public void SetLight(int x, int y, int z, int light) {
		lights[(x, y, z)] = light;
	}
}
