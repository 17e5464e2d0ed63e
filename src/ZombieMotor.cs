using UnityEngine;

/// <summary>
/// Moves a zombie each frame along moveDirection, with gravity, kept out of the map's blocks.
/// </summary>
public class ZombieMotor : MonoBehaviour {
	public Vector3 moveDirection = Vector3.zero;
	public CharacterCollider characterCollider = new CharacterCollider();

	private ZombieMotorMoving motorMoving = new ZombieMotorMoving();
	private Vector3 velocity = Vector3.zero;
	private bool grounded = false;
	private Map map;

	void Start() {
		map = (Map)FindObjectOfType(typeof(Map));
	}

	void Update() {
		motorMoving.ApplyMoving(this, ref velocity);
		motorMoving.ApplyGravity(this, ref velocity);
		transform.position = Collide(transform.position + velocity * Time.deltaTime);
	}

	/// <summary>
	/// True while a block holds the zombie up.
	/// </summary>
	public bool IsGrounded() {
		return grounded;
	}

	// Pushes the capsule out of each solid block it overlaps; a push upward means it stands.
	private Vector3 Collide(Vector3 pos) {
		grounded = false;
		int reach = Mathf.CeilToInt(characterCollider.radius + characterCollider.top.y - characterCollider.bottom.y);
		int px = Mathf.RoundToInt(pos.x), py = Mathf.RoundToInt(pos.y), pz = Mathf.RoundToInt(pos.z);
		for(int x = px - reach; x <= px + reach; x++) {
			for(int y = py - reach; y <= py + reach; y++) {
				for(int z = pz - reach; z <= pz + reach; z++) {
					BlockData block = map.GetBlock(x, y, z);
					if(block.IsEmpty() || block.IsFluid()) continue;
					Contact? contact = BlockCharacterCollision.GetContactBlockCharacter(new Vector3(x, y, z), pos, characterCollider);
					if(contact == null) continue;
					pos = pos + contact.Value.delta;
					if(contact.Value.delta.y > 0) grounded = true;
				}
			}
		}
		return pos;
	}
}
