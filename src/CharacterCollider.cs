using UnityEngine;

/// <summary>
/// A capsule: the centres of its two end spheres, as offsets from the character's position, and
/// their radius.
/// </summary>
public class CharacterCollider {
	public Vector3 bottom = new Vector3(0, -0.5f, 0);
	public Vector3 top = new Vector3(0, 0.5f, 0);
	public float radius = 0.4f;
}
