using UnityEngine;

/// <summary>
/// The player's building state: the block in hand and whether the inventory screen is open.
/// </summary>
public class Builder : MonoBehaviour {
	public bool inventoryIsActive = false;

	private Block selectedBlock;

	public void SetSelectedBlock(Block block) {
		selectedBlock = block;
	}

	public Block GetSelectedBlock() {
		return selectedBlock;
	}
}
