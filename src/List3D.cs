using System.Collections;
using System.Collections.Generic;

/// <summary>
/// Items (the map's chunks) by their chunk position.
/// </summary>
public class List3D<T> : IEnumerable<T> where T : class {
	private Dictionary<(int, int, int), T> items = new Dictionary<(int, int, int), T>();

	/// <summary>
	/// The item at that position, or null where there is none.
	/// </summary>
	public T Get(Vector3i pos) {
		T item;
		return items.TryGetValue((pos.x, pos.y, pos.z), out item) ? item : null;
	}

	public void Set(Vector3i pos, T item) {
		items[(pos.x, pos.y, pos.z)] = item;
	}

	public int GetMinY() {
		int min = int.MaxValue;
		foreach(var key in items.Keys) {
			if(key.Item2 < min) min = key.Item2;
		}
		return items.Count == 0 ? 0 : min;
	}

	/// <summary>
	/// One above the highest y, so that cy &lt; GetMaxY() walks every layer.
	/// </summary>
	public int GetMaxY() {
		int max = int.MinValue;
		foreach(var key in items.Keys) {
			if(key.Item2 > max) max = key.Item2;
		}
		return items.Count == 0 ? 0 : max + 1;
	}

	public IEnumerator<T> GetEnumerator() {
		return items.Values.GetEnumerator();
	}

	IEnumerator IEnumerable.GetEnumerator() {
		return GetEnumerator();
	}
}
