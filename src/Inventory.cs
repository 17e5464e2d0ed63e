using UnityEngine;

/// <summary>
/// The player's 32 inventory slots. The player starts with a stack of each block the recipes use.
/// </summary>
public class Inventory : MonoBehaviour {
	public BlockSet blockSet;
	public InventoryItems[] PlayerItems = new InventoryItems[32];

	private const int startingStack = 64;

	void Awake() {
		string[] names = {"Stone", "Dirt", "Grass", "Sand", "Wood", "Wood2", "Leaves"};
		for(int i = 0; i < names.Length; i++) {
			PlayerItems[i] = new InventoryItems(blockSet.GetBlock(names[i]), names[i], startingStack);
		}
	}

	/// <summary>
	/// One slot: a block, its name and how many the player has. The default value is an empty slot.
	/// </summary>
	public struct InventoryItems {
		private Block block;
		private string name;
		private int count;

		public InventoryItems(Block block, string name, int count) {
			this.block = block;
			this.name = name;
			this.count = count;
		}

		public int getCount() {
			return count;
		}

		public Block getItemBlock() {
			return block;
		}

		public string getItemName() {
			return name;
		}

		/// <summary>
		/// "add" adds one and "substract" takes one; value is not used.
		/// </summary>
		public void setCount(string operation, int value) {
			if(operation == "add") count++;
			else if(operation == "substract") count--;
		}

		public void deleteItem() {
			block = null;
			name = null;
			count = 0;
		}

		/// <summary>
		/// Fills the slot with one of that block.
		/// </summary>
		public void setInventoryItem(Block block, string name, string operation) {
			this.block = block;
			this.name = name;
			count = 0;
			setCount(operation, 0);
		}
	}
}
