using UnityEngine;

/// <summary>
/// A kind of block; its id is its index in the BlockSet.
/// </summary>
public class Block {
	private string name;
	private int id;
	private Texture2D texture;

	public Block(string name, int id) {
		this.name = name;
		this.id = id;
		// Blank placeholder art named after the block.
		texture = new Texture2D(16, 16);
		texture.name = name;
	}

	public int GetId() {
		return id;
	}

	public string GetName() {
		return name;
	}

	public Texture2D GetTexture() {
		return texture;
	}

	public void DrawPreview(Rect position) {
		GUI.DrawTexture(position, texture);
	}
}
