/*
 * Drives a shop screen where the player previews, buys, equips and unequips four kinds of item for
 * one room (floor, toilet, wall and machine), each chosen from the full list of its enum. Start
 * restores the equipped choice, browse index and bought lists from PlayerPrefs, shows the equipped
 * items, then sets every button. The Next and Prev methods move a per-kind index and call the
 * matching Set method to show that item and its price, then a CheckBoughted method to pick the
 * buy, equip and unequip buttons. Buy methods spend coins from CoinsManager and equip at once, and
 * Save writes state back to PlayerPrefs when the object is destroyed or on unequip.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// The same flow is written four times, once per item kind, and each copy touches only its own
/// fields, so a change to one kind usually has to be made in all four.
/// </summary>
public class TRoomsWardrobe : MonoBehaviour
{
	/// <summary>
	/// Set in Awake with no duplicate check, so the last instance to wake is the one other scripts
	/// reach.
	/// </summary>
	public static TRoomsWardrobe Instance;
	
	/// <summary>
	/// Scene images whose sprites are swapped to show the previewed item of each kind.
	/// </summary>
	[Header("Room_Toilet")]
	[SerializeField] public Image floor_toilet;
	[SerializeField] public Image toilet_toilet;
	[SerializeField] public Image wall_toilet;
	[SerializeField] public Image machine_toilet;
	
	/// <summary>
	/// Items the player has paid for, in purchase order, rebuilt from PlayerPrefs in Start and
	/// written back in Save.
	/// </summary>
	private List<TFloorType>  boughtFloors = new List<TFloorType>();
	/// <summary>
	/// Every member of the enum, in Enum.GetValues order; an id field is an index into this list.
	/// </summary>
	private List<TFloorType>  floors       = new List<TFloorType>();
	private List<ToiletType>  boughtFridges = new List<ToiletType>();
	private List<ToiletType>  fridges       = new List<ToiletType>();
	private List<TWallType>   boughtWalls = new List<TWallType>();
	private List<TWallType>   walls       = new List<TWallType>();
	private List<MachineType> boughtWindows = new List<MachineType>();
	private List<MachineType> windows       = new List<MachineType>();
	

	[Header("Floor")]
	[SerializeField] public Text   textPriceFloor;
	[SerializeField] public Button buyButtonFloor;
	[SerializeField] public Button equipButtonFloor;
	[SerializeField] public Button unEquipButtonFloor;
	[SerializeField] public Button prevFloorButton;
	[SerializeField] public Button nextFloorButton;
	
	public GameObject panelFloors;
	
	/// <summary>
	/// The item currently previewed on screen, which may not be bought or equipped.
	/// </summary>
	private TFloorType currentFloorType;
	/// <summary>
	/// The equipped item, the one Save persists; it changes only through Equip or UnEquip, never
	/// through browsing.
	/// </summary>
	private TFloorType floorType;
	
	/// <summary>
	/// Browse position in floors, kept within 0 to floors.Count - 1 by NextFloor and PrevFloor.
	/// </summary>
	private int idFloor;

	[Header("Fridge")]
	[SerializeField] public Text   textPriceFridge;
	[SerializeField] public Button buyButtonFridge;
	[SerializeField] public Button equipButtonFridge;
	[SerializeField] public Button unEquipButtonFridge;
	[SerializeField] public Button prevFridgeButton;
	[SerializeField] public Button nextFridgeButton;
	
	public GameObject panelFridges;
	
	private ToiletType currentFridgeType;
	private ToiletType fridgeType;
	
	private int idFridge;
	
	[Header("Wall")]
	[SerializeField] public Text textPriceWall;
	[SerializeField] public Button buyButtonWall;
	[SerializeField] public Button equipButtonWall;
	[SerializeField] public Button unEquipButtonWall;
	[SerializeField] public Button prevWallButton;
	[SerializeField] public Button nextWallButton;

	public GameObject panelWalls;
	
	private TWallType currentWallType;
	private TWallType wallType;
	
	private int idWall;
	
	[Header("Window")]
	[SerializeField] public Text   textPriceWindow;
	[SerializeField] public Button buyButtonWindow;
	[SerializeField] public Button equipButtonWindow;
	[SerializeField] public Button unEquipButtonWindow;
	[SerializeField] public Button prevWindowButton;
	[SerializeField] public Button nextWindowButton;
	
	public GameObject panelWindow;
	
	/// <summary>
	/// Public, unlike the other current fields, so other scripts can read the previewed machine.
	/// </summary>
	public MachineType currentWindowType;
	private MachineType windowType;
	
	private int idWindow;


	private void Awake()
	{
		Instance         = this;
	}

	private void Start()
	{
		// A missing key reads as 0, so on first run each kind casts to the enum member whose value
		// is 0.
		floorType = (TFloorType) PlayerPrefs.GetInt("ROOMS_WARDROBE_TFLOOR");
		// The browse index is saved separately from the equipped type, by EquipFloor and the
		// unequip methods rather than by Save.
		idFloor   = PlayerPrefs.GetInt("ID_TFLOOR");
		
		fridgeType = (ToiletType) PlayerPrefs.GetInt("ROOMS_WARDROBE_TOILET");
		idFridge = PlayerPrefs.GetInt("ID_TOILET");
		
		wallType     = (TWallType) PlayerPrefs.GetInt("ROOMS_WARDROBE_TWALL");
		idWall       = PlayerPrefs.GetInt("ID_TWALL");
		
		windowType = (MachineType) PlayerPrefs.GetInt("ROOMS_WARDROBE_MACHINE");
		idWindow   = PlayerPrefs.GetInt("ID_MACHINE");
		
		// The equipped items are shown first; the Check calls at the end run after the lists are
		// filled, because they read the bought and enum lists.
		SetFloor(floorType);
		SetFridge(fridgeType);
		SetWall(wallType);
		SetWindow(windowType);
		
		// Counts tell how many indexed keys to read below; a count of 0 leaves the bought list
		// empty.
		int boughtFloorsCount = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_TFLOORS_COUNT");
		int boughtFridgesCount = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_TOILETS_COUNT");
		int boughtWallsCount = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_TWALLS_COUNT");
		int boughtWindowsCount = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_MACHINES_COUNT");

		for (int i = 0; i < boughtFloorsCount; i++)
		{
			// This local is distinct from the floorType field, which keeps the equipped value read
			// above.
			var floorType = (TFloorType) PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_TFLOOR" + i);
			boughtFloors.Add(floorType);
		}
		
		for (int i = 0; i < boughtFridgesCount; i++)
		{
			var toiletType = (ToiletType) PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_TOILET" + i);
			boughtFridges.Add(toiletType);
		}
		
		for (int i = 0; i < boughtWallsCount; i++)
		{
			var wallType = (TWallType) PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_TWALL" + i);
			boughtWalls.Add(wallType);
		}
		
		for (int i = 0; i < boughtWindowsCount; i++)
		{
			var machineType = (MachineType) PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_MACHINE" + i);
			boughtWindows.Add(machineType);
		}

		// Enum.GetValues returns members sorted by value, so the browse order follows the numeric
		// values of the enum, not the order they are written in.
		floors.AddRange(((TFloorType[]) System.Enum.GetValues(typeof(TFloorType))).Cast<TFloorType>());
		fridges.AddRange(((ToiletType[]) System.Enum.GetValues(typeof(ToiletType))).Cast<ToiletType>());
		walls.AddRange(((TWallType[]) System.Enum.GetValues(typeof(TWallType))).Cast<TWallType>());
		windows.AddRange(((MachineType[]) System.Enum.GetValues(typeof(MachineType))).Cast<MachineType>());
		
		
		// Each kind's button state is set once here; later calls come from browsing, buying and
		// equipping.
		CheckBoughtedFloor();
		CheckButtonsSwitchFloors();
		CheckBoughtedFridges();
		CheckButtonsSwitchFridges();
		CheckBoughtedWalls();
		CheckButtonsSwitchWalls();
		CheckBoughtedWindows();
		CheckButtonsSwitchWindows();
	}

	/// <summary>
	/// Saving on destroy covers a scene change or quit without an explicit unequip.
	/// </summary>
	private void OnDestroy() => Save();

	/// <summary>
	/// Only ever disables the arrows at the two ends of the list; enabling them again is left to
	/// NextFloor and PrevFloor.
	/// </summary>
	private void CheckButtonsSwitchFloors()
	{
		if (idFloor == 0)
			prevFloorButton.interactable = false;

		if (idFloor == floors.Count - 1)
			nextFloorButton.interactable = false;
	}
	
	private void CheckButtonsSwitchFridges()
	{
		if (idFridge == 0)
			prevFridgeButton.interactable = false;

		if (idFridge == fridges.Count - 1)
			nextFridgeButton.interactable = false;
	}
	
	private void CheckButtonsSwitchWalls()
	{
		if (idWall == 0)
			prevWallButton.interactable = false;

		if (idWall == walls.Count - 1)
			nextWallButton.interactable = false;
	}
	
	private void CheckButtonsSwitchWindows()
	{
		if (idWindow == 0)
			prevWindowButton.interactable = false;

		if (idWindow == windows.Count - 1)
			nextWindowButton.interactable = false;
	}

	/// <summary>
	/// Moves the floor preview one step right. With 5 floors and idFloor 3, the first test matches
	/// (3 == 5 - 2) and disables Next, then idFloor becomes 4, Prev is enabled and floors[4] is
	/// shown.
	/// </summary>
	public void NextFloor()
	{
		// Tested before the increment, so the arrow is disabled on the step that reaches the last
		// item.
		if (idFloor == floors.Count - 2)
			nextFloorButton.interactable = false;

		// At the last index nothing moves, but the item is still redrawn and the buttons
		// rechecked.
		if (idFloor < floors.Count - 1)
		{
			idFloor++;
			prevFloorButton.interactable = true;
		}

		SetFloor(floors[idFloor]);
		CheckBoughtedFloor();
	}
	
	/// <summary>
	/// Same stepping as NextFloor, applied to the toilet list and its buttons.
	/// </summary>
	public void NextFridge()
	{
		if (idFridge == fridges.Count - 2)
			nextFridgeButton.interactable = false;

		if (idFridge < fridges.Count - 1)
		{
			idFridge++;
			prevFridgeButton.interactable = true;
		}

		SetFridge(fridges[idFridge]);
		CheckBoughtedFridges();
	}
	
	/// <summary>
	/// Same stepping as NextFloor, applied to the wall list and its buttons.
	/// </summary>
	public void NextWall()
	{
		if (idWall == walls.Count - 2)
			nextWallButton.interactable = false;

		if (idWall < walls.Count - 1)
		{
			idWall++;
			prevWallButton.interactable = true;
		}

		SetWall(walls[idWall]);
		CheckBoughtedWalls();
	}
	
	/// <summary>
	/// Same stepping as NextFloor, applied to the machine list and its buttons.
	/// </summary>
	public void NextWindow()
	{
		if (idWindow == windows.Count - 2)
			nextWindowButton.interactable = false;

		if (idWindow < windows.Count - 1)
		{
			idWindow++;
			prevWindowButton.interactable = true;
		}

		SetWindow(windows[idWindow]);
		CheckBoughtedWindows();
	}

	/// <summary>
	/// Moves the floor preview one step left, enabling Next because a step back always leaves an
	/// item to its right.
	/// </summary>
	public void PrevFloor()
	{
		if (idFloor > 0)
		{
			idFloor--;
			nextFloorButton.interactable = true;
		}

		SetFloor(floors[idFloor]);
		CheckBoughtedFloor();

		// Prev is disabled by item type, not by index, so it also turns off whenever the Default
		// floor is reached at any position.
		if (currentFloorType == TFloorType.Default)
			prevFloorButton.interactable = false;
	}
	
	/// <summary>
	/// Same stepping as PrevFloor, applied to the toilet list and its buttons.
	/// </summary>
	public void PrevFridge()
	{
		if (idFridge > 0)
		{
			idFridge--;
			nextFridgeButton.interactable = true;
		}

		SetFridge(fridges[idFridge]);
		CheckBoughtedFridges();

		if (currentFridgeType == ToiletType.Default)
			prevFridgeButton.interactable = false;
	}
	
	/// <summary>
	/// Same stepping as PrevFloor, applied to the wall list and its buttons.
	/// </summary>
	public void PrevWall()
	{
		if (idWall > 0)
		{
			idWall--;
			nextWallButton.interactable = true;
		}

		SetWall(walls[idWall]);
		CheckBoughtedWalls();

		if (currentWallType == TWallType.Default)
			prevWallButton.interactable = false;
	}
	
	/// <summary>
	/// Same stepping as PrevFloor, applied to the machine list and its buttons.
	/// </summary>
	public void PrevWindow()
	{
		if (idWindow > 0)
		{
			idWindow--;
			nextWindowButton.interactable = true;
		}

		SetWindow(windows[idWindow]);
		CheckBoughtedWindows();

		if (currentWindowType == MachineType.Default)
			prevWindowButton.interactable = false;
	}

	/// <summary>
	/// Shows a floor and its price and makes it the previewed one; it does not equip it or change
	/// idFloor.
	/// </summary>
	public void SetFloor(TFloorType floorType)
	{
		// The asset path is built from the enum member's name, so each member needs a texture of
		// that exact name in Resources; if none exists the load returns null and reading its width
		// throws.
		var texture = (Texture2D) Resources.Load("Rooms/Toilet/Floors/" + floorType.ToString());
		// Builds a sprite from the whole texture with its pivot at the centre.
		var newSprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f,0.5f));
		floor_toilet.sprite = newSprite;
		currentFloorType = floorType;
		
		// First throws if the balance data has no entry for this floor, so every enum member needs
		// one.
		TFloorInfo floor = TRoomsBalanceManager.Instance.Floors.First(f => f.floorType == currentFloorType);
		textPriceFloor.text = floor.price.ToString();
		
		// Unlike the other Set methods, this one resets the floor buttons to their default layout
		// rather than rechecking the arrows.
		CheckDefaultStateFloor();
	}
	
	public void SetFridge(ToiletType fridgeType)
	{
		var texture = (Texture2D) Resources.Load("Rooms/Toilet/Toilets/" + fridgeType.ToString());
		var newSprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f,0.5f));
		toilet_toilet.sprite = newSprite;
		currentFridgeType = fridgeType;
		
		ToiletInfo fridge = TRoomsBalanceManager.Instance.Toilets.First(f => f.toiletType == currentFridgeType);
		textPriceFridge.text = fridge.price.ToString();
		
		// Rechecks the arrows from idFridge, which Start and browsing set before this call.
		CheckButtonsSwitchFridges();
	}
	
	public void SetWall(TWallType wallType)
	{
		var texture = (Texture2D) Resources.Load("Rooms/Toilet/Walls/" + wallType.ToString());
		var newSprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f,0.5f));
		wall_toilet.sprite = newSprite;
		currentWallType = wallType;
		
		TWallInfo wall = TRoomsBalanceManager.Instance.Walls.First(w => w.wallType == currentWallType);
		textPriceWall.text = wall.price.ToString();
		
		// Rechecks the arrows from idWall, which Start and browsing set before this call.
		CheckButtonsSwitchWalls();
	}
	
	public void SetWindow(MachineType windowType)
	{
		var texture = (Texture2D) Resources.Load("Rooms/Toilet/Machines/" + windowType.ToString());
		var newSprite = Sprite.Create(texture, new Rect(0f, 0f, texture.width, texture.height), new Vector2(0.5f,0.5f));
		machine_toilet.sprite = newSprite;
		currentWindowType = windowType;
		
		MachineInfo window = TRoomsBalanceManager.Instance.Machines.First(w => w.machineType == currentWindowType);
		textPriceWindow.text = window.price.ToString();
		
		// Rechecks the arrows from idWindow, which Start and browsing set before this call.
		CheckButtonsSwitchWindows();
	}

	/// <summary>
	/// Writes the equipped type, the bought count and every bought item under indexed keys, the
	/// same keys Start reads back.
	/// </summary>
	public void Save()
	{
		// Stores the equipped floor, not the previewed one, so browsing without equipping is never
		// saved.
		PlayerPrefs.SetInt("ROOMS_WARDROBE_TFLOOR", (int)floorType);
		PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_TFLOORS_COUNT", boughtFloors.Count);
		
		PlayerPrefs.SetInt("ROOMS_WARDROBE_TOILET", (int)fridgeType);
		PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_TOILETS_COUNT", boughtFridges.Count);
		
		PlayerPrefs.SetInt("ROOMS_WARDROBE_TWALL", (int)wallType);
		PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_TWALLS_COUNT", boughtWalls.Count);
		
		PlayerPrefs.SetInt("ROOMS_WARDROBE_MACHINE", (int)windowType);
		PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_MACHINES_COUNT", boughtWindows.Count);

		// Keys run from 0 to Count - 1 in list order, matching the loop in Start.
		for (int i = 0; i < boughtFloors.Count; i++)
			PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_TFLOOR" + i, (int)boughtFloors[i]);
		
		for (int i = 0; i < boughtFridges.Count; i++)
			PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_TOILET" + i, (int)boughtFridges[i]);
		
		for (int i = 0; i < boughtWalls.Count; i++)
			PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_TWALL" + i, (int)boughtWalls[i]);

		for (int i = 0; i < boughtWindows.Count; i++)
			PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_MACHINE" + i, (int)boughtWindows[i]);
	}

	/// <summary>
	/// Sets the floor buttons from three facts: is the preview Default, is it bought, is it
	/// equipped. Bought and equipped: Buy is disabled and only Unequip shows. Bought, not equipped:
	/// Equip shows and Unequip hides. Not bought: Buy is enabled and Equip and Unequip hide.
	/// </summary>
	public void CheckBoughtedFloor()
	{
		// Starts from the default layout, so the branches below only need to change what differs
		// from it.
		CheckDefaultStateFloor();

		// For a bought item, Equip shows only if it differs from the equipped floor.
		if (boughtFloors.Contains(currentFloorType))
		{
			buyButtonFloor.interactable = false;
			equipButtonFloor.gameObject.SetActive(currentFloorType != floorType);
			equipButtonFloor.interactable = true;
			unEquipButtonFloor.gameObject.SetActive(true);
		}

		// Overrides the step above: Unequip is offered only for the floor that is equipped.
		if (boughtFloors.Contains(currentFloorType) && currentFloorType != floorType)
		{
			unEquipButtonFloor.gameObject.SetActive(false);
		}

		if (!boughtFloors.Contains(currentFloorType))
		{
			buyButtonFloor.interactable = true;
			equipButtonFloor.gameObject.SetActive(false);
			equipButtonFloor.interactable = true;
			unEquipButtonFloor.gameObject.SetActive(false);

			// Default is not expected in the bought list, so this is the usual path for it, and
			// Equip stays visible.
			if (currentFloorType == TFloorType.Default)
			{
				equipButtonFloor.gameObject.SetActive(true);
			}
		}

		// Default shows Equip but disabled, since Default can only be reached through unequip.
		if (currentFloorType == TFloorType.Default)
		{
			equipButtonFloor.gameObject.SetActive(true);
			equipButtonFloor.interactable = false;
		}

		// Equip on Default is enabled only while another floor is equipped, letting the player go
		// back to Default.
		if (currentFloorType == TFloorType.Default && floorType != TFloorType.Default)
		{
			equipButtonFloor.interactable = true;
		}
	}
	
	/// <summary>
	/// Same button rules as CheckBoughtedFloor, applied to the toilet buttons.
	/// </summary>
	public void CheckBoughtedFridges()
	{
		CheckDefaultStateFridge();

		if (boughtFridges.Contains(currentFridgeType))
		{
			buyButtonFridge.interactable = false;
			equipButtonFridge.gameObject.SetActive(currentFridgeType != fridgeType);
			equipButtonFridge.interactable = true;
			unEquipButtonFridge.gameObject.SetActive(true);
		}

		if (boughtFridges.Contains(currentFridgeType) && currentFridgeType != fridgeType)
		{
			unEquipButtonFridge.gameObject.SetActive(false);
		}

		if (!boughtFridges.Contains(currentFridgeType))
		{
			buyButtonFridge.interactable = true;
			equipButtonFridge.gameObject.SetActive(false);
			equipButtonFridge.interactable = true;
			unEquipButtonFridge.gameObject.SetActive(false);

			if (currentFridgeType == ToiletType.Default)
			{
				equipButtonFridge.gameObject.SetActive(true);
			}
		}

		if (currentFridgeType == ToiletType.Default)
		{
			equipButtonFridge.gameObject.SetActive(true);
			equipButtonFridge.interactable = false;
		}

		if (currentFridgeType == ToiletType.Default && fridgeType != ToiletType.Default)
		{
			equipButtonFridge.interactable = true;
		}
	}
	
	/// <summary>
	/// Same button rules as CheckBoughtedFloor, applied to the wall buttons.
	/// </summary>
	public void CheckBoughtedWalls()
	{
		CheckDefaultStateWall();

		if (boughtWalls.Contains(currentWallType))
		{
			buyButtonWall.interactable = false;
			equipButtonWall.gameObject.SetActive(currentWallType != wallType);
			equipButtonWall.interactable = true;
			unEquipButtonWall.gameObject.SetActive(true);
		}

		if (boughtWalls.Contains(currentWallType) && currentWallType != wallType)
		{
			unEquipButtonWall.gameObject.SetActive(false);
		}

		if (!boughtWalls.Contains(currentWallType))
		{
			buyButtonWall.interactable = true;
			equipButtonWall.gameObject.SetActive(false);
			equipButtonWall.interactable = true;
			unEquipButtonWall.gameObject.SetActive(false);

			if (currentWallType == TWallType.Default)
			{
				equipButtonWall.gameObject.SetActive(true);
			}
		}

		if (currentWallType == TWallType.Default)
		{
			equipButtonWall.gameObject.SetActive(true);
			equipButtonWall.interactable = false;
		}

		if (currentWallType == TWallType.Default && wallType != TWallType.Default)
		{
			equipButtonWall.interactable = true;
		}
	}
	
	/// <summary>
	/// Same button rules as CheckBoughtedFloor, applied to the machine buttons.
	/// </summary>
	public void CheckBoughtedWindows()
	{
		CheckDefaultStateWindow();

		if (boughtWindows.Contains(currentWindowType))
		{
			buyButtonWindow.interactable = false;
			equipButtonWindow.gameObject.SetActive(currentWindowType != windowType);
			equipButtonWindow.interactable = true;
			unEquipButtonWindow.gameObject.SetActive(true);
		}

		if (boughtWindows.Contains(currentWindowType) && currentWindowType != windowType)
		{
			unEquipButtonWindow.gameObject.SetActive(false);
		}

		if (!boughtWindows.Contains(currentWindowType))
		{
			buyButtonWindow.interactable = true;
			equipButtonWindow.gameObject.SetActive(false);
			equipButtonWindow.interactable = true;
			unEquipButtonWindow.gameObject.SetActive(false);

			if (currentWindowType == MachineType.Default)
			{
				equipButtonWindow.gameObject.SetActive(true);
			}
		}

		if (currentWindowType == MachineType.Default)
		{
			equipButtonWindow.gameObject.SetActive(true);
			equipButtonWindow.interactable = false;
		}

		if (currentWindowType == MachineType.Default && windowType != MachineType.Default)
		{
			equipButtonWindow.interactable = true;
		}
	}

	/// <summary>
	/// Makes the previewed floor the equipped one and swaps Equip for Unequip.
	/// </summary>
	public void EquipFloor()
	{
		floorType = currentFloorType;

		equipButtonFloor.gameObject.SetActive(false);
		unEquipButtonFloor.gameObject.SetActive(true);

		// The index is written to PlayerPrefs at once, while the type waits for Save, so the two
		// keys can differ until Save runs.
		PlayerPrefs.SetInt("ID_TFLOOR", idFloor);

		// For Default the Equip button is also made non-interactable, matching the Default rule in
		// CheckBoughtedFloor.
		if (floorType == TFloorType.Default)
		{
			unEquipButtonFloor.gameObject.SetActive(true);
			equipButtonFloor.gameObject.SetActive(false);
			equipButtonFloor.interactable = false;
		}
	}
	
	/// <summary>
	/// Same as EquipFloor, applied to the toilet and its ID_TOILET key.
	/// </summary>
	public void EquipFridge()
	{
		fridgeType = currentFridgeType;

		equipButtonFridge.gameObject.SetActive(false);
		unEquipButtonFridge.gameObject.SetActive(true);

		PlayerPrefs.SetInt("ID_TOILET", idFridge);

		if (fridgeType == ToiletType.Default)
		{
			unEquipButtonFridge.gameObject.SetActive(true);
			equipButtonFridge.gameObject.SetActive(false);
			equipButtonFridge.interactable = false;
		}
	}
	
	/// <summary>
	/// Same as EquipFloor, applied to the wall and its ID_TWALL key.
	/// </summary>
	public void EquipWall()
	{
		wallType = currentWallType;

		equipButtonWall.gameObject.SetActive(false);
		unEquipButtonWall.gameObject.SetActive(true);

		PlayerPrefs.SetInt("ID_TWALL", idWall);

		if (wallType == TWallType.Default)
		{
			unEquipButtonWall.gameObject.SetActive(true);
			equipButtonWall.gameObject.SetActive(false);
			equipButtonWall.interactable = false;
		}
	}
	
	/// <summary>
	/// Same as EquipFloor, applied to the machine and its ID_MACHINE key.
	/// </summary>
	public void EquipWindow()
	{
		windowType = currentWindowType;

		equipButtonWindow.gameObject.SetActive(false);
		unEquipButtonWindow.gameObject.SetActive(true);

		PlayerPrefs.SetInt("ID_MACHINE", idWindow);

		if (windowType == MachineType.Default)
		{
			unEquipButtonWindow.gameObject.SetActive(true);
			equipButtonWindow.gameObject.SetActive(false);
			equipButtonWindow.interactable = false;
		}
	}


	/// <summary>
	/// Returns the floor to Default, saves everything and reloads the scene, so Start rebuilds the
	/// whole screen from PlayerPrefs.
	/// </summary>
	public void UnEquipFloor()
	{
		// SetFloor updates currentFloorType, which the next line copies into the equipped field.
		SetFloor(TFloorType.Default);
		floorType = currentFloorType;
		// Resets the saved browse index to 0, where Start will begin next time.
		PlayerPrefs.SetInt("ID_TFLOOR", 0);
		// Saving before the reload is needed because Start reads all state back from PlayerPrefs.
		Save();

		panelFloors.SetActive(false);
		SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Toilet.ToString());
	}
	
	/// <summary>
	/// Same as UnEquipFloor, applied to the toilet.
	/// </summary>
	public void UnEquipFridge()
	{
		SetFridge(ToiletType.Default);
		fridgeType = currentFridgeType;
		PlayerPrefs.SetInt("ID_TOILET", 0);
		Save();

		panelFridges.SetActive(false);
		SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Toilet.ToString());
	}
	
	/// <summary>
	/// Same as UnEquipFloor, applied to the wall.
	/// </summary>
	public void UnEquipWall()
	{
		SetWall(TWallType.Default);
		wallType = currentWallType;
		PlayerPrefs.SetInt("ID_TWALL", 0);
		Save();

		panelWalls.SetActive(false);
		SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Toilet.ToString());
	}
	
	/// <summary>
	/// Same as UnEquipFloor, applied to the machine.
	/// </summary>
	public void UnEquipWindow()
	{
		SetWindow(MachineType.Default);
		windowType = currentWindowType;
		PlayerPrefs.SetInt("ID_MACHINE", 0);
		Save();

		panelWindow.SetActive(false);
		SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Toilet.ToString());
	}
	
	/// <summary>
	/// Default layout for the floor buttons: on Default, Buy and Unequip hide and Equip shows
	/// disabled; on any other floor, Buy shows and Equip and Unequip hide.
	/// </summary>
	private void CheckDefaultStateFloor()
	{
		if (currentFloorType == TFloorType.Default)
		{
			buyButtonFloor.gameObject.SetActive(false);
			unEquipButtonFloor.gameObject.SetActive(false);
			equipButtonFloor.gameObject.SetActive(true);
			equipButtonFloor.interactable = false;
		}
		else
		{
			buyButtonFloor.gameObject.SetActive(true);
			unEquipButtonFloor.gameObject.SetActive(false);
			equipButtonFloor.gameObject.SetActive(false);
			equipButtonFloor.interactable = true;
		}
	}
	
	/// <summary>
	/// Same default layout as CheckDefaultStateFloor, applied to the toilet buttons.
	/// </summary>
	private void CheckDefaultStateFridge()
	{
		if (currentFridgeType == ToiletType.Default)
		{
			buyButtonFridge.gameObject.SetActive(false);
			unEquipButtonFridge.gameObject.SetActive(false);
			equipButtonFridge.gameObject.SetActive(true);
			equipButtonFridge.interactable = false;
		}
		else
		{
			buyButtonFridge.gameObject.SetActive(true);
			unEquipButtonFridge.gameObject.SetActive(false);
			equipButtonFridge.gameObject.SetActive(false);
			equipButtonFridge.interactable = true;
		}
	}
	
	/// <summary>
	/// Same default layout as CheckDefaultStateFloor, applied to the wall buttons.
	/// </summary>
	private void CheckDefaultStateWall()
	{
		if (currentWallType == TWallType.Default)
		{
			buyButtonWall.gameObject.SetActive(false);
			unEquipButtonWall.gameObject.SetActive(false);
			equipButtonWall.gameObject.SetActive(true);
			equipButtonWall.interactable = false;
		}
		else
		{
			buyButtonWall.gameObject.SetActive(true);
			unEquipButtonWall.gameObject.SetActive(false);
			equipButtonWall.gameObject.SetActive(false);
			equipButtonWall.interactable = true;
		}
	}
	
	/// <summary>
	/// Same default layout as CheckDefaultStateFloor, applied to the machine buttons.
	/// </summary>
	private void CheckDefaultStateWindow()
	{
		if (currentWindowType == MachineType.Default)
		{
			buyButtonWindow.gameObject.SetActive(false);
			unEquipButtonWindow.gameObject.SetActive(false);
			equipButtonWindow.gameObject.SetActive(true);
			equipButtonWindow.interactable = false;
		}
		else
		{
			buyButtonWindow.gameObject.SetActive(true);
			unEquipButtonWindow.gameObject.SetActive(false);
			equipButtonWindow.gameObject.SetActive(false);
			equipButtonWindow.interactable = true;
		}
	}


	/// <summary>
	/// Buys the previewed floor if it is not Default, not already bought and affordable; otherwise
	/// nothing happens.
	/// </summary>
	public void BuyFloor()
	{
		if (currentFloorType != TFloorType.Default)
		{
			// Looks up the price again instead of parsing the label text.
			TFloorInfo floor = TRoomsBalanceManager.Instance.Floors.First(f => f.floorType == currentFloorType);

			// With 100 coins and a price of 100 the purchase goes ahead and leaves 0; at 99
			// nothing happens.
			if (CoinsManager.Instance.coins >= floor.price && !boughtFloors.Contains(currentFloorType))
			{
				CoinsManager.Instance.coins -= floor.price;
				boughtFloors.Add(currentFloorType);
				// A purchase equips straight away, so the new floor is also what Save will store.
				EquipFloor();
				SoundsManager.Instance.PlayPurchaseSound();
			}
		}
	}
	
	/// <summary>
	/// Same purchase rules as BuyFloor, applied to the toilet.
	/// </summary>
	public void BuyFridge()
	{
		if (currentFridgeType != ToiletType.Default)
		{
			ToiletInfo fridge = TRoomsBalanceManager.Instance.Toilets.First(f => f.toiletType == currentFridgeType);

			if (CoinsManager.Instance.coins >= fridge.price && !boughtFridges.Contains(currentFridgeType))
			{
				CoinsManager.Instance.coins -= fridge.price;
				boughtFridges.Add(currentFridgeType);
				EquipFridge();
				SoundsManager.Instance.PlayPurchaseSound();
			}
		}
	}
	
	/// <summary>
	/// Same purchase rules as BuyFloor, applied to the wall.
	/// </summary>
	public void BuyWall()
	{
		if (currentWallType != TWallType.Default)
		{
			TWallInfo wall = TRoomsBalanceManager.Instance.Walls.First(w => w.wallType == currentWallType);

			if (CoinsManager.Instance.coins >= wall.price && !boughtWalls.Contains(currentWallType))
			{
				CoinsManager.Instance.coins -= wall.price;
				boughtWalls.Add(currentWallType);
				EquipWall();
				SoundsManager.Instance.PlayPurchaseSound();
			}
		}
	}
	
	/// <summary>
	/// Same purchase rules as BuyFloor, applied to the machine.
	/// </summary>
	public void BuyWindow()
	{
		if (currentWindowType != MachineType.Default)
		{
			MachineInfo window = TRoomsBalanceManager.Instance.Machines.First(w => w.machineType == currentWindowType);

			if (CoinsManager.Instance.coins >= window.price && !boughtWindows.Contains(currentWindowType))
			{
				CoinsManager.Instance.coins -= window.price;
				boughtWindows.Add(currentWindowType);
				EquipWindow();
				SoundsManager.Instance.PlayPurchaseSound();
			}
		}
	}
}
