/*
 * Tests a character, modelled as two spheres of one radius at its bottom and top points, against a
 * unit cube block and returns the nearer contact or null when neither sphere reaches it.
 */
using UnityEngine;

public class BlockCharacterCollision {
	public static Contact? GetContactBlockCharacter(Vector3 blockPos, Vector3 pos, CharacterCollider collider)
	{
		var contactBottom = GetClosestPoint(blockPos, pos + collider.bottom);
		var contactTop = GetClosestPoint(blockPos, pos + collider.top);
		var contact = contactBottom;
		if(contactTop.sqrDistance < contact.sqrDistance)
		{
			contact = contactTop;
		}
		if(contact.sqrDistance > collider.radius * collider.radius)
		{
			return null;
		}
		// delta runs from the sphere centre toward the cube point, so b moves onto the sphere
		// surface facing the block; if the centre is inside the cube, delta is zero and b stays
		// where it was.
		var delta = contact.delta.normalized * collider.radius;
		contact.b = contact.b + delta;
		return contact;
	}

	static Contact GetClosestPoint(Vector3 blockPos, Vector3 point) {
		var min = blockPos - Vector3.one / 2;
		var max = blockPos + Vector3.one / 2;
		var ret = point;
		for(int i = 0; i < 3; i++)
		{
			if(ret[i] > max[i])
			{
				ret[i] = max[i];
			}
			if(ret[i] < min[i])
			{
				ret[i] = min[i];
			}
		}
		
		return new Contact(ret, point);
	}
}

public struct Contact
{
	public Contact(Vector3 a, Vector3 b) {
		this.a = a;
		this.b = b;
	}
	public Vector3 a, b;
	
	public float sqrDistance
	{
		get {
			return (a - b).sqrMagnitude;
		}
	}
	
	public Vector3 delta
	{
		get {
			return a - b;
		}
	}
}
