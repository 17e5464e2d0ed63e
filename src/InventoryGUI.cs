/*
 * Draws the in-game IMGUI for a block-building game: an inventory grid, a 3x3 crafting grid with a
 * result button, a recipe list, pause and game-over menus, a five-slot quick bar and heart icons
 * for HP. Each OnGUI pass draws the window chosen by the static windowID while show is true, then
 * always draws the quick bar and HUD buttons. Keyboard input in Update and the HUD buttons change
 * show, windowID and GameStateManager's pause state. Placing blocks fills craft_position_Blocks,
 * checkForCraftResult turns the filled cells into a result name and block, and crafting hands that
 * result to the inventory before removeCraftedElements clears the consumed cells. Awake must find
 * the Builder before Start reads the Inventory and PlayerState from its object.
 */
using UnityEngine;
using System.Collections.Generic;


#region Auxiliar classes
/// <summary>
/// Equality helpers that take their comparison set as params, so a call can list any number of grid
/// cell names inline.
/// </summary>
public static class MyExtensions
{
	/// <summary>
	/// Uses LINQ Contains with the default equality comparer; an empty set gives false.
	/// </summary>
	public static bool IsEqualToAny<T>
	(this T value, params T[] set)
	{
		return System.Linq.Enumerable.Contains(set, value);
	}
	/// <summary>
	/// True when value equals every element of the set; an empty set gives false.
	/// </summary>
	public static bool IsEqualToAllIn<T>
	(this T value, params T[] set)
	{
		bool checksPositive = false;
		foreach (T elem in set)
		{
			// Equals is called on value itself, so value must be non-null. For example, ("Wood",
			// "Wood", "Wood") returns true, while ("Wood", "Wood", "Stone") returns false at the
			// second element.
			if (value.Equals(elem))
			{
				checksPositive = true;
			}
			else
			{
				return false;
			}
		}
		return checksPositive;
	}
}
#endregion

public class InventoryGUI : MonoBehaviour {
	
	public BlockSet blockSet;
	private Builder builder;
	/// <summary>
	/// Static, so it is shared by every instance; the E key, Escape, the Inventory and pause
	/// buttons and the menu buttons all toggle or clear it.
	/// </summary>
	public static bool show = false;
	
	
	#region Auxiliar Variables
	private Vector2 scrollPosition = Vector3.zero;
	/// <summary>
	/// Parallel to craft_position_Blocks, indexed [row, column]: a true cell holds a placed block.
	/// </summary>
	private bool[,] craft_position_state = new bool[3,3];
	/// <summary>
	/// The array's runtime type is CubeBlock[,], so by array covariance only CubeBlock instances
	/// can be stored; the placement branch in craftInterface only admits items whose runtime type
	/// name is CubeBlock.
	/// </summary>
	private Block[,] craft_position_Blocks = new CubeBlock[3,3];
	/// <summary>
	/// Set by checkForCraftResult and drawn under the result button; craftResult is the label, the
	/// name matched against inventory items and the key removeCraftedElements uses to pick which
	/// cells to clear.
	/// </summary>
	private  Block craftResultBlock ;
	private int craftResultIndex;
	private string craftResult = "None";
	//instantiere variabile starter de obiecte
	private Transform player;
	private Inventory _inventory;
	private PlayerState _playerState;
	
	///////variabila de inventar
	private int[] inventoryPositionsWithItems = new int[33];
	/// <summary>
	/// False means craftInterface must rebuild its list of non-empty inventory positions on its
	/// next draw; every action that changes inventory counts clears it.
	/// </summary>
	private bool doOnce = false;
	/// <summary>
	/// The inventory entry last clicked in the grid; selectedItemIndex is its position in
	/// PlayerItems and stays 0 until a click.
	/// </summary>
	private  Inventory.InventoryItems selecteditem;
	private int selectedItemIndex ;
	
	/// <summary>
	/// Holds the [row, column] of the top-left cell of the last matched pattern;
	/// checkForCraftResult writes it and removeCraftedElements reads it.
	/// </summary>
	private int[] removepositionsfromcraft = new int[2];
	
	#endregion

	#region Menu Display Control
	/// <summary>
	/// 1 is crafting, 2 the recipe list, 3 the pause menu and 4 game over; OnGUI draws crafting for
	/// any other value, and 0 is written when a window closes.
	/// </summary>
	public static int windowID = 1;
	/// <summary>
	/// The recipe list's selection: whether a pattern is shown and which craftingModels entry it
	/// comes from.
	/// </summary>
	private bool showmodel = false;
	private int tempmodelIndex = 0;
	#endregion
	
	// quick Menu
	public BlockData[] quickBlockDatas= new BlockData[5];
	/// <summary>
	/// The quick bar slot (0-4) drawn as highlighted.
	/// </summary>
	private int quickSelectedIndex ;
	/// <summary>
	/// The PlayerItems index behind each quick bar slot; -1 marks a slot emptied because its stack
	/// ran out. Slots start at 0, not -1.
	/// </summary>
	private int[] quickSelectedIndexes = new int[5];
	
	// stil
	public Texture2D pause;
	public Texture2D heart;
	public static bool menuActive = false;
	/// <summary>
	/// Captured once in Awake; every rect is a fraction of these, so layout does not follow a later
	/// resize.
	/// </summary>
	private float screenWidth ;
	private float screenHeight ;
	/// <summary>
	/// Height over width, used to make width-based boxes square. At 1920x1080 it is 0.5625, so a
	/// heart is 0.05*0.5625*1920 = 54 wide and 0.05*1080 = 54 tall.
	/// </summary>
	private float aspectRatio; 
	// interfata
	public GUIStyle inGameS;
   	public  GUIStyle inventoryS;
   	public  GUIStyle inventoryTextS;
   	public  GUIStyle inventoryTextCenterS;
   	public GUIStyle quickMenuS;
   	public  GUIStyle quickMenuActiveItemS;
   	public GUIStyle gameOverS;
	/// <summary>
	/// createModels fills indices 0-2; the remaining entries keep default values with null names,
	/// yet craftList still draws a button for each of the 50.
	/// </summary>
	private CraftModel[] craftingModels = new CraftModel[50];

	#region Crafting List
	/// <summary>
	/// A recipe pattern for the recipe list. Because it is a struct stored in an array, calling
	/// constructCraftModel on craftingModels[i] changes that array element in place.
	/// </summary>
	private struct CraftModel
	{
		private int craftModelIndex;
		private string craftModelName;
		private string[,] craftModel ;
		private string modelDescription;
		
		public void constructCraftModel( int index,string name, string[,] model, string description)
		{
			// A fresh array copied cell by cell, so later edits to the caller's buffer
			// (createModels reuses one) do not change a stored model.
			craftModel = new string[3,3];
			craftModelIndex  = index;
			craftModelName = name;
			for(int i=0; i<3; i++)
			{
				for(int j=0; j<3; j++)
				{
					craftModel[i,j] = model[i,j];
				}
			}
			modelDescription = description;
		}
		public string getName() { return craftModelName;}
		public string[,] getModel() { return craftModel;}
		public string getModelComponent(int x, int y) { return craftModel[x,y];}
	}
	#endregion
	#region Unity Support Functions
	// metode ale motorului Unity
	
	void Awake ()
	{
		// Start reads builder.transform, so a Builder must exist in the scene when Awake runs.
		builder = (Builder)FindObjectOfType(typeof(Builder));
		createModels();
		
		screenWidth = Screen.width;
    	screenHeight = Screen.height;
		
		aspectRatio = screenHeight/screenWidth;
		
	}
	
	
	void Start ()
	{
		PlayerPrefs.SetInt("PreviousLevel",2);
		// setare font sizes
		if(screenWidth > 1000)
		{
		// Larger fonts only above 1000 pixels of width; otherwise the inspector sizes stay.
		inGameS.fontSize = 30;
       	inventoryS.fontSize = 18;
       	inventoryTextS.fontSize = 20;
       	gameOverS.fontSize = 32;
		}
			
		player = builder.transform;
		// Inventory and PlayerState are looked up on the Builder's own object, so both components
		// must sit there.
		_inventory = player.GetComponent<Inventory>();
		_playerState = player.GetComponent<PlayerState>();
		

			
	}
	void Update()
	{

			// Works only while GameStateManager.IsPlaying. It reopens the crafting window, forces
			// the item list to rebuild, and flips builder.inventoryIsActive together with show so
			// the two stay in step.
			if ((Input.GetKeyDown (KeyCode.E)) && GameStateManager.IsPlaying)
			{
				doOnce = false;
				InventoryGUI.windowID =1;
				show = !show;
				Screen.showCursor = show;
				builder.inventoryIsActive =!builder.inventoryIsActive;
			} 
			// Escape first switches an open window to the pause menu and pauses; a second press, or
			// a press with nothing open, toggles both the overlay and the pause state.
			if(Input.GetKeyDown(KeyCode.Escape))
			{
				if(show == true && InventoryGUI.windowID != 3)
				{
					InventoryGUI.windowID = 3 ;
					GameStateManager.IsPause = true;
				}
				else
				{
				InventoryGUI.windowID = 3;
				show = !show;
				GameStateManager.IsPause = !GameStateManager.IsPause;
				}
			}
	}
	#endregion
	
	/// <summary>
	/// Puts the selected item at the front of the five-slot quick bar unless a slot already holds a
	/// block with the same id. Existing entries shift one place right and the last one drops off:
	/// [A,B,C,D,E] plus F gives [F,A,B,C,D]. The highlighted slot index is not changed.
	/// </summary>
	void quickMenuProcess()
	{
			
			bool exists = false;
			for(int i = 0; i<5; i++)
				{
					// IsEmpty is tested first, so GetId is only read from a filled slot.
					if(!quickBlockDatas[i].IsEmpty() && quickBlockDatas[i].block.GetId() == selecteditem.getItemBlock().GetId())// deja exista obiectul in lista
					{
						exists = true;
						break;
					}
				}
			if(!exists)// daca nu exista obiectul in lista se plaseaza la inceputul listei
			{
				for(int i=4; i>0; i--)
				{
					quickBlockDatas[i]= quickBlockDatas[i-1];
					quickSelectedIndexes[i]= quickSelectedIndexes[i-1];
				}
				
				quickBlockDatas[0].block = selecteditem.getItemBlock();
				quickSelectedIndexes[0] =selectedItemIndex;
			}
	}
	
	
	/// <summary>
	/// Makes one left-to-right pass that swaps each -1 slot with its right neighbour, so an emptied
	/// slot moves toward the end. For example, [3,-1,7,9,-1] becomes [3,7,-1,9,-1] and then
	/// [3,7,9,-1,-1]. Selection then returns to slot 0 and the builder takes slot 0's block.
	/// </summary>
	void reorderQuickMenuItems()
	{
		for(int i=0; i< 4; i++)
		{
			if(quickSelectedIndexes[i] == -1)
			{
				BlockData blockdata = quickBlockDatas[i];
				quickBlockDatas[i] = quickBlockDatas[i+1];
				quickBlockDatas[i+1] = blockdata;
				int index = quickSelectedIndexes[i];
				quickSelectedIndexes[i]= quickSelectedIndexes[i+1];
				quickSelectedIndexes[i+1]= index;
			}
		}
		quickSelectedIndex  = 0;
		builder.SetSelectedBlock(quickBlockDatas[0].block);
		
	}
	
	/// <summary>
	/// Unity may call this several times per frame, once per GUI event, so every button check and
	/// draw here repeats each pass.
	/// </summary>
	void OnGUI() // metoda ce da display la interfata si la evenimentele gui
	{
		if(show == true)
		{
				switch (windowID){
					case 1:
						craftInterface();
					break;
					case 2:
						craftList();
					break;
					case 3:
						InGameMenu();
					break;
					case 4:
						GameOver();
					break;
					default:
						craftInterface();
					break;
				}
			}
			
		// Drawn whether or not a window is open.
		Quickmenu();
		UI();
	}
	
	void UI()
	{
		
		// Inventory button
		if(GUI.Button(new Rect(screenWidth*0.87f, screenHeight*0.02f, screenWidth*0.12f, screenHeight*0.08f),"Inventory", inGameS))
		{
			doOnce = false;
			// Ignored while the pause menu or game over is up. If another window is open, it only
			// switches to crafting; otherwise it toggles the window and the builder's inventory
			// flag together.
			if(windowID != 3 && windowID !=4)
			{
				if(windowID != 1 && show == true)
				{
					windowID = 1;
				}
				else
				{
					windowID = 1;
					show = !show;
					builder.inventoryIsActive  =!builder.inventoryIsActive;
				}
			}
		}
		
		//pause button
		if(GUI.Button(new Rect(screenWidth*0.01f,screenHeight*0.01f, screenWidth*0.1f*aspectRatio, screenHeight*0.1f),pause, ""))
		{
			// An open non-pause window turns into the pause menu. An open pause menu closes and
			// unpauses. With nothing open, the pause menu opens and the game pauses.
			if(show == true && InventoryGUI.windowID != 3)
			{
				InventoryGUI.windowID = 3 ;
				GameStateManager.IsPause = true;
			}
			else
			{
				if(show == true)
				{
					InventoryGUI.windowID = 0 ;
				}
				else
				{
					InventoryGUI.windowID = 3;
				}
				show = !show;
				GameStateManager.IsPause = !GameStateManager.IsPause;
			}
		}
		
		//hp slider
		for(int i=0; i < Mathf.CeilToInt(_playerState.getHp()*0.05f); i++)
			{
				// Draws one heart per 20 HP, rounded up: 100 HP gives 5, 41 HP gives ceil(2.05) =
				// 3 and 0 HP gives none. The hearts sit 0.04 of the screen width apart.
				GUI.Box(new Rect( screenWidth*(0.075f + i*0.04f) ,screenHeight*0.01f, screenWidth*0.05f*aspectRatio, screenHeight*0.05f),heart, "");
			}


	}
	
	void  OnApplicationPause ( bool paused   )
    {
        // Unity calls this with true when the application loses focus or is sent to the
        // background, so stored preferences are flushed to disk then.
        if (paused)
        {
            PlayerPrefs.Save();
        }
    }
	
	void GameOver()
	{
		// Rects inside BeginGroup are relative to the group's corner, so the inner boxes use
		// offsets from the dialog, not from the screen.
		GUI.BeginGroup(new Rect(screenWidth*0.3f, screenHeight*0.2f, screenWidth*0.4f, screenHeight*0.6f));
		   	GUI.Box(new Rect(0, 0, screenWidth*0.4f,screenHeight*0.6f), "");
		   	GUI.Box(new Rect(screenWidth*0.3f*0.41f,screenHeight*0.06f, screenWidth*0.18f,screenHeight*0.16f), "Game Over", gameOverS);
		   	
		   	if(GUI.Button(new Rect(screenWidth*0.13f,screenHeight*0.4f,screenWidth*0.14f,screenHeight*0.12f),"Main Menu", inGameS))
		   	{ 
			// Resets the playing flag and closes the overlay before loading the scene at build
			// index 0, because show and windowID are static and outlive the scene.
			GameStateManager.IsPlaying = true;
			show = false;
			windowID = 0;
			Application.LoadLevel(0);
		   	}


		GUI.EndGroup();

	}
	
	void InGameMenu()
	{
		GUI.BeginGroup(new Rect(screenWidth*0.3f, screenHeight*0.2f, screenWidth*0.4f, screenHeight*0.6f));
		   	GUI.Box(new Rect(0, 0, screenWidth*0.4f,screenHeight*0.6f), "");
		   	// buton resume game
		   	if(GUI.Button(new Rect(screenWidth*0.3f*0.43f,screenHeight*0.06f,screenWidth*0.14f,screenHeight*0.12f),"Resume Game", inGameS))
		   	{ 
		   		// Resume closes the overlay and clears the pause flag; windowID 0 means the next
		   		// opening starts at the crafting window.
		   		show = false;
		   		GameStateManager.IsPause = false;
		   		windowID  = 0;
		   	}
		   	
		   	//buton exit
		   	if(GUI.Button(new Rect(screenWidth*0.13f,screenHeight*0.43f,screenWidth*0.14f,screenHeight*0.12f), "Exit", inGameS))
		   	{ 
		   		GameStateManager.IsPlaying = true;
		   		show = false;
		   		windowID = 0;
		   		Application.LoadLevel(0);
		   	}
			GUI.EndGroup();
	}
	
	bool isTouched(Rect checkedRect)
	{
		// Touch positions have their origin at the bottom-left of the screen while GUI rects start
		// at the top-left. A rect from y = 0 to 0.15 of the height therefore covers the bottom
		// strip: at 1080 high, the quick bar drawn at 0.87*1080 ≈ 940 from the top is about 140
		// from the bottom, inside 0..162.
		foreach(Touch touch in Input.touches)
		{
			if(checkedRect.Contains( touch.position))
				return true; 
		}
		return false;
	}
	void Quickmenu()
	{
		// For each slot, first drops it if its inventory stack reached zero, compacting the bar;
		// then it draws the slot and its icon.
		for(int i = 0; i<5; i++)
			{
				if(quickSelectedIndexes[i] != -1 && _inventory.PlayerItems[quickSelectedIndexes[i]].getCount() == 0)
				{
					quickBlockDatas[i].block = null;
					quickSelectedIndexes[i] = -1;
					reorderQuickMenuItems();
				}
				if(i == quickSelectedIndex && selecteditem.getItemBlock() != null)
				{
						// The height 0.07*height/aspectRatio equals 0.07*width, so the slot is
						// square: at 1920x1080 both are 134.4 pixels.
						GUI.Box(new Rect(screenWidth*(0.35f+i*0.07f) , screenHeight*(0.87f), screenWidth*0.07f, screenHeight*0.07f*1/aspectRatio), "" , quickMenuActiveItemS);
				}
				else
				{
					// A slot is selected only when the button fires, the slot holds a block and a
					// current touch lies in that slot's column; a mouse click alone does not
					// select.
					if(GUI.Button(new Rect(screenWidth*(0.35f+i*0.07f) , screenHeight*(0.87f), screenWidth*0.07f, screenHeight*0.07f*1/aspectRatio), "", quickMenuS) && !quickBlockDatas[i].IsEmpty() && isTouched(new Rect(screenWidth*(0.35f+i*0.07f) , 0, screenWidth*0.07f, screenHeight*0.15f)))
					{
						quickSelectedIndex = i ;
						builder.SetSelectedBlock(quickBlockDatas[i].block);
					}else
						GUI.Box(new Rect(screenWidth*(0.35f+i*0.07f) , screenHeight*(0.87f), screenWidth*0.07f, screenHeight*0.07f*1/aspectRatio), "" , quickMenuS);
				}
				if(!quickBlockDatas[i].IsEmpty())
					quickBlockDatas[i].block.DrawPreview(new Rect(screenWidth*(0.356f+ i*0.07f) ,  screenHeight*0.88f, screenWidth*0.059f, screenHeight*0.059f*1/aspectRatio));
				
			}
	}
	
	void craftInterface() 
	{
		// Starts from the builder's current selection and writes the possibly changed value back
		// each draw.
		Block selectedBlock = builder.GetSelectedBlock();
		GUI.BeginGroup(new Rect(screenWidth*0.2f, screenHeight*0.07f, screenWidth*0.6f, screenHeight*0.8f));
			
			GUI.Box(new Rect(0, 0, screenWidth*0.6f,screenHeight*0.8f), "");
			// The alignment of the shared skin is changed for the headers and restored right
			// after, since the skin is global to every GUI call.
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			
			GUI.Box(new Rect(0, 0, screenWidth*0.3f, screenHeight*0.8f), "");
			GUI.Box(new Rect(0, 0, screenWidth*0.3f, screenHeight*0.05f), "Inventory", inGameS);
			GUI.Box(new Rect(screenWidth*0.3f, 0, screenWidth*0.3f, screenHeight*0.8f), "");
			GUI.Box(new Rect(screenWidth*0.3f, 0, screenWidth*0.3f, screenHeight*0.05f), "Crafting", inGameS);
			
			GUI.skin.box.alignment = TextAnchor.UpperLeft;
			
			GUI.BeginGroup(new Rect(0, screenHeight*0.05f , screenWidth*0.3f, screenHeight*0.8f));

			//metoda de interfata inventar
			
			if(!doOnce)
			{
				// Element 32 is both the count and the write cursor; the postfix ++ stores the
				// index and then advances. For example, counts [0,5,0,2] give positions [1,3] with
				// a count of 2, so at most 32 positions fit before the count.
				inventoryPositionsWithItems[32] = 0;
				for(int i=0; i<_inventory.PlayerItems.Length; i++)
				{
					if(_inventory.PlayerItems[i].getCount() >0 )
					{
						inventoryPositionsWithItems[inventoryPositionsWithItems[32]++] = i;
					}
					
				}
				doOnce = true;
			}
			if(inventoryPositionsWithItems[32] > 0)
			{
				int i = 0;
				int j= 0;
				// Lays items out in rows of five: it is the column and j the row, while i runs on
				// across rows. For example, 7 items fill row 0 with 5 and row 1 with 2.
				while(i < inventoryPositionsWithItems[32])
				{
					
					for(int it = 0; it<5 && i<inventoryPositionsWithItems[32]; it++,i++)
					{
						// Items with no block or texture get no button, but their column is still
						// used, which leaves a gap.
						if(_inventory.PlayerItems[inventoryPositionsWithItems[i]].getItemBlock () != null && _inventory.PlayerItems[inventoryPositionsWithItems[i]].getItemBlock().GetTexture() != null) 
						{
								Block block = _inventory.PlayerItems[inventoryPositionsWithItems[i]].getItemBlock ();
						
								if( i<inventoryPositionsWithItems[32])
								if(block != null)
								{
									// A click selects the block for building, remembers the item
									// and its index, and pushes the item onto the quick bar.
									if(GUI.Button(new Rect( screenWidth*(it*0.05f) + screenWidth*0.025f, screenHeight*(j*0.08f), screenWidth*0.05f, screenHeight*0.08f), "" ))
									{
										selectedBlock = block;
										selecteditem = _inventory.PlayerItems[inventoryPositionsWithItems[i]];
										selectedItemIndex = inventoryPositionsWithItems[i];
										quickMenuProcess();
									}
							
									//afisare imagine
									block.DrawPreview( new Rect(screenWidth*(it*0.05f) + screenWidth*0.028f, screenHeight*(j*0.08f) + screenHeight*0.003f, screenWidth*0.044f, screenHeight*0.073f));
							
							
									// The count is drawn in the cell's lower-right corner, then
									// the skin's label alignment is put back.
									GUI.skin.label.alignment = TextAnchor.LowerRight;
									GUI.Label(new Rect( screenWidth*(it*0.05f) + screenWidth*0.02f, screenHeight*(j*0.08f) + screenHeight*0.003f,screenWidth*0.05f, screenHeight*0.08f), _inventory.PlayerItems[inventoryPositionsWithItems[i]].getCount() + "",inventoryTextS );
									GUI.skin.label.alignment = TextAnchor.UpperLeft;
								}
							
						}	
					}
					j++;
				}
				
			} 
			else// renuntam la block selectat
			{
				// With no items, the builder's selection is cleared through the later
				// SetSelectedBlock call.
				selectedBlock = null;
			}
			
			// buton delete
			if(selecteditem.getItemBlock() != null)
				if(GUI.Button(new Rect(screenWidth*0.212f ,screenHeight*0.64f,screenWidth*0.08f,screenHeight*0.1f), "Remove\nAll\nSelected", inventoryS))
				{
					// Deletes the whole stack at selectedItemIndex and forces the grid list to
					// rebuild.
					_inventory.PlayerItems[selectedItemIndex].deleteItem();
					doOnce = false;
				}
			
			
			builder.SetSelectedBlock(selectedBlock);
				
			GUI.EndGroup();
			
			
			//////// inventar next
			
			
			GUI.BeginGroup(new Rect(screenWidth*0.6f*0.5f, screenHeight*0.05f , screenWidth*0.3f, screenHeight*0.8f));
				
			// For each cell: an empty cell, while a CubeBlock with a count above zero is selected,
			// offers a button that places it. An empty cell, while the selected slot has no block,
			// only clears. A filled cell shows its block and returns it on click. Any other cell
			// gets a clearing button.
			for( int i = 0 ; i< 3 ; i ++)
			{
				for(int j = 0 ; j< 3 ; j++)
				{
					if(!craft_position_state[i,j] && _inventory.PlayerItems[selectedItemIndex].getItemBlock ()!=null && _inventory.PlayerItems[selectedItemIndex].getItemBlock().GetType().ToString()== "CubeBlock" && _inventory.PlayerItems[selectedItemIndex].getCount()>0)
					{
						if(GUI.Button(new Rect( screenWidth*(j*0.05f) +screenWidth*0.025f, screenHeight*(i*0.08f), screenWidth*0.05f, screenHeight*0.08f), "" ))
						{
							craft_position_state[i,j]  = true;
							craft_position_Blocks[i,j] = _inventory.PlayerItems[selectedItemIndex].getItemBlock ();
							// Takes the placed block out of the selected stack; the list is
							// rebuilt and the result is rechecked from the new grid.
							_inventory.PlayerItems[selectedItemIndex].setCount("substract",0) ;
							doOnce = false;
							checkForCraftResult();
						}
					}else
					if( _inventory.PlayerItems[selectedItemIndex].getItemBlock() == null && !craft_position_state[i,j])
					{
						if(GUI.Button(new Rect( screenWidth*(j*0.05f) +screenWidth*0.025f, screenHeight*(i*0.08f), screenWidth*0.05f, screenHeight*0.08f), "","box" ))
						{
							craft_position_Blocks[i,j]  = null;
							craft_position_state[i,j] = false;
							checkForCraftResult();
						}
					}
					else
					if(craft_position_state[i,j])
					{
						craft_position_Blocks[i,j].DrawPreview(new Rect( screenWidth*(j*0.05f) +screenWidth*0.025f, screenHeight*(i*0.08f), screenWidth*0.05f, screenHeight*0.08f));
						if(GUI.Button(new Rect( screenWidth*(j*0.05f) +screenWidth*0.025f, screenHeight*(i*0.08f), screenWidth*0.05f, screenHeight*0.08f), "","box" ))
						{
							// The block goes back to the slot that holds it, else to the first empty one.
							int back = -1;
							// When several slots hold the same block, the last one wins: a match
							// overwrites back at any point, while an empty slot is taken only
							// while back is still -1.
							for(int k = 0; k < _inventory.PlayerItems.Length; k++)
								if(_inventory.PlayerItems[k].getItemBlock() == craft_position_Blocks[i,j] || (back < 0 && _inventory.PlayerItems[k].getItemBlock() == null))
									back = k;
							if(_inventory.PlayerItems[back].getItemBlock() == null)
								_inventory.PlayerItems[back].setInventoryItem(craft_position_Blocks[i,j], craft_position_Blocks[i,j].GetName(), "add");
							else
								_inventory.PlayerItems[back].setCount("add",0) ;
							doOnce = false;
							craft_position_Blocks[i,j]  = null;
							craft_position_state[i,j] = false; 
							checkForCraftResult();
						}
								
					}else
						if(GUI.Button(new Rect( screenWidth*(j*0.05f) +screenWidth*0.025f, screenHeight*(i*0.08f), screenWidth*0.05f, screenHeight*0.08f), "","box" ))
						{
								craft_position_Blocks[i,j]  = null;
								craft_position_state[i,j] = false;
								checkForCraftResult();
						}
				}
			}
			// The result preview sits under the result button's rect, and the button's label is
			// the result name.
			if(craftResultBlock !=null)
			{
				craftResultBlock.DrawPreview(new Rect( screenWidth*0.1f, screenHeight*0.45f,screenWidth*0.1f,screenHeight*0.06f));
			}
				
			if(GUI.Button(new Rect( screenWidth*0.1f, screenHeight*0.45f,screenWidth*0.1f,screenHeight*0.06f),craftResult, inventoryTextCenterS ))
			{
				bool contains = false;
				int poz = -1;
				// Scans from the end so a slot that already holds the result wins; otherwise poz
				// ends at the lowest empty slot, where the new stack is placed. With neither, poz
				// stays -1 and nothing is crafted.
				for( int i = _inventory.PlayerItems.Length - 1; i >= 0; i--)
				{
					if(_inventory.PlayerItems[i].getCount()!= 0 )
					{
						if(_inventory.PlayerItems[i].getItemName() == craftResult)
						{
							contains = true;
							poz = i;
							break;
						}
					}
					else
					{
						contains = false;
						poz = i;
					}
				}
				// Adds to the inventory only when a result block exists and a target slot was
				// found.
				if(craftResultBlock!=null && poz >= 0)
				{
					if(contains == true)// daca a gasit obiectul
					{
						_inventory.PlayerItems[poz].setCount("add",0);
					}else	// daca nu si a gasit locul adaugam obiectul
					{
						_inventory.PlayerItems[poz].setInventoryItem(craftResultBlock,craftResult,"add");
					}
				}
				// Removal is keyed on the result name, so a name with no case there, such as
				// "None", leaves the grid untouched.
				if(poz >= 0)
					removeCraftedElements(craftResult,0);
				craftResult = "None";
				craftResultBlock = null;
				// Rechecks the cells left after removal, so leftover blocks can form the next
				// result at once.
				checkForCraftResult();
				doOnce = false;
			}
				
			
			if(GUI.Button(new Rect( screenWidth*0.212f,screenHeight*0.64f,screenWidth*0.08f,screenHeight*0.1f), "Crafting \nList" , inventoryS))
			{
				windowID = 2;
			}
			GUI.EndGroup();
				
		GUI.EndGroup();
	}
	
	/// <summary>
	/// Tries each top-left cell with i from 0 to 2 and j from 0 to 1, testing shapes in a fixed
	/// order. pre records the tier already matched: 1 for a pair, 2 for a 2x2 square, 3 for a T and
	/// 4 or 5 for full-grid patterns. The pair and square tests need pre below 1, the rest need pre
	/// below 3. A pair can therefore still be replaced by a 3x3 pattern, while a T or any 3x3 match
	/// stops further tests.
	/// </summary>
	void checkForCraftResult()// crafting logic
	{
		int pre = 0;
		bool recipeFound = false;
		
		for( int i=0 ; i< 3; i++)
		{
			for(int j=0 ; j< 2; j++)// test de 2 spatii cubice orizontal
			{
				// trece doar o singura data in if
				if(craft_position_Blocks[i,j] != null && craft_position_Blocks[i,j+1] != null && pre <1 && craft_position_Blocks[i,j].GetName() == craft_position_Blocks[i,j+1].GetName() ) 
				{
					recipeFound = true;
					switch(craft_position_Blocks[i,j].GetName())
						{
							case "Stone":
								craftResult = "Brick";
								craftResultBlock = blockSet.GetBlock("Brick");
								break;
							case "Dirt":
								craftResult = "Clay";
								break;
							default:
								craftResult = "None";
								craftResultBlock = null;
								recipeFound = false;
								break;
						}
						
						//memorare pozitii blocuri
						removepositionsfromcraft[0] = i; 
						removepositionsfromcraft[1] = j; // x pozitiile si y 
						
					if(pre <1 && recipeFound)
					{
						pre = 1;
					}
				}
				// trece doar o singura data in if
				if( i+1 <3 && craft_position_Blocks[i,j] != null && craft_position_Blocks[i,j+1] != null && craft_position_Blocks[i+1,j] != null && craft_position_Blocks[i+1,j+1] != null && pre <1 
					&& craft_position_Blocks[i,j].GetName() == craft_position_Blocks[i,j+1].GetName() 
					&& craft_position_Blocks[i+1,j].GetName() == craft_position_Blocks[i+1,j+1].GetName())
				{
							recipeFound = true;
							switch(craft_position_Blocks[i,j].GetName())
							{
								case "Wood"	:
									craftResult = "Woodstock";
									craftResultBlock= blockSet.GetBlock("Woodstock");
									break;
								case "Wood2":
									craftResult = "Woodstock2";
									craftResultBlock= blockSet.GetBlock("Woodstock2");
									break;
								default:
									craftResult = "None";
									craftResultBlock = null;
									recipeFound = false;
									break;
							}
						
						//memorare pozitii blocuri
						removepositionsfromcraft[0] = i; 
						removepositionsfromcraft[1] = j; // x pozitiile si y 
					
						if(pre < 1 && recipeFound )
						{
							pre =2;
						}
				}
				// A T shape: three equal names across the top and two equal names down the middle
				// below them. The stem's name is switched on, and Stone under Grass gives
				// PumpkinLight. Since j+2<3 and i+2<3, this and every later 3x3 test run only at
				// i=0, j=0.
				if(j+2 <3 && i+2 <3 && pre <3 && craft_position_Blocks[i,j] != null && craft_position_Blocks[i,j+1] != null && craft_position_Blocks[i,j+2] != null && craft_position_Blocks[i+1,j+1] != null && craft_position_Blocks[i+2,j+1] != null
					&& craft_position_Blocks[i,j].GetName() == craft_position_Blocks[i,j+1].GetName() && craft_position_Blocks[i,j+1].GetName() == craft_position_Blocks[i,j+2].GetName()
					&& craft_position_Blocks[i+1,j+1].GetName() == craft_position_Blocks[i+2,j+1].GetName())
				{
						recipeFound = true;
						switch(craft_position_Blocks[i+1,j+1].GetName())
							{
								case "Stone":
									if(craft_position_Blocks[i,j].GetName() == "Grass")
									{
									craftResult = "PumpkinLight";
									craftResultBlock = blockSet.GetBlock("PumpkinLight");
									}
									break;
								case "Dirt":
									craftResult = "clay";
									break;
								default:
									craftResult = "None";
									craftResultBlock = null;
									recipeFound = false;
									break;
							}
						
						//memorare pozitii blocuri
						removepositionsfromcraft[0] = i; 
						removepositionsfromcraft[1] = j; // x pozitiile si y 
						if(pre < 3 && recipeFound)
						{
							pre = 3;
						}
					
				}
				if(j+2 <3 && i+2 <3 && pre <3)
				{
					// Both outer columns plus the centre, all seven equal; seven Wood cells with
					// the top and bottom middles free give Ladder.
					if(craft_position_Blocks[i,j] != null && craft_position_Blocks[i+1,j] != null && craft_position_Blocks[i+2,j] != null && craft_position_Blocks[i+1,j+1] != null &&
						craft_position_Blocks[i,j+2] != null && craft_position_Blocks[i+1,j+2] != null && craft_position_Blocks[i+2,j+2] != null
						&& MyExtensions.IsEqualToAllIn(craft_position_Blocks[i,j].GetName(),craft_position_Blocks[i+1,j].GetName(),craft_position_Blocks[i+2,j].GetName(),craft_position_Blocks[i+1,j+1].GetName(),craft_position_Blocks[i,j+2].GetName(),craft_position_Blocks[i+1,j+2].GetName(),craft_position_Blocks[i+2,j+2].GetName()))
					{
						recipeFound = true;
						switch(craft_position_Blocks[i+1,j+1].GetName())
						{
							case "Wood":
								craftResult = "Ladder";
								craftResultBlock = blockSet.GetBlock("Ladder");
								break;
							default:
								craftResult = "None";
								craftResultBlock = null;
								recipeFound = false;
								break;
						}
						
						//memorare pozitii blocuri
						removepositionsfromcraft[0] = i; 
						removepositionsfromcraft[1] = j; // x pozitiile si y 
						if(pre < 5 && recipeFound)
						{
							pre = 5;
						}
					}
				}
				if(j+2 <3 && i+2 <3 && pre <3)
				{
					bool spatiu_inca_neocupat = false;
					// Any null cell skips the ring test, so GetName below is only called on a full
					// grid.
					foreach(Block block in craft_position_Blocks)
					{
						if(block == null)
						{
							spatiu_inca_neocupat = true;
							break;
						}
					}
					
					// All eight outer cells equal. Stone around a Dirt centre gives StoneWall, and
					// Dirt around a Stone centre gives Gravel.
					if(!spatiu_inca_neocupat && MyExtensions.IsEqualToAllIn(craft_position_Blocks[i,j].GetName(),craft_position_Blocks[i,j+1].GetName(),craft_position_Blocks[i,j+2].GetName(),craft_position_Blocks[i+1,j].GetName(),craft_position_Blocks[i+1,j+2].GetName(),craft_position_Blocks[i+2,j].GetName(),craft_position_Blocks[i+2,j+1].GetName(),craft_position_Blocks[i+2,j+2].GetName()))
					{
						recipeFound = true;
						switch(craft_position_Blocks[i,j].GetName())
							{
								case "Stone":
									if(craft_position_Blocks[i+1,j+1].GetName() == "Dirt" )
									{
									craftResult = "StoneWall";
									craftResultBlock = blockSet.GetBlock("StoneWall");
									}
									break;
								case "Dirt":
									if(craft_position_Blocks[i+1,j+1].GetName() =="Stone")
									{
									craftResult = "Gravel";
									craftResultBlock = blockSet.GetBlock("Gravel");
									}
									break;
								default:
									craftResult = "None";
									craftResultBlock = null;
									recipeFound = false;
									break;
							}
						
						//memorare pozitii blocuri
						removepositionsfromcraft[0] = i; 
						removepositionsfromcraft[1] = j; // x pozitiile si y 
						if(pre < 4 && recipeFound)
						{
							pre = 4;
						}
					}
				}
				
				if(j+2 <3 && i+2 <3 && pre <3)
				{
					bool empty_space = false;
					foreach(Block block in craft_position_Blocks)
					{
						if(block == null)
						{
							empty_space = true;
							break;
						}
					}
					// Corners equal each other, edges equal each other, and a corner must differ
					// from an edge. Dirt corners, Sand edges and a Stone centre give BrickWall.
					if(!empty_space && craft_position_Blocks[i,j].GetName() != craft_position_Blocks[i+1,j].GetName()
						&& MyExtensions.IsEqualToAllIn(craft_position_Blocks[i,j].GetName(),craft_position_Blocks[i,j+2].GetName(),craft_position_Blocks[i+2,j].GetName(),craft_position_Blocks[i+2,j+2].GetName())
						&& MyExtensions.IsEqualToAllIn(craft_position_Blocks[i+1,j].GetName(),craft_position_Blocks[i,j+1].GetName(),craft_position_Blocks[i+1,j].GetName(),craft_position_Blocks[i+1,j+2].GetName(),craft_position_Blocks[i+2,j+1].GetName()))
					{
						recipeFound = true;
						switch(craft_position_Blocks[i,j].GetName())
						{
							case "Dirt":
								if(craft_position_Blocks[i+1,j+1].GetName().Equals("Stone") && craft_position_Blocks[i,j+1].GetName().Equals("Sand"))
								{
									craftResult = "BrickWall";
									craftResultBlock = blockSet.GetBlock("BrickWall");
								}
								break;
							default:
								craftResult = "None";
								craftResultBlock = null;
								recipeFound = false;
								break;
						}
						
						//memorare pozitii blocuri
						removepositionsfromcraft[0] = i; 
						removepositionsfromcraft[1] = j; // x pozitiile si y 
						if(pre < 5 && recipeFound)
						{
							pre = 5;
						}
					}
				}
				if( j+2 <3 && i+2 <3 && pre <3)
				{
					if(craft_position_Blocks[i,j+1] != null && craft_position_Blocks[i+1,j] != null && craft_position_Blocks[i+1,j+1] != null && craft_position_Blocks[i+1,j+2] != null && 
						craft_position_Blocks[i+2,j] != null && craft_position_Blocks[i+2,j+1] != null && craft_position_Blocks[i+2,j+2] != null)
					{
					// Top middle and the bottom row equal, middle left and right equal, and the
					// two top corners not checked. Leaves, Stone and a Wood centre give Fire,
					// matching the pattern built in createModels.
					if(craft_position_Blocks[i,j+1].GetName() != craft_position_Blocks[i+1,j].GetName()
						&& MyExtensions.IsEqualToAllIn(craft_position_Blocks[i,j+1].GetName(),craft_position_Blocks[i+2,j].GetName(),craft_position_Blocks[i+2,j+1].GetName(),craft_position_Blocks[i+2,j+2].GetName())
						&& MyExtensions.IsEqualToAllIn(craft_position_Blocks[i+1,j].GetName(),craft_position_Blocks[i+1,j+2].GetName()))
					{
						recipeFound = true;
						switch(craft_position_Blocks[i+1,j+1].GetName())
						{
							case "Wood":
								if(craft_position_Blocks[i,j+1].GetName().Equals("Leaves") && craft_position_Blocks[i+1,j].GetName().Equals("Stone"))
								{
									craftResult = "Fire";
									craftResultBlock = blockSet.GetBlock("Fire");
								}
								break;
							default:
								craftResult = "None";
								craftResultBlock = null;
								recipeFound = false;
								break;
						}
						
						//memorare pozitii blocuri
						removepositionsfromcraft[0] = i; 
						removepositionsfromcraft[1] = j; // x pozitiile si y 
						if(pre < 5 && recipeFound)
						{
							pre = 5;
						}
					}
					}
					
				}
				// recipeFound reflects the last shape whose cells matched, so a later shape that
				// lands in a default case clears an earlier result here at the end of that cell's
				// pass.
				if(!recipeFound)
				{
					craftResult = "None";
					craftResultBlock = null;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Draws a button for each craftingModels entry in rows of four. A click records which model to
	/// show, and the right half draws that pattern through displayModel.
	/// </summary>
	void craftList()
	{
		GUI.BeginGroup(new Rect(screenWidth*0.2f, screenHeight*0.07f, screenWidth*0.6f, screenHeight*0.8f));
				
			GUI.Box(new Rect(0, 0, screenWidth*0.6f,screenHeight*0.8f), "");
			GUI.skin.box.alignment = TextAnchor.MiddleCenter;
			
			GUI.Box(new Rect(0, 0, screenWidth*0.3f, screenHeight*0.8f), "");
			GUI.Box(new Rect(0, 0, screenWidth*0.3f, screenHeight*0.05f), "Resulted Item");
			GUI.Box(new Rect(screenWidth*0.3f, 0, screenWidth*0.3f, screenHeight*0.8f), "");
			GUI.Box(new Rect(screenWidth*0.3f, 0, screenWidth*0.3f, screenHeight*0.05f), "Composition");
			
			GUI.skin.box.alignment = TextAnchor.UpperLeft;
			// buton back
			if(GUI.Button(new Rect(screenWidth*0.25f ,screenHeight*0.73f,screenWidth*0.1f,screenHeight*0.06f), "Back", inventoryS))
			{
				windowID = 1;
			}
			
			GUI.BeginGroup(new Rect(screenWidth*0f, screenHeight*0.05f , screenWidth*0.25f, screenHeight*0.7f));
			int i = 0;
				int j= 0;
				while(i < craftingModels.Length )
				{
					for(int it = 0; it<4 && i<craftingModels.Length ; it++,i++)
					{
						Block block = blockSet.GetBlock(craftingModels[i].getName());
						// buton modelul unui obiect
						if(GUI.Button(new Rect( screenWidth*(it*0.05f) + screenWidth*0.025f, screenHeight*(j*0.08f), screenWidth*0.05f, screenHeight*0.08f), "" ))
						{
							showmodel = true;
							tempmodelIndex = i;
						}
						if(block != null )
						{
							//afisare imagine
							 block.DrawPreview( new Rect(screenWidth*(it*0.05f) + screenWidth*0.028f, screenHeight*(j*0.08f) + screenHeight*0.003f, screenWidth*0.044f, screenHeight*0.073f));
		
						}
					}
					j++;
				}
			GUI.EndGroup();
			
			/// display model
			
			GUI.BeginGroup(new Rect(screenWidth*0.3f, screenHeight*0.05f , screenWidth*0.25f, screenHeight*0.7f));
				if(showmodel)
				{
				displayModel(tempmodelIndex, craftingModels[tempmodelIndex].getName());
				}
			GUI.EndGroup();
		GUI.EndGroup();
		
	}
	
	/// <summary>
	/// One 3x3 buffer is refilled for each recipe; this works because constructCraftModel copies
	/// every cell into its own array.
	/// </summary>
	void createModels()// metoda se apeleaza la pornirea aplicatiei initializand toate modelele
	{
		
		// creez un model / pt crafting brick
		string[,] model = new string[3,3];
		model[0,0] = "Stone";
		model[0,1] = "Stone";
		model[0,2] = string.Empty;
	
		model[1,0] = string.Empty;
		model[1,1] = string.Empty;
		model[1,2] = string.Empty;
	
		model[2,0] = string.Empty;
		model[2,1] = string.Empty;
		model[2,2] = string.Empty;
		craftingModels[0].constructCraftModel(1,"Brick",model,"Brick");
		// adauga modelul
		
		model[0,0] = "Wood";
		model[0,1] = "Wood";
		model[0,2] = string.Empty;
	
		model[1,0] = "Wood";
		model[1,1] = "Wood";
		model[1,2] = string.Empty;
	
		model[2,0] = string.Empty;
		model[2,1] = string.Empty;
		model[2,2] = string.Empty;
		craftingModels[1].constructCraftModel(2,"Woodstock",model,"Woodstock");
		
		model[0,0] = string.Empty;
		model[0,1] = "Leaves";
		model[0,2] = string.Empty;
	
		model[1,0] = "Stone";
		model[1,1] = "Wood";
		model[1,2] = "Stone";
	
		model[2,0] = "Leaves";
		model[2,1] = "Leaves";
		model[2,2] = "Leaves";
		craftingModels[2].constructCraftModel(3,"Fire",model,"Fire");
	}
	/// display model
	void displayModel(int index, string name)
	{
		for( int i = 0 ; i< 3 ; i ++)
			{
				for(int j = 0 ; j< 3 ; j++)
				{
					// A model with no name, or an empty or null cell, is drawn as a blank box;
					// other cells show the named block from blockSet.
					if(craftingModels[index].getName() != null)
					{
						if(craftingModels[index].getModelComponent(i,j) != string.Empty && craftingModels[index].getModelComponent(i,j) != null)
						{
							blockSet.GetBlock(craftingModels[index].getModelComponent(i,j)).DrawPreview(new Rect( screenWidth*(j*0.05f) +screenWidth*0.025f, screenHeight*(i*0.08f), screenWidth*0.04f, screenHeight*0.07f));
						}
						else
						{
							GUI.Box(new Rect( screenWidth*(j*0.05f) +screenWidth*0.025f, screenHeight*(i*0.08f), screenWidth*0.04f, screenHeight*0.07f), "" );
						}
					}else
					{
							GUI.Box(new Rect( screenWidth*(j*0.05f) +screenWidth*0.025f, screenHeight*(i*0.08f), screenWidth*0.04f, screenHeight*0.07f), "" );
					}
				}
			}
	}
	
	/// <summary>
	/// Clears the cells consumed by the result named. Two-cell, 2x2 and T results use the stored
	/// top-left cell: Brick at (1,0) clears [1,0] and [1,1]. The 3x3 results use fixed cells, since
	/// those shapes only match at (0,0). The blocks are not returned, as each was already taken
	/// from the inventory when placed.
	/// </summary>
	void removeCraftedElements(string result, int modelIndex)// metoda de distruge elementele in functie de model
	{
		
		switch(result)
		{
			case "Brick":

							craft_position_Blocks[removepositionsfromcraft[0],removepositionsfromcraft[1]]= null;
							craft_position_Blocks[removepositionsfromcraft[0],removepositionsfromcraft[1]+1]= null;
							
							craft_position_state[removepositionsfromcraft[0],removepositionsfromcraft[1]]= false;
							craft_position_state[removepositionsfromcraft[0],removepositionsfromcraft[1]+1]= false;
							break;
			
			case "Woodstock":

							craft_position_Blocks[removepositionsfromcraft[0],removepositionsfromcraft[1]]= null;
							craft_position_Blocks[removepositionsfromcraft[0],removepositionsfromcraft[1]+1]= null;
							craft_position_Blocks[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]]= null;
							craft_position_Blocks[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]+1]= null;
						
							craft_position_state[removepositionsfromcraft[0],removepositionsfromcraft[1]]= false;
							craft_position_state[removepositionsfromcraft[0],removepositionsfromcraft[1]+1]= false;
							craft_position_state[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]]= false;
							craft_position_state[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]+1]= false;
							break;
			
			case "Woodstock2":
							craft_position_Blocks[removepositionsfromcraft[0],removepositionsfromcraft[1]]= null;
							craft_position_Blocks[removepositionsfromcraft[0],removepositionsfromcraft[1]+1]= null;
							craft_position_Blocks[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]]= null;
							craft_position_Blocks[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]+1]= null;
						
							craft_position_state[removepositionsfromcraft[0],removepositionsfromcraft[1]]= false;
							craft_position_state[removepositionsfromcraft[0],removepositionsfromcraft[1]+1]= false;
							craft_position_state[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]]= false;
							craft_position_state[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]+1]= false;
							break;
			case "PumpkinLight":
							craft_position_Blocks[removepositionsfromcraft[0],removepositionsfromcraft[1]]= null;
							craft_position_Blocks[removepositionsfromcraft[0],removepositionsfromcraft[1]+1]= null;
							craft_position_Blocks[removepositionsfromcraft[0],removepositionsfromcraft[1]+2]= null;
							craft_position_Blocks[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]+1]= null;
							craft_position_Blocks[removepositionsfromcraft[0]+2,removepositionsfromcraft[1]+1]= null;
						
							craft_position_state[removepositionsfromcraft[0],removepositionsfromcraft[1]]= false;
							craft_position_state[removepositionsfromcraft[0],removepositionsfromcraft[1]+1]= false;
							craft_position_state[removepositionsfromcraft[0],removepositionsfromcraft[1]+2]= false;
							craft_position_state[removepositionsfromcraft[0]+1,removepositionsfromcraft[1]+1]= false;
							craft_position_state[removepositionsfromcraft[0]+2,removepositionsfromcraft[1]+1]= false;
							break;

			// modele 3x3
			case "Fire":
					// Fire leaves the two top corners alone because its match never checked them.
					craft_position_Blocks[0,1]= null;
					craft_position_Blocks[1,0]= null;
					craft_position_Blocks[1,1]= null;
					craft_position_Blocks[1,2]= null;
					craft_position_Blocks[2,0]= null;
					craft_position_Blocks[2,1]= null;
					craft_position_Blocks[2,2]= null;
						
					craft_position_state[0,1]= false;
					craft_position_state[1,0]= false;
					craft_position_state[1,1]= false;
					craft_position_state[1,2]= false;
					craft_position_state[2,0]= false;
					craft_position_state[2,1]= false;
					craft_position_state[2,2]= false;
							break;
			case "Ladder":
					craft_position_Blocks[0,0]= null;
					craft_position_Blocks[1,0]= null;
					craft_position_Blocks[2,0]= null;
					craft_position_Blocks[1,1]= null;
					craft_position_Blocks[0,2]= null;
					craft_position_Blocks[1,2]= null;
					craft_position_Blocks[2,2]= null;
						
					craft_position_state[0,0]= false;
					craft_position_state[1,0]= false;
					craft_position_state[2,0]= false;
					craft_position_state[1,1]= false;
					craft_position_state[0,2]= false;
					craft_position_state[1,2]= false;
					craft_position_state[2,2]= false;
							break;
			case "StoneWall":
			case "Gravel":
			case "BrickWall":
					// These three patterns fill the whole grid, so every cell is cleared.
					for( int i = 0 ; i< 3 ; i ++)
						for(int j = 0 ; j< 3 ; j++)
						{
							craft_position_Blocks[i,j]= null;
							craft_position_state[i,j]= false;
						}
							break;
			default: 
					
							break;
		
		}
		
		
	}
	
}
