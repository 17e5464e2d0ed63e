/*
 * Produces smooth 2D noise from a seeded shuffle. The constructor shuffles 0 to 255 and writes the
 * table twice into 512 entries, so lookups such as permutation[X + 1] + Y + 1 reach at most 511
 * and need no wrapping. Noise finds the unit cell around the point and picks one of four diagonal
 * gradients for each corner. It blends their dot products across the cell with the quintic fade
 * curve.
 */
using System;

/// <summary>
/// 2D gradient noise, from -1 to 1, smooth across whole coordinates.
/// </summary>
public class PerlinNoise2D {
	private int[] permutation = new int[512];

	public PerlinNoise2D(int seed) {
		Random random = new Random(seed);
		int[] p = new int[256];
		for(int i = 0; i < 256; i++) p[i] = i;
		for(int i = 255; i > 0; i--) {
			int j = random.Next(i + 1);
			int t = p[i]; p[i] = p[j]; p[j] = t;
		}
		for(int i = 0; i < 512; i++) permutation[i] = p[i & 255];
	}

	public float Noise(float x, float y) {
		int xi = (int)Math.Floor(x), yi = (int)Math.Floor(y);
		float xf = x - xi, yf = y - yi;
		// The mask also wraps negative cells: -1 becomes 255, so the pattern repeats every 256
		// units.
		int X = xi & 255, Y = yi & 255;
		float u = Fade(xf), v = Fade(yf);
		float bottom = Lerp(u, Grad(permutation[permutation[X] + Y], xf, yf), Grad(permutation[permutation[X + 1] + Y], xf - 1, yf));
		float top = Lerp(u, Grad(permutation[permutation[X] + Y + 1], xf, yf - 1), Grad(permutation[permutation[X + 1] + Y + 1], xf - 1, yf - 1));
		return Lerp(v, bottom, top);
	}

	private static float Fade(float t) {
		return t * t * t * (t * (t * 6 - 15) + 10);
	}

	private static float Lerp(float t, float a, float b) {
		return a + t * (b - a);
	}

	private static float Grad(int hash, float x, float y) {
		switch(hash & 3) {
			case 0: return x + y;
			case 1: return -x + y;
			case 2: return x - y;
			default: return -x - y;
		}
	}
}
