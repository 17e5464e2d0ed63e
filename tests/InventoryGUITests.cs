/*
 * Drives the inventory, crafting, pause and game-over windows by running whole frames with keys
 * and clicks. It then checks InventoryGUI's static show and windowID, the builder's selection, the
 * inventory stacks, and the texts and textures listed in GUI.drawn. Clicks are given as fractions
 * of the screen, and the helpers turn list, grid and quick-bar indices into those fractions. The
 * window IDs seen here are 1 for crafting, 2 for the recipe list, 3 for pause and 4 for game over.
 */
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

public class InventoryGUITests
{
	/// <summary>
	/// Each letter stands for the name at the same position in Names, from S for Stone at 0 to L
	/// for Leaves at 6, so a grid string such as "SS......." puts Stone in the first two cells, and
	/// '.' leaves a cell empty.
	/// </summary>
	const string Codes = "SDGAW2L";
	static readonly string[] Names = { "Stone", "Dirt", "Grass", "Sand", "Wood", "Wood2", "Leaves" };

	static Scene OpenCrafting()
	{
		Game.Install();
		Scene scene = Game.Start();
		Host.Frame(new[] { KeyCode.E });
		return scene;
	}

	// The inventory list and the recipe list lay their buttons out alike, five or four a row.
	static void ClickListItem(int index, int perRow = 5) { Game.Click(0.25f + index % perRow * 0.05f, 0.16f + index / perRow * 0.08f); }
	/// <summary>
	/// Cell (i, j) is row i and column j of the 3 by 3 grid; cell 4 of a recipe string is (1, 1),
	/// clicked at 0.60 across and 0.24 down.
	/// </summary>
	static void ClickGridCell(int i, int j) { Game.Click(0.55f + j * 0.05f, 0.16f + i * 0.08f); }
	static void ClickQuickSlot(int slot, bool touched)
	{
		// Slot 0 sits at 0.385 of the width and each further slot is 0.07 to the right; a touched
		// click also passes one touch at that x and at 0.08 of the screen height.
		float x = 0.385f + slot * 0.07f;
		Game.Click(x, 0.9f, touched ? new[] { new Vector2(Screen.width * x, Screen.height * 0.08f) } : new Vector2[0]);
	}

	[Fact]
	public void KeyEOpensAndClosesTheCraftingWindowWhilePlaying()
	{
		Scene scene = OpenCrafting();
		Assert.True(InventoryGUI.show && scene.builder.inventoryIsActive && Screen.showCursor);
		Assert.Contains("Crafting", GUI.drawn);
		Host.Frame(new[] { KeyCode.E });
		Assert.False(InventoryGUI.show || scene.builder.inventoryIsActive);
		Assert.DoesNotContain("Crafting", GUI.drawn);

		// While the game is not playing, E must leave the window closed.
		GameStateManager.IsPlaying = false;
		Host.Frame(new[] { KeyCode.E });
		Assert.False(InventoryGUI.show);
	}

	[Fact]
	public void TheInventoryButtonTogglesTheWindowButNotOverThePauseMenu()
	{
		Game.Install();
		Scene scene = Game.Start();
		// The inventory button in the top right corner, at 0.9 across and 0.05 down, toggles the
		// window.
		Game.Click(0.9f, 0.05f);
		Assert.True(InventoryGUI.show && scene.builder.inventoryIsActive);
		Game.Click(0.9f, 0.05f);
		Assert.False(InventoryGUI.show);

		// Escape opens the pause window (ID 3). The inventory button must then leave it in place
		// and not activate the builder's inventory.
		Host.Frame(new[] { KeyCode.Escape });
		Game.Click(0.9f, 0.05f);
		Assert.Equal(3, InventoryGUI.windowID);
		Assert.False(scene.builder.inventoryIsActive);
	}

	[Fact]
	public void SelectingAStackPutsItInTheQuickBarAndRemovingItEmptiesTheSlot()
	{
		Scene scene = OpenCrafting();
		// Each of the seven starting stacks shows a count of 64.
		Assert.Equal(Names.Length, GUI.drawn.Count(t => t == "64"));
		ClickListItem(1);
		Assert.Equal("Dirt", scene.builder.GetSelectedBlock().GetName());
		Assert.Contains("Remove\nAll\nSelected", GUI.drawn);
		Host.Frame();
		// Once selected, Dirt is drawn twice, in the list and in the quick bar.
		Assert.Equal(2, GUI.drawn.Count(t => t == "Dirt"));

		// This is the "Remove All Selected" button: afterwards the Dirt stack holds 0 and Dirt is
		// no longer drawn.
		Game.Click(0.452f, 0.81f);
		Host.Frame();
		Assert.Equal(0, scene.inventory.PlayerItems[1].getCount());
		Assert.DoesNotContain("Dirt", GUI.drawn);
	}

	[Fact]
	public void TheGridTakesOneOfTheSelectedCubeAndGivesItBack()
	{
		Scene scene = OpenCrafting();
		ClickListItem(4);
		ClickGridCell(1, 1);
		// Placing Wood in the centre cell takes one from its 64, and clicking the cell again
		// returns it.
		Assert.Equal(63, scene.inventory.PlayerItems[4].getCount());
		ClickGridCell(1, 1);
		Assert.Equal(64, scene.inventory.PlayerItems[4].getCount());

		// A block goes back to its own stack whatever is selected, and to an empty slot once its
		// stack is removed.
		ClickGridCell(1, 1);
		ClickListItem(1);
		ClickGridCell(1, 1);
		// The Wood returned while Dirt is selected still goes back to the Wood stack, so both
		// stacks hold 64.
		Assert.Equal(new[] { 64, 64 }, new[] { scene.inventory.PlayerItems[1].getCount(), scene.inventory.PlayerItems[4].getCount() });
		ClickListItem(4);
		ClickGridCell(0, 0);
		Game.Click(0.452f, 0.81f);
		ClickGridCell(0, 0);
		// Wood goes into (0, 0) and its stack is removed, so taking it back must create a new
		// stack holding 1 Wood in a free slot.
		Assert.Contains(scene.inventory.PlayerItems, item => item.getItemName() == "Wood" && item.getCount() == 1);
	}

	/// <summary>
	/// Each row gives a grid read row by row in Codes letters, with the name the GUI must draw as
	/// the result; "SDSDSDSDS" matches no recipe, so None is drawn.
	/// </summary>
	[Theory]
	[InlineData("SS.......", "Brick")]
	[InlineData("DD.......", "Clay")]
	[InlineData("WW.WW....", "Woodstock")]
	[InlineData("22.22....", "Woodstock2")]
	[InlineData("GGG.S..S.", "PumpkinLight")]
	[InlineData("W.WWWWW.W", "Ladder")]
	[InlineData("SSSSDSSSS", "StoneWall")]
	[InlineData("DDDDSDDDD", "Gravel")]
	[InlineData("DADASADAD", "BrickWall")]
	[InlineData(".L.SWSLLL", "Fire")]
	[InlineData("SDSDSDSDS", "None")]
	public void EachRecipeShowsItsResultAndCraftingItClearsTheGrid(string grid, string result)
	{
		Scene scene = OpenCrafting();
		for (int cell = 0; cell < 9; cell++)
		{
			if (grid[cell] == '.') continue;
			ClickListItem(Codes.IndexOf(grid[cell]));
			ClickGridCell(cell / 3, cell % 3);
		}
		Assert.Contains(result, GUI.drawn);

		// The second click on the result finds the grid already cleared, so the crafted stack must
		// still hold exactly 1.
		Game.Click(0.65f, 0.6f);
		Game.Click(0.65f, 0.6f);
		Host.Frame();
		Block block = scene.inventoryGUI.blockSet.GetBlock(result);
		Assert.Equal(block != null, scene.inventory.PlayerItems.Any(item => item.getItemBlock() == block && item.getCount() == 1));
		if (result != "None")
			Assert.Equal(Names.Length * 64 - grid.Count(c => c != '.'), scene.inventory.PlayerItems.Sum(item => item.getItemBlock() == block ? 0 : item.getCount()));
	}

	[Fact]
	public void CraftingTheSameResultAgainAddsToItsStack()
	{
		Scene scene = OpenCrafting();
		for (int n = 0; n < 2; n++)
		{
			// No stack is picked first, so the cells take the builder's initial selection, Stone,
			// and "SS" yields Brick.
			ClickGridCell(0, 0);
			ClickGridCell(0, 1);
			Game.Click(0.65f, 0.6f);
		}
		Assert.Equal(2, scene.inventory.PlayerItems.Single(item => item.getItemName() == "Brick").getCount());

		// With every slot holding another stack, nothing is crafted and no stack is overwritten.
		Scene full = OpenCrafting();
		// Slots from 7 up are filled with Sand, so no slot is free for a new result.
		for (int slot = Names.Length; slot < full.inventory.PlayerItems.Length; slot++)
			full.inventory.PlayerItems[slot] = new Inventory.InventoryItems(full.inventoryGUI.blockSet.GetBlock("Sand"), "Sand", 1);
		ClickGridCell(0, 0);
		ClickGridCell(0, 1);
		Game.Click(0.65f, 0.6f);
		Host.Frame();
		// Stone still sits in slot 0 and the preview still reads Brick, so nothing was crafted and
		// the grid was kept.
		Assert.Equal(new[] { "Stone", "Brick" }, new[] { full.inventory.PlayerItems[0].getItemName(), GUI.drawn.Last(t => t == "Brick" || t == "None") });
	}

	[Fact]
	public void TheRecipeListShowsACompositionAndGoesBack()
	{
		OpenCrafting();
		// This button opens the recipe list, window 2.
		Game.Click(0.752f, 0.81f);
		Assert.Equal(2, InventoryGUI.windowID);
		// The recipe list has four items a row; index 2 is its third item.
		ClickListItem(2, 4);
		Host.Frame();
		// The composition shown has four Leaves and a Wood, the same counts as the Fire row above.
		Assert.Equal(4, GUI.drawn.Count(t => t == "Leaves"));
		Assert.Contains("Wood", GUI.drawn);
		// The back button returns to the crafting window, ID 1.
		Game.Click(0.5f, 0.83f);
		Assert.Equal(1, InventoryGUI.windowID);
	}

	[Fact]
	public void AQuickSlotSelectsItsBlockOnlyWhereATouchIs()
	{
		Scene scene = OpenCrafting();
		ClickListItem(0);
		ClickListItem(1);
		Host.Frame(new[] { KeyCode.E });
		// Without a touch over the slot, the click leaves Dirt selected; with one, slot 1 selects
		// Stone.
		ClickQuickSlot(1, touched: false);
		Assert.Equal("Dirt", scene.builder.GetSelectedBlock().GetName());
		ClickQuickSlot(1, touched: true);
		Assert.Equal("Stone", scene.builder.GetSelectedBlock().GetName());
	}

	[Fact]
	public void TheHudDrawsAHeartForEvery20Hp()
	{
		Game.Install();
		Game.Start();
		Host.Frame();
		// 100 hit points at 20 per heart gives 5 hearts.
		Assert.Equal(5, GUI.drawn.Count(t => t == "heart"));
	}

	[Fact]
	public void EscapeAndThePauseButtonPauseResumeResumesAndExitAsksForLevel0()
	{
		Game.Install();
		Game.Start();
		Host.Frame(new[] { KeyCode.Escape });
		Assert.True(InventoryGUI.show && GameStateManager.IsPause);
		Assert.Contains("Resume Game", GUI.drawn);
		// The Resume Game button closes the pause window and clears IsPause.
		Game.Click(0.5f, 0.32f);
		Assert.False(InventoryGUI.show || GameStateManager.IsPause);

		Host.Frame(new[] { KeyCode.E });
		// Escape over the open crafting window switches it to the pause window rather than closing
		// it.
		Host.Frame(new[] { KeyCode.Escape });
		Assert.Equal(3, InventoryGUI.windowID);
		Assert.True(InventoryGUI.show && GameStateManager.IsPause);
		Host.Frame(new[] { KeyCode.Escape });
		Assert.False(InventoryGUI.show || GameStateManager.IsPause);

		// The pause button sits in the top left corner; the exit button in the pause window then
		// asks for level 0.
		Game.Click(0.02f, 0.03f);
		Assert.True(InventoryGUI.show && GameStateManager.IsPause);
		Game.Click(0.5f, 0.69f);
		Assert.Equal(0, Application.levelRequested);
	}

	[Fact]
	public void TheGameOverWindowGoesToTheMainMenu()
	{
		Game.Install();
		Game.Start();
		// Game over is forced by setting the window directly; the inventory button must not
		// replace it, and the menu button asks for level 0 and hides the window.
		InventoryGUI.windowID = 4;
		InventoryGUI.show = true;
		Host.Frame();
		Assert.Contains("Game Over", GUI.drawn);
		Game.Click(0.9f, 0.05f);
		Assert.Equal(4, InventoryGUI.windowID);
		Game.Click(0.5f, 0.66f);
		Assert.Equal(0, Application.levelRequested);
		Assert.False(InventoryGUI.show);
	}

	[Fact]
	public void PausingTheApplicationSavesPlayerPrefs()
	{
		Game.Install();
		Game.Start();
		Assert.False(File.Exists("PersistentData/PlayerPrefs.txt"));
		Host.Pause(true);
		// Pausing the application must write the prefs file, with PreviousLevel 2 on a
		// tab-separated line.
		Assert.Contains("PreviousLevel\t2", File.ReadAllLines("PersistentData/PlayerPrefs.txt"));
	}

	[Fact]
	public void IsEqualToAllInNeedsEveryElementEqual()
	{
		Assert.True("Dirt".IsEqualToAllIn("Dirt", "Dirt"));
		Assert.False("Dirt".IsEqualToAllIn("Sand", "Dirt"));
		// With no elements to compare against, the result is false.
		Assert.False("Dirt".IsEqualToAllIn());
	}
}
