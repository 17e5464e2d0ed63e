/*
 * Casts a ray through a block map, testing every solid block in the rounded bounding box of the
 * ray segment, and returns the nearest hit point within the given distance or null.
 */
using UnityEngine;

public class MapRayIntersection {
	public static Vector3? Intersection(Map map, Ray ray, float distance) {
		var startPoint = ray.origin;
		var endPoint = ray.origin + ray.direction * distance;
		
		// Blocks are unit cubes centred on integer coordinates, so rounding gives the cell holding
		// a point; each axis pair is then ordered so the loops run low to high.
		int startX = Mathf.RoundToInt(startPoint.x);
		int startY = Mathf.RoundToInt(startPoint.y);
		int startZ = Mathf.RoundToInt(startPoint.z);
		
		int endX = Mathf.RoundToInt(endPoint.x);
		int endY = Mathf.RoundToInt(endPoint.y);
		int endZ = Mathf.RoundToInt(endPoint.z);
		
		if(startX > endX) {
			int t = startX; startX = endX; endX = t;
		}
		if(startY > endY) {
			int t = startY; startY = endY; endY = t;
		}
		if(startZ > endZ) {
			int t = startZ; startZ = endZ; endZ = t;
		}
		
		float closest = distance;
		for (int z = startZ; z <= endZ; z++) {
			for (int y = startY; y <= endY; y++) {
				for (int x = startX; x <= endX; x++) {
					var block = map.GetBlock(x, y, z);
					if (block.IsEmpty() || block.IsFluid())
						continue;
					float dist = BlockRayIntersection(new Vector3(x, y, z), ray);
					closest = Mathf.Min(closest, dist);
				}
			}
		}
		
		// closest only drops below distance when some block was hit nearer, so hits at or beyond
		// distance yield null.
		if(closest != distance) {
			return ray.origin + ray.direction * closest;
		}
		return null;
	}
	
	/// <summary>
	/// Slab test: each axis's entry and exit parameters are intersected; for block (2,0,0) and a
	/// ray from the origin along +x, the x slab gives 1.5 to 2.5 and the result is 1.5.
	/// </summary>
	static float BlockRayIntersection(Vector3 blockPos, Ray ray) {
		float tmin = float.MinValue, tmax = float.MaxValue;
		for (int i = 0; i < 3; i++) {					
			float mins = blockPos[i] - 0.5f;
			float maxs = blockPos[i] + 0.5f;
			float origin = ray.origin[i];
			float dir = ray.direction[i];
			
			if(Mathf.Abs(dir) <= float.Epsilon) {
				if(origin < mins || origin > maxs) {
					return float.MaxValue;
				}
			}
			
			float t1 = (mins - origin) / dir;
			float t2 = (maxs - origin) / dir;
			if(t1 > t2) {
				float temp = t1;
				t1 = t2; t2 = temp;
			}
			
			tmin = Mathf.Max(t1, tmin);
			tmax = Mathf.Min(t2, tmax);
			
			if (tmin > tmax) return float.MaxValue;
			
			if (tmax < 0) return float.MaxValue;
		}
		// A non-positive tmin means the origin lies inside the block, so the exit distance is
		// returned.
		if (tmin > 0) return tmin;
		return tmax;
	}
}
