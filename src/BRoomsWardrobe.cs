/*
 * Drives a bedroom customisation screen with four separate item slots: floor, bed (the bed, pillow
 * and front layers, under the fridge names), wall and lamp (under the window names). You browse
 * each slot by index through all values of its enum. Each slot has two values: a current* field
 * for the item on screen and a plain field for the item that is equipped. Start reads equipped
 * types, browse indices and bought lists from PlayerPrefs, previews the equipped items, fills the
 * enum lists and then sets the button states. Next and Prev move the preview. Buy spends
 * CoinsManager coins and then equips the item. Save writes everything back, on destroy and before
 * each UnEquip reloads the scene.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System.Linq;
using UnityEngine.SceneManagement;

/// <summary>
/// The Inspector wires the Images, Sprites, Texts, Buttons and panels. All item state lives in the
/// private fields and lists below.
/// </summary>
public class BRoomsWardrobe : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to the most recently awakened instance and is unset before
    /// any Awake has run.
    /// </summary>
    public static BRoomsWardrobe Instance;

    #region Objects

    /// <summary>
    /// Scene images repainted by the Set methods. SetFridge updates bed, pillow and front together
    /// as three layers. SetWindow moves, swaps or hides switcher_bedroom.
    /// </summary>
    [Header("Room_Bedroom")]
    [SerializeField] public Image floor_bedroom;
    [SerializeField] public Image bed_bedroom;
    [SerializeField] public Image front_bedroom;
    [SerializeField] public Image pillow_bedroom;
    [SerializeField] public Image wall_bedroom;
    [SerializeField] public Image lamp_bedroom;
    [SerializeField] public Image switcher_bedroom;

    /// <summary>
    /// SetWindow picks these sprites: _1 for Default, _2 for Lamp_1, _5 for Lamp_4 and _11 for
    /// Lamp_10. The other lamp types that SetWindow handles hide the switcher instead.
    /// </summary>
    [SerializeField] public Sprite switcher_1_bedroom;
    [SerializeField] public Sprite switcher_2_bedroom;
    [SerializeField] public Sprite switcher_5_bedroom;
    [SerializeField] public Sprite switcher_11_bedroom;

    /// <summary>
    /// The price label shows the previewed floor's price. CheckBoughtedFloor and the Equip methods
    /// set which of buy, equip and unequip are shown. Prev and next step idFloor through floors.
    /// </summary>
    [Header("Floor")]
    [SerializeField] public Text textPriceFloor;
    [SerializeField] public Button buyButtonFloor;
    [SerializeField] public Button equipButtonFloor;
    [SerializeField] public Button unEquipButtonFloor;
    [SerializeField] public Button prevFloorButton;
    [SerializeField] public Button nextFloorButton;

    public GameObject panelFloors;

    /// <summary>
    /// currentFloorType is the floor on screen; floorType is the equipped one. Only floorType is
    /// saved. The button logic compares the two to choose between equip and unequip.
    /// </summary>
    private BFloorType currentFloorType;
    private BFloorType floorType;

    /// <summary>
    /// Index of the previewed floor in floors. It is read from ID_BFLOOR and written back by
    /// EquipFloor and UnEquipFloor, not by Save.
    /// </summary>
    private int idFloor;

    [Header("Bed")]
    [SerializeField] public Text textPriceFridge;
    [SerializeField] public Button buyButtonFridge;
    [SerializeField] public Button equipButtonFridge;
    [SerializeField] public Button unEquipButtonFridge;
    [SerializeField] public Button prevFridgeButton;
    [SerializeField] public Button nextFridgeButton;

    public GameObject panelFridges;

    /// <summary>
    /// Preview/equipped pairs for the bed layer. The pillow and front pairs below move with it,
    /// because NextFridge and PrevFridge pick all three with one shared index.
    /// </summary>
    private BedType currentFridgeType;
    private BedType fridgeType;

    private PillowType currentPillowType;
    private PillowType pillowType;

    private FrontType currentFrontType;
    private FrontType frontType;

    /// <summary>
    /// Index into fridges, pillows and fronts at once. It is read from ID_BED and written by
    /// EquipFridge and UnEquipFridge.
    /// </summary>
    private int idFridge;

    [Header("Wall")]
    [SerializeField] public Text textPriceWall;
    [SerializeField] public Button buyButtonWall;
    [SerializeField] public Button equipButtonWall;
    [SerializeField] public Button unEquipButtonWall;
    [SerializeField] public Button prevWallButton;
    [SerializeField] public Button nextWallButton;

    public GameObject panelWalls;

    /// <summary>
    /// Previewed and equipped wall. Only wallType is saved.
    /// </summary>
    private BWallType currentWallType;
    private BWallType wallType;

    /// <summary>
    /// Index of the previewed wall in walls. It is stored under ID_BWALL by EquipWall and
    /// UnEquipWall.
    /// </summary>
    private int idWall;

    [Header("Lamp")]
    [SerializeField] public Text textPriceWindow;
    [SerializeField] public Button buyButtonWindow;
    [SerializeField] public Button equipButtonWindow;
    [SerializeField] public Button unEquipButtonWindow;
    [SerializeField] public Button prevWindowButton;
    [SerializeField] public Button nextWindowButton;

    public GameObject panelWindow;

    /// <summary>
    /// Previewed and equipped lamp. SetWindow also repositions the lamp and switcher images from
    /// currentWindowType's value.
    /// </summary>
    private LampType currentWindowType;
    private LampType windowType;

    /// <summary>
    /// Index of the previewed lamp in windows. It is stored under ID_LAMP by EquipWindow and
    /// UnEquipWindow.
    /// </summary>
    private int idWindow;

    #endregion

    /// <summary>
    /// Purchased types, each at most once, because BuyFloor checks Contains before adding. BuyFloor
    /// never adds Default, so Default is handled by the Default branches of the check methods.
    /// </summary>
    private List<BFloorType> boughtFloors = new List<BFloorType>();
    /// <summary>
    /// Every value of the enum, in the order Enum.GetValues returns (ascending underlying value).
    /// Positions 0 to Count-1 are the browse range for idFloor.
    /// </summary>
    private List<BFloorType> floors = new List<BFloorType>();

    private List<BedType> boughtFridges = new List<BedType>();
    private List<BedType> fridges = new List<BedType>();

    /// <summary>
    /// Filled like fridges and indexed with idFridge. PillowType and FrontType need at least as
    /// many values as BedType, or NextFridge and PrevFridge index past the end and throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    private List<PillowType> pillows = new List<PillowType>();
    private List<FrontType> fronts = new List<FrontType>();

    private List<BWallType> boughtWalls = new List<BWallType>();
    private List<BWallType> walls = new List<BWallType>();

    private List<LampType> boughtWindows = new List<LampType>();
    private List<LampType> windows = new List<LampType>();

    void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key. On a first run each slot therefore
        // equips the type whose value is 0, starts at index 0 and has an empty bought list.
        floorType = (BFloorType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BFLOOR");
        idFloor = PlayerPrefs.GetInt("ID_BFLOOR");

        fridgeType = (BedType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BED");
        pillowType = (PillowType)PlayerPrefs.GetInt("ROOMS_WARDROBE_PILLOW");
        frontType = (FrontType)PlayerPrefs.GetInt("ROOMS_WARDROBE_FRONT");
        idFridge = PlayerPrefs.GetInt("ID_BED");

        wallType = (BWallType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BWALL");
        idWall = PlayerPrefs.GetInt("ID_BWALL");

        windowType = (LampType)PlayerPrefs.GetInt("ROOMS_WARDROBE_LAMP");
        idWindow = PlayerPrefs.GetInt("ID_LAMP");

        #region SetPrefsGlobals

        // Shows the equipped items, so each current* starts equal to its equipped field. This runs
        // before the enum lists are filled. The CheckButtonsSwitch calls inside SetFridge, SetWall
        // and SetWindow therefore see empty lists and can only disable prev when the index is 0.
        SetFloor(floorType);
        SetFridge(fridgeType, pillowType, frontType);
        SetWall(wallType);
        SetWindow(windowType);

        #endregion

        #region CheckBought

        // A bought list is stored as a count plus one key per position. For example, count 2 reads
        // ROOMS_WARDROBE_BOUGHT_BFLOOR0 and ROOMS_WARDROBE_BOUGHT_BFLOOR1; keys beyond the count
        // are never read.
        int bufferCountOfBoughtFloors = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_BFLOORS_COUNT");
        int bufferCountOfBoughtFridges = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_BEDS_COUNT");
        int bufferCountOfBoughtWalls = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_BWALLS_COUNT");
        int bufferCountOfBoughtWindows = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_LAMPS_COUNT");

        for (int i = 0; i < bufferCountOfBoughtFloors; i++)
        {
            BFloorType newType = (BFloorType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_BFLOOR" + i);
            boughtFloors.Add(newType);
        }

        for (int i = 0; i < bufferCountOfBoughtFridges; i++)
        {
            BedType newType = (BedType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_BED" + i);
            boughtFridges.Add(newType);
        }

        for (int i = 0; i < bufferCountOfBoughtWalls; i++)
        {
            BWallType newType = (BWallType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_BWALL" + i);
            boughtWalls.Add(newType);
        }

        for (int i = 0; i < bufferCountOfBoughtWindows; i++)
        {
            LampType newType = (LampType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_LAMP" + i);
            boughtWindows.Add(newType);
        }

        #endregion

        // Browse lists are built only here, after the Set calls, so the checks below are the first
        // to see the full lists.
        floors.AddRange(System.Enum.GetValues(typeof(BFloorType)).Cast<BFloorType>());
        fridges.AddRange(System.Enum.GetValues(typeof(BedType)).Cast<BedType>());
        walls.AddRange(System.Enum.GetValues(typeof(BWallType)).Cast<BWallType>());
        windows.AddRange(System.Enum.GetValues(typeof(LampType)).Cast<LampType>());

        pillows.AddRange(System.Enum.GetValues(typeof(PillowType)).Cast<PillowType>());
        fronts.AddRange(System.Enum.GetValues(typeof(FrontType)).Cast<FrontType>());

        // Each pair must follow the list fill. CheckBoughted* sets buy, equip and unequip for the
        // previewed item; CheckButtonsSwitch* disables prev and next at the ends of the list.
        CheckBoughtedFloor();
        CheckButtonsSwitchFloors();

        CheckBoughtedFridges();
        CheckButtonsSwitchFridges();

        CheckBoughtedWalls();
        CheckButtonsSwitchWalls();

        CheckBoughtedWindows();
        CheckButtonsSwitchWindows();
    }

    private void OnDestroy()
    {
        // Persists equipped types and bought lists when this object is destroyed. A purchase made
        // without a later UnEquip is saved here.
        Save();
    }

    #region CheckSwitchButtons
    
    /// <summary>
    /// Only ever disables. With 5 floors, idFloor 0 turns prev off and idFloor 4 turns next off.
    /// NextFloor and PrevFloor turn the buttons back on.
    /// </summary>
    private void CheckButtonsSwitchFloors()
    {
        if(idFloor == 0)
        {
            prevFloorButton.interactable = false;
        }

        if(idFloor == floors.Count - 1)
        {
            nextFloorButton.interactable = false;
        }
    }
    
    /// <summary>
    /// Same end rule for idFridge. SetFridge also calls it, so any bed preview refreshes these two
    /// buttons.
    /// </summary>
    private void CheckButtonsSwitchFridges()
    {
        if(idFridge == 0)
        {
            prevFridgeButton.interactable = false;
        }

        if(idFridge == fridges.Count - 1)
        {
            nextFridgeButton.interactable = false;
        }
    }

    /// <summary>
    /// Same end rule for idWall; SetWall also calls it.
    /// </summary>
    private void CheckButtonsSwitchWalls()
    {
        if (idWall == 0)
        {
            prevWallButton.interactable = false;
        }

        if (idWall == walls.Count - 1)
        {
            nextWallButton.interactable = false;
        }
    }

    /// <summary>
    /// Same end rule for idWindow; SetWindow also calls it.
    /// </summary>
    private void CheckButtonsSwitchWindows()
    {
        if (idWindow == 0)
        {
            prevWindowButton.interactable = false;
        }

        if (idWindow == windows.Count - 1)
        {
            nextWindowButton.interactable = false;
        }
    }

    #endregion

    #region NextFloorFridgeWall

    public void NextFloor()
    {
        // Disables next one step early, before the increment. With 5 floors, id 3 becomes 4 (the
        // last index) and next turns off. At the last index the guard below skips the increment
        // and the same floor is shown again.
        if(idFloor == floors.Count - 2)
        {
            nextFloorButton.interactable = false;
        }

        if(idFloor < floors.Count - 1)
        {
            idFloor += 1;
            prevFloorButton.interactable = true;
        }

        // Re-previews the floor and its price. CheckBoughtedFloor then rebuilds buy, equip and
        // unequip for the new preview.
        SetFloor(floors[idFloor]);
        CheckBoughtedFloor();
    }

    /// <summary>
    /// Same stepping as NextFloor, over the bed list.
    /// </summary>
    public void NextFridge()
    {
        if(idFridge == fridges.Count - 2)
        {
            nextFridgeButton.interactable = false;
        }

        if(idFridge < fridges.Count - 1)
        {
            idFridge += 1;
            prevFridgeButton.interactable = true;
        }

        // One index picks blanket, pillow and front together, so bed position n always shows with
        // pillow n and front n.
        SetFridge(fridges[idFridge], pillows[idFridge], fronts[idFridge]);
        CheckBoughtedFridges();
    }

    /// <summary>
    /// Same stepping as NextFloor, over walls.
    /// </summary>
    public void NextWall()
    {
        if (idWall == walls.Count - 2)
        {
            nextWallButton.interactable = false;
        }

        if (idWall < walls.Count - 1)
        {
            idWall += 1;
            prevWallButton.interactable = true;
        }

        SetWall(walls[idWall]);
        CheckBoughtedWalls();
    }

    /// <summary>
    /// Same stepping as NextFloor, over lamps. SetWindow also repositions the lamp for the new
    /// type.
    /// </summary>
    public void NextWindow()
    {
        if (idWindow == windows.Count - 2)
        {
            nextWindowButton.interactable = false;
        }

        if (idWindow < windows.Count - 1)
        {
            idWindow += 1;
            prevWindowButton.interactable = true;
        }

        SetWindow(windows[idWindow]);
        CheckBoughtedWindows();
    }

    #endregion

    #region PrevFloorFridgeWall

    /// <summary>
    /// At index 0 nothing moves; the same floor is previewed again and its buttons refreshed.
    /// </summary>
    public void PrevFloor()
    {
        if(idFloor > 0)
        {
            idFloor -= 1;
            nextFloorButton.interactable = true;
        }

        SetFloor(floors[idFloor]);
        CheckBoughtedFloor();

        // Prev turns off when the previewed type's underlying value is 0. The test is on the type,
        // not on idFloor.
        if (currentFloorType == 0)
        {
            prevFloorButton.interactable = false;
        }
    }

    /// <summary>
    /// Mirrors PrevFloor for the bed. Prev turns off when the previewed bed type's value is 0.
    /// </summary>
    public void PrevFridge()
    {
        if (idFridge > 0)
        {
            idFridge -= 1;
            nextFridgeButton.interactable = true;
        }

        SetFridge(fridges[idFridge], pillows[idFridge], fronts[idFridge]);
        CheckBoughtedFridges();

        if (currentFridgeType == 0)
        {
            prevFridgeButton.interactable = false;
        }
    }

    /// <summary>
    /// Mirrors PrevFloor for walls.
    /// </summary>
    public void PrevWall()
    {
        if (idWall > 0)
        {
            idWall -= 1;
            nextWallButton.interactable = true;
        }

        SetWall(walls[idWall]);
        CheckBoughtedWalls();

        if (currentWallType == 0)
        {
            prevWallButton.interactable = false;
        }
    }

    /// <summary>
    /// Mirrors PrevFloor for lamps.
    /// </summary>
    public void PrevWindow()
    {
        if (idWindow > 0)
        {
            idWindow -= 1;
            nextWindowButton.interactable = true;
        }

        SetWindow(windows[idWindow]);
        CheckBoughtedWindows();

        if (currentWindowType == 0)
        {
            prevWindowButton.interactable = false;
        }
    }

    #endregion

    #region SetFloorFridgeWall

    /// <summary>
    /// Loads Rooms/Bedroom/Floors/&lt;enum name&gt; from Resources and wraps the whole texture in a
    /// centre-pivot sprite. Resources.Load returns null for a missing asset, and the width read
    /// then throws. Only the preview changes; floorType is untouched.
    /// </summary>
    public void SetFloor(BFloorType floorType)
    {
        Texture2D bFloorTexture = (Texture2D)Resources.Load("Rooms/Bedroom/Floors/" + floorType.ToString());
        var bFloorSprite = Sprite.Create(bFloorTexture, new Rect(0, 0, bFloorTexture.width, bFloorTexture.height), new Vector2(0.5f, 0.5f));
        floor_bedroom.sprite = bFloorSprite;

        currentFloorType = floorType;
        // First throws InvalidOperationException when the balance data has no entry for this floor
        // type.
        BFloorInfo bFloorInfo = BRoomsBalanceManager.Instance.Floors.First(f => f.floorType == currentFloorType);
        textPriceFloor.text = bFloorInfo.price.ToString();

        // Resets the floor buttons to the plain Default or non-Default layout. Callers that need
        // bought and equipped state follow with CheckBoughtedFloor.
        CheckDefaultStateFloor();
    }

    /// <summary>
    /// Loads three textures, each named after its own enum value, from the Blankets, Pillows and
    /// Front folders. The price is looked up by bed type alone.
    /// </summary>
    public void SetFridge(BedType fridgeType, PillowType pillowType, FrontType frontType)
    {
        Texture2D bedTexture = (Texture2D)Resources.Load("Rooms/Bedroom/Beds/Blankets/" + fridgeType.ToString());
        Texture2D pillowTexture = (Texture2D)Resources.Load("Rooms/Bedroom/Beds/Pillows/" + pillowType.ToString());
        Texture2D frontTexture = (Texture2D)Resources.Load("Rooms/Bedroom/Beds/Front/" + frontType.ToString());

        var bedSprite = Sprite.Create(bedTexture, new Rect(0, 0, bedTexture.width, bedTexture.height), new Vector2(0.5f, 0.5f));
        var pillowSprite = Sprite.Create(pillowTexture, new Rect(0, 0, pillowTexture.width, pillowTexture.height), new Vector2(0.5f, 0.5f));
        var frontSprite = Sprite.Create(frontTexture, new Rect(0, 0, frontTexture.width, frontTexture.height), new Vector2(0.5f, 0.5f));

        bed_bedroom.sprite = bedSprite;
        pillow_bedroom.sprite = pillowSprite;
        front_bedroom.sprite = frontSprite;

        currentFridgeType = fridgeType;
        currentPillowType = pillowType;
        currentFrontType = frontType;

        BedInfo bedInfo = BRoomsBalanceManager.Instance.Beds.First(f => f.bedType == currentFridgeType);
        textPriceFridge.text = bedInfo.price.ToString();


        // Refreshes only the prev and next end state. Unlike SetFloor, it leaves buy, equip and
        // unequip as they were.
        CheckButtonsSwitchFridges();
    }

    /// <summary>
    /// Same loading and price lookup as SetFloor, from the Walls folder. It then refreshes the wall
    /// end buttons instead of the default button layout.
    /// </summary>
    public void SetWall(BWallType wallType)
    {
        Texture2D bWallTexture = (Texture2D)Resources.Load("Rooms/Bedroom/Walls/" + wallType.ToString());
        var bWallSprite = Sprite.Create(bWallTexture, new Rect(0, 0, bWallTexture.width, bWallTexture.height), new Vector2(0.5f, 0.5f));
        wall_bedroom.sprite = bWallSprite;

        currentWallType = wallType;
        BWallInfo bWallInfo = BRoomsBalanceManager.Instance.Walls.First(w => w.wallType == currentWallType);
        textPriceWall.text = bWallInfo.price.ToString();

        CheckButtonsSwitchWalls();
    }

    /// <summary>
    /// Besides the sprite, each lamp type gets a fixed lamp position and scale. It also gets either
    /// a switcher sprite with its own position and scale, or a hidden switcher.
    /// </summary>
    public void SetWindow(LampType windowType)
    {
        Texture2D bWindowTexture = (Texture2D)Resources.Load("Rooms/Bedroom/Lamps/" + windowType.ToString());
        var bWindowSprite = Sprite.Create(bWindowTexture, new Rect(0, 0, bWindowTexture.width, bWindowTexture.height), new Vector2(0.5f, 0.5f));
        lamp_bedroom.sprite = bWindowSprite;

        currentWindowType = windowType;

        // These are independent ifs on the type. A type matched by none of them keeps the
        // position, scale and switcher state left by the previous lamp.
        if (windowType == LampType.Default)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition =  new Vector2(-460, -142);
            lamp_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);
            switcher_bedroom.sprite = switcher_1_bedroom;
            switcher_bedroom.enabled = true;
            this.switcher_bedroom.rectTransform.localPosition = new Vector2(-413.4f, 7.4f);
            switcher_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        }

        if (windowType == LampType.Lamp_1)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-460, -142);
            lamp_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);

            switcher_bedroom.sprite = switcher_2_bedroom;
            switcher_bedroom.enabled = true;
            this.switcher_bedroom.rectTransform.localPosition = new Vector2(-413.4f, 19.5f);
            switcher_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);
        }

        if (windowType == LampType.Lamp_2)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-373, -129);
            lamp_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);

            switcher_bedroom.enabled = false;
        }

        if (windowType == LampType.Lamp_3)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-373, -80);
            lamp_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);

            switcher_bedroom.enabled = false;
        }

        if (windowType == LampType.Lamp_4)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-385, -65);
            lamp_bedroom.transform.localScale = new Vector3(0.85f, 0.85f, 1);

            switcher_bedroom.sprite = switcher_5_bedroom;
            switcher_bedroom.enabled = true;
            this.switcher_bedroom.rectTransform.localPosition = new Vector2(-359.1f, -46.1f);
            switcher_bedroom.transform.localScale = new Vector3(0.85f, 0.85f, 1);
        }

        if (windowType == LampType.Lamp_5)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-363, -100);
            lamp_bedroom.transform.localScale = new Vector3(0.8f, 0.8f, 1);

            switcher_bedroom.enabled = false;
        }

        if (windowType == LampType.Lamp_6)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-322, -146);
            lamp_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);

            switcher_bedroom.enabled = false;
        }

        if (windowType == LampType.Lamp_7)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-390, -124);
            lamp_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);

            switcher_bedroom.enabled = false;
        }

        if (windowType == LampType.Lamp_8)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-398, -135);
            lamp_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);

            switcher_bedroom.enabled = false;
        }

        if (windowType == LampType.Lamp_9)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-382, 474);
            lamp_bedroom.transform.localScale = new Vector3(1, 1, 1);

            switcher_bedroom.enabled = false;
        }

        if (windowType == LampType.Lamp_10)
        {
            lamp_bedroom.GetComponent<RectTransform>().localPosition = new Vector2(-392, -57);
            lamp_bedroom.transform.localScale = new Vector3(0.9f, 0.9f, 1);

            switcher_bedroom.sprite = switcher_11_bedroom;
            switcher_bedroom.enabled = true;
            this.switcher_bedroom.rectTransform.localPosition = new Vector2(-347, -90.6f);
            switcher_bedroom.transform.localScale = new Vector3(0.85f, 0.85f, 1);
        }


        // The price comes from the first Lamps entry of this type; First throws if there is none.
        LampInfo windowInfo = BRoomsBalanceManager.Instance.Lamps.First(w => w.lampType == currentWindowType);
        textPriceWindow.text = windowInfo.price.ToString();

        CheckButtonsSwitchWindows();
    }

    #endregion

    #region Save

    /// <summary>
    /// Writes the equipped types, not the previews, plus the bought lists. Browse indices are
    /// written separately by Equip and UnEquip. A lamp previewed but never equipped therefore does
    /// not come back on the next load.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("ROOMS_WARDROBE_BFLOOR", (int)this.floorType);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_BFLOORS_COUNT", this.boughtFloors.Count);

        PlayerPrefs.SetInt("ROOMS_WARDROBE_BED", (int)this.fridgeType);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_BEDS_COUNT", this.boughtFridges.Count);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_PILLOW", (int)this.pillowType);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_FRONT", (int)this.frontType);

        PlayerPrefs.SetInt("ROOMS_WARDROBE_BWALL", (int)this.wallType);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_BWALLS_COUNT", this.boughtWalls.Count);

        PlayerPrefs.SetInt("ROOMS_WARDROBE_LAMP", (int)this.windowType);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_LAMPS_COUNT", this.boughtWindows.Count);

        // Entries are rewritten from index 0. The lists only grow, through the Buy methods, so
        // older keys are overwritten and the stored count limits what Start reads back.
        for (int i = 0; i < boughtFloors.Count; i++)
        {
            PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_BFLOOR" + i, (int)boughtFloors[i]);
        }

        for (int i = 0; i < boughtFridges.Count; i++)
        {
            PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_BED" + i, (int)boughtFridges[i]);
        }

        for (int i = 0; i < boughtWalls.Count; i++)
        {
            PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_BWALL" + i, (int)boughtWalls[i]);
        }

        for (int i = 0; i < boughtWindows.Count; i++)
        {
            PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_LAMP" + i, (int)boughtWindows[i]);
        }
    }

    #endregion

    #region CheckBools/Floor

    #region CheckBoughtedFloor

    /// <summary>
    /// Starts from CheckDefaultStateFloor and applies overrides in order, so later blocks win. A
    /// bought, equipped floor shows buy greyed plus unequip. A bought floor that is not equipped
    /// shows buy greyed plus equip. An unbought floor shows an active buy with equip and unequip
    /// hidden. Default shows equip, greyed unless another floor is equipped.
    /// </summary>
    public void CheckBoughtedFloor()
    {
        CheckDefaultStateFloor();

        if (boughtFloors.Contains(currentFloorType))
        {
            buyButtonFloor.interactable = false;
            // Equip appears only when the previewed floor differs from the equipped one.
            equipButtonFloor.gameObject.SetActive(currentFloorType != floorType);
            equipButtonFloor.interactable = true;
            unEquipButtonFloor.gameObject.SetActive(true);
        }

        // Hides the unequip button shown just above when the bought floor is not the equipped one.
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

            // An unbought Default lands here, since BuyFloor never adds it, and keeps a visible
            // equip button.
            if (currentFloorType == BFloorType.Default)
            {
                equipButtonFloor.gameObject.SetActive(true);
            }
        }

        if (currentFloorType == BFloorType.Default)
        {
            equipButtonFloor.gameObject.SetActive(true);
            equipButtonFloor.interactable = false;
        }

        // Equip re-enables only when another floor is equipped. With Default already equipped it
        // stays greyed.
        if (currentFloorType == BFloorType.Default && floorType != BFloorType.Default)
        {
            equipButtonFloor.interactable = true;
        }
    }
    
    #endregion

    #region CheckBoughtedFridge

    /// <summary>
    /// Same layering as CheckBoughtedFloor, keyed on the bed type only. Pillow and front do not
    /// affect the buttons.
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

            if (currentFridgeType == BedType.Default)
            {
                equipButtonFridge.gameObject.SetActive(true);
            }
        }

        if (currentFridgeType == BedType.Default)
        {
            equipButtonFridge.gameObject.SetActive(true);
            equipButtonFridge.interactable = false;
        }

        if (currentFridgeType == BedType.Default && fridgeType != BedType.Default)
        {
            equipButtonFridge.interactable = true;
        }
    }
    
    #endregion

    #region CheckBoughtedWall

    /// <summary>
    /// Same layering as CheckBoughtedFloor for walls.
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

            if (currentWallType == BWallType.Default)
            {
                equipButtonWall.gameObject.SetActive(true);
            }
        }

        if (currentWallType == BWallType.Default)
        {
            equipButtonWall.gameObject.SetActive(true);
            equipButtonWall.interactable = false;
        }

        if (currentWallType == BWallType.Default && wallType != BWallType.Default)
        {
            equipButtonWall.interactable = true;
        }
    }
    
    #endregion

    #region CheckBoughtedWindow

    /// <summary>
    /// Same layering as CheckBoughtedFloor for lamps.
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

            if (currentWindowType == LampType.Default)
            {
                equipButtonWindow.gameObject.SetActive(true);
            }
        }

        if (currentWindowType == LampType.Default)
        {
            equipButtonWindow.gameObject.SetActive(true);
            equipButtonWindow.interactable = false;
        }

        if (currentWindowType == LampType.Default && windowType != LampType.Default)
        {
            equipButtonWindow.interactable = true;
        }
    }
    
    #endregion

    #endregion

    #region EquipFloor/Fridge/Wall

    /// <summary>
    /// Copies the preview into the equipped field and stores idFloor under ID_BFLOOR at once. The
    /// type itself reaches PlayerPrefs at the next Save. BuyFloor also calls this after a purchase.
    /// </summary>
    public void EquipFloor()
    {
        floorType = currentFloorType;

        equipButtonFloor.gameObject.SetActive(false);
        unEquipButtonFloor.gameObject.SetActive(true);

        PlayerPrefs.SetInt("ID_BFLOOR", idFloor);

        // For Default, the equip button is also greyed, matching the state CheckBoughtedFloor
        // gives an equipped Default.
        if (floorType == BFloorType.Default)
        {
            unEquipButtonFloor.gameObject.SetActive(true);
            equipButtonFloor.gameObject.SetActive(false);
            equipButtonFloor.interactable = false;
        }
    }

    /// <summary>
    /// Pillow and front are equipped with the bed, each from its own preview field.
    /// </summary>
    public void EquipFridge()
    {
        fridgeType = currentFridgeType;
        pillowType = currentPillowType;
        frontType = currentFrontType;

        equipButtonFridge.gameObject.SetActive(false);
        unEquipButtonFridge.gameObject.SetActive(true);

        PlayerPrefs.SetInt("ID_BED", idFridge);

        if (fridgeType == BedType.Default)
        {
            unEquipButtonFridge.gameObject.SetActive(true);
            equipButtonFridge.gameObject.SetActive(false);
            equipButtonFridge.interactable = false;
        }
    }

    /// <summary>
    /// Same as EquipFloor for walls, storing idWall under ID_BWALL.
    /// </summary>
    public void EquipWall()
    {
        wallType = currentWallType;

        equipButtonWall.gameObject.SetActive(false);
        unEquipButtonWall.gameObject.SetActive(true);

        PlayerPrefs.SetInt("ID_BWALL", idWall);

        if (wallType == BWallType.Default)
        {
            unEquipButtonWall.gameObject.SetActive(true);
            equipButtonWall.gameObject.SetActive(false);
            equipButtonWall.interactable = false;
        }
    }

    /// <summary>
    /// Same as EquipFloor for lamps, storing idWindow under ID_LAMP.
    /// </summary>
    public void EquipWindow()
    {
        windowType = currentWindowType;

        equipButtonWindow.gameObject.SetActive(false);
        unEquipButtonWindow.gameObject.SetActive(true);

        PlayerPrefs.SetInt("ID_LAMP", idWindow);

        if (windowType == LampType.Default)
        {
            unEquipButtonWindow.gameObject.SetActive(true);
            equipButtonWindow.gameObject.SetActive(false);
            equipButtonWindow.interactable = false;
        }
    }

    #endregion

    #region UnEquipFloor/Fridge/Wall

    /// <summary>
    /// Previews Default and copies it into the equipped field, stores index 0, saves, hides the
    /// panel and reloads the bedroom wardrobe scene so Start rebuilds every slot from PlayerPrefs.
    /// Save must come before the load, because the reloaded scene reads state only from
    /// PlayerPrefs.
    /// </summary>
    public void UnEquipFloor()
    {
        SetFloor(BFloorType.Default);
        floorType = currentFloorType;

        PlayerPrefs.SetInt("ID_BFLOOR", 0); 

        Save();

        panelFloors.SetActive(false);
        SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Bedroom.ToString());
    }

    public void UnEquipFridge()
    {
        // Previews the Default bed, pillow and front. Only the bed type is then copied into its
        // equipped field.
        SetFridge(BedType.Default, PillowType.Default, FrontType.Default);
        fridgeType = currentFridgeType;

        PlayerPrefs.SetInt("ID_BED", 0);

        Save();

        panelFridges.SetActive(false);
        SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Bedroom.ToString());
    }

    /// <summary>
    /// Same sequence as UnEquipFloor for walls.
    /// </summary>
    public void UnEquipWall()
    {
        SetWall(BWallType.Default);
        wallType = currentWallType;

        PlayerPrefs.SetInt("ID_BWALL", 0);

        Save();

        panelWalls.SetActive(false);
        SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Bedroom.ToString());
    }

    /// <summary>
    /// Same sequence as UnEquipFloor for lamps. SetWindow(Default) also restores the Default lamp
    /// and switcher placement.
    /// </summary>
    public void UnEquipWindow()
    {
        SetWindow(LampType.Default);
        windowType = currentWindowType;

        PlayerPrefs.SetInt("ID_LAMP", 0);
        
        Save();
        
        panelWindow.SetActive(false);
        SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Bedroom.ToString());
    }

    #endregion

    #region CheckDefaultState

    /// <summary>
    /// Baseline for the floor buttons: Default shows only a greyed equip button, and any other type
    /// shows only buy. It ignores bought and equipped state, which CheckBoughtedFloor adds
    /// afterwards.
    /// </summary>
    private void CheckDefaultStateFloor()
    {
        if (currentFloorType == BFloorType.Default)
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
    /// Same baseline for the bed buttons, keyed on the bed type.
    /// </summary>
    private void CheckDefaultStateFridge()
    {
        if (currentFridgeType == BedType.Default)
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
    /// Same baseline for the wall buttons.
    /// </summary>
    private void CheckDefaultStateWall()
    {
        if (currentWallType == BWallType.Default)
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
    /// Same baseline for the lamp buttons.
    /// </summary>
    private void CheckDefaultStateWindow()
    {
        if (currentWindowType == LampType.Default)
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

    #endregion

    #region BuyFloor/Fridge/Wall

    /// <summary>
    /// Does nothing for Default, when coins fall short, or when the floor is already bought, so
    /// pressing buy again cannot charge twice. For example, 300 coins and a price of 250 leave 50;
    /// the floor joins boughtFloors and is equipped at once.
    /// </summary>
    public void BuyFloor()
    {
        if (currentFloorType != BFloorType.Default)
        {
            BFloorInfo bFloorInfo = BRoomsBalanceManager.Instance.Floors.First(f => f.floorType == currentFloorType);

            // Reads the price from the balance data, not from the label text. The purchase is
            // written to PlayerPrefs at the next Save.
            if (CoinsManager.Instance.coins >= bFloorInfo.price && !boughtFloors.Contains(currentFloorType))
            {
                CoinsManager.Instance.coins -= bFloorInfo.price;
                boughtFloors.Add(currentFloorType);

                EquipFloor();
                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }

    /// <summary>
    /// Same rules as BuyFloor, priced by bed type. EquipFridge then equips the previewed pillow and
    /// front too.
    /// </summary>
    public void BuyFridge()
    {
        if (currentFridgeType != BedType.Default)
        {
            BedInfo bedInfo = BRoomsBalanceManager.Instance.Beds.First(f => f.bedType == currentFridgeType);

            if (CoinsManager.Instance.coins >= bedInfo.price && !boughtFridges.Contains(currentFridgeType))
            {
                CoinsManager.Instance.coins -= bedInfo.price;
                boughtFridges.Add(currentFridgeType);

                EquipFridge();
                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }

    /// <summary>
    /// Same rules as BuyFloor for walls.
    /// </summary>
    public void BuyWall()
    {
        if (currentWallType != BWallType.Default)
        {
            BWallInfo bWallInfo = BRoomsBalanceManager.Instance.Walls.First(w => w.wallType == currentWallType);

            if (CoinsManager.Instance.coins >= bWallInfo.price && !boughtWalls.Contains(currentWallType))
            {
                CoinsManager.Instance.coins -= bWallInfo.price;
                boughtWalls.Add(currentWallType);

                EquipWall();
                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }

    /// <summary>
    /// Same rules as BuyFloor for lamps, priced from the Lamps balance list.
    /// </summary>
    public void BuyWindow()
    {
        if (currentWindowType != LampType.Default)
        {
            LampInfo lampInfo = BRoomsBalanceManager.Instance.Lamps.First(w => w.lampType == currentWindowType);

            if (CoinsManager.Instance.coins >= lampInfo.price && !boughtWindows.Contains(currentWindowType))
            {
                CoinsManager.Instance.coins -= lampInfo.price;
                boughtWindows.Add(currentWindowType);

                EquipWindow();
                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }

    #endregion
}
