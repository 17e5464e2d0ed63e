/*
 * Keeps the player's hit points, which start at 100; getHp only reads them.
 */
using UnityEngine;

public class PlayerState : MonoBehaviour {
	private int hp = 100;

	public int getHp() {
		return hp;
	}
}
