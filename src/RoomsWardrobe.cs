/*
 * Runs a kitchen decoration shop for four categories (floor, fridge, wall and window), each
 * handled by a parallel set of fields and methods. For each category the player steps through
 * every enum value with next and previous buttons, which previews that item's sprite and price.
 * Buying spends CoinsManager coins and equips the item at once, equipping commits the previewed
 * item, and unequipping reverts to Default and reloads the kitchen wardrobe scene. Each category
 * keeps the previewed item apart from the equipped one, and the button logic compares the two
 * against the owned list. Start restores everything from PlayerPrefs, and Save writes it back.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class RoomsWardrobe : MonoBehaviour
{

    /// <summary>
    /// Assigned in Awake; if a second instance wakes, its Awake overwrites this reference.
    /// </summary>
    public static RoomsWardrobe Instance;

    // Panel Kitchen
    #region
    [Header("Room_Kitchen")]
    [SerializeField] public Image floor_kitchen;
    [SerializeField] public Image fridge_kitchen;
    [SerializeField] public Image wall_kitchen;
    [SerializeField] public Image window_kitchen;

    #endregion

    [Header("Floor")]
    [SerializeField] public Text textPriceFloor;
    [SerializeField] public Button buyButtonFloor;
    [SerializeField] public Button equipButtonFloor;
    [SerializeField] public Button unEquipButtonFloor;
    [SerializeField] public Button prevFloorButton;
    [SerializeField] public Button nextFloorButton;
    public GameObject panelFloors;
    /// <summary>
    /// Item currently previewed on the kitchen image. It is changed only by SetFloor and is
    /// compared with floorType and boughtFloors to decide which buttons show.
    /// </summary>
    FloorType currentFloorType;
    /// <summary>
    /// Item actually equipped, and the value Save persists. It changes only in EquipFloor and
    /// UnEquipFloor, so browsing never alters it.
    /// </summary>
    FloorType floorType;
    /// <summary>
    /// Index into floors of the previewed item. Next and Prev keep it within 0..floors.Count-1, and
    /// its value at equip time is stored under ID_FLOOR.
    /// </summary>
    int idFloor;
    /// <summary>
    /// Owned floors in purchase order. BuyFloor refuses an item already in it, so purchases never
    /// add duplicates.
    /// </summary>
    List<FloorType> boughtFloors = new List<FloorType>();
    /// <summary>
    /// Every FloorType value, filled in Start; the browse order and the end-of-list checks follow
    /// this list.
    /// </summary>
    List<FloorType> floors = new List<FloorType>();


    [Header("Fridge")]
    [SerializeField] public Text textPriceFridge;
    [SerializeField] public Button buyButtonFridge;
    [SerializeField] public Button equipButtonFridge;
    [SerializeField] public Button unEquipButtonFridge;
    [SerializeField] public Button prevFridgeButton;
    [SerializeField] public Button nextFridgeButton;
    public GameObject panelFridges;
    /// <summary>
    /// The fridge, wall and window fields repeat the floor roles: previewed type, equipped type,
    /// browse index, owned list and full enum list.
    /// </summary>
    FridgeType currentFridgeType;
    FridgeType fridgeType;
    int idFridge;
    List<FridgeType> boughtFridges = new List<FridgeType>();
    List<FridgeType> fridges = new List<FridgeType>();


    [Header("Wall")]
    [SerializeField] public Text textPriceWall;
    [SerializeField] public Button buyButtonWall;
    [SerializeField] public Button equipButtonWall;
    [SerializeField] public Button unEquipButtonWall;
    [SerializeField] public Button prevWallButton;
    [SerializeField] public Button nextWallButton;
    public GameObject panelWalls;
    WallType currentWallType;
    WallType wallType;
    int idWall;
    List<WallType> boughtWalls = new List<WallType>();
    List<WallType> walls = new List<WallType>();


    [Header("Window")]
    [SerializeField] public Text textPriceWindow;
    [SerializeField] public Button buyButtonWindow;
    [SerializeField] public Button equipButtonWindow;
    [SerializeField] public Button unEquipButtonWindow;
    [SerializeField] public Button prevWindowButton;
    [SerializeField] public Button nextWindowButton;
    public GameObject panelWindow;
    WindowType currentWindowType;
    WindowType windowType;
    int idWindow;
    List<WindowType> boughtWindows = new List<WindowType>();
    List<WindowType> windows = new List<WindowType>();



    /// <summary>
    /// Awake runs before any Start in the scene, so Instance is set before other components' Start
    /// methods read it.
    /// </summary>
    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Restores state in a required order: equipped items and indexes first, then a preview of each
    /// equipped item, then the owned lists, then the full enum lists, and finally the button
    /// states, which need all of these.
    /// </summary>
    void Start()
    {
        // Получение из памяти
        floorType = (FloorType)PlayerPrefs.GetInt("ROOMS_WARDROBE_FLOOR");
        idFloor = PlayerPrefs.GetInt("ID_FLOOR");

        fridgeType = (FridgeType)PlayerPrefs.GetInt("ROOMS_WARDROBE_FRIDGE");
        idFridge = PlayerPrefs.GetInt("ID_FRIDGE");

        wallType = (WallType)PlayerPrefs.GetInt("ROOMS_WARDROBE_WALL");
        idWall = PlayerPrefs.GetInt("ID_WALL");

        windowType = (WindowType)PlayerPrefs.GetInt("ROOMS_WARDROBE_WINDOW");
        idWindow = PlayerPrefs.GetInt("ID_WINDOW");


        // These run while the enum lists are still empty, so the Count-based switch checks inside
        // SetFridge, SetWall and SetWindow see 0 items. Start repeats those checks below, after
        // the lists are filled.
        SetFloor(floorType);
        SetFridge(fridgeType);
        SetWall(wallType);
        SetWindow(windowType);


        // Получение из памяти

        int boughtFloorsCount = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_FLOORS_COUNT");
        int boughtFridgesCount = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_FRIDGES_COUNT");
        int boughtWallsCount = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_WALLS_COUNT");
        int boughtWindowsCount = PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_WINDOWS_COUNT");


        for (int i = 0; i < boughtFloorsCount; i++)
        {
            FloorType floorType = (FloorType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_FLOOR" + i);
            boughtFloors.Add(floorType);            
        }

        for (int i = 0; i < boughtFridgesCount; i++)
        {
            FridgeType fridgeType = (FridgeType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_FRIDGE" + i);
            boughtFridges.Add(fridgeType);
        }

        for (int i = 0; i < boughtWallsCount; i++)
        {
            WallType wallType = (WallType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_WALL" + i);
            boughtWalls.Add(wallType);
        }

        for (int i = 0; i < boughtWindowsCount; i++)
        {
            WindowType windowType = (WindowType)PlayerPrefs.GetInt("ROOMS_WARDROBE_BOUGHT_WINDOW" + i);
            boughtWindows.Add(windowType);
        }

        
        // Enum.GetValues returns members sorted by underlying value, so position i here is the
        // i-th value in that order, which is what the saved ID_ indexes point to.
        floors.AddRange(System.Enum.GetValues(typeof(FloorType)).Cast<FloorType>());
        fridges.AddRange(System.Enum.GetValues(typeof(FridgeType)).Cast<FridgeType>());
        walls.AddRange(System.Enum.GetValues(typeof(WallType)).Cast<WallType>());
        windows.AddRange(System.Enum.GetValues(typeof(WindowType)).Cast<WindowType>());

        // Buttons are set only here, once the previewed, equipped and owned state are all loaded.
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
    /// Saving on destroy covers leaving the scene, including the reload performed by each unequip
    /// method.
    /// </summary>
    void OnDestroy()
    {
        Save();
    }

    #region Проверка кнопок переключения

    /// <summary>
    /// These checks only disable the previous and next buttons at the list ends. Re-enabling is
    /// left to the Next and Prev methods, so calling these never turns a button back on.
    /// </summary>
    void CheckButtonsSwitchFloors()
    {
        if (idFloor == 0)
            prevFloorButton.interactable = false;

        if (idFloor == floors.Count - 1)
            nextFloorButton.interactable = false;
    }

    void CheckButtonsSwitchFridges()
    {
        if (idFridge == 0)
            prevFridgeButton.interactable = false;

        if (idFridge == fridges.Count - 1)
            nextFridgeButton.interactable = false;
    }

    void CheckButtonsSwitchWalls()
    {
        if (idWall == 0)
            prevWallButton.interactable = false;

        if (idWall == walls.Count - 1)
            nextWallButton.interactable = false;
    }

    void CheckButtonsSwitchWindows()
    {
        if (idWindow == 0)
            prevWindowButton.interactable = false;

        if (idWindow == windows.Count - 1)
            nextWindowButton.interactable = false;
    }

    #endregion

    #region Переключение категорий

    /// <summary>
    /// Disables next one step early: at idFloor == Count-2 the increment below lands on the last
    /// index. With 5 floors and idFloor 3, next is disabled and idFloor becomes 4. At the last
    /// index the increment is skipped and the same floor is drawn again.
    /// </summary>
    public void NextFloor()
    {
        if (idFloor == floors.Count - 2)
            nextFloorButton.interactable = false;

        if (idFloor < floors.Count - 1)
        {
            idFloor++;
            prevFloorButton.interactable = true;
        }
        // Refreshes the sprite and price first, so CheckBoughtedFloor compares the new previewed
        // item.
        SetFloor(floors[idFloor]);
        CheckBoughtedFloor();        
    }

    /// <summary>
    /// Same stepping as NextFloor. SetFridge also reruns CheckButtonsSwitchFridges, which disables
    /// next again whenever the index is last.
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
    /// Same stepping as NextFloor, with SetWall rerunning the wall switch check.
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
    /// Same stepping as NextFloor, with SetWindow rerunning the window switch check.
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
    /// At index 0 the decrement is skipped and the first floor is simply redrawn. Previous is
    /// disabled by testing whether the shown item is Default after the refresh, not by an index
    /// test.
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

        if (currentFloorType == FloorType.Default)
            prevFloorButton.interactable = false;
    }

    /// <summary>
    /// Besides the Default test, SetFridge's switch check also disables previous once idFridge
    /// reaches 0.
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

        if (currentFridgeType == FridgeType.Default)
            prevFridgeButton.interactable = false;
    }

    /// <summary>
    /// Same as PrevFridge; SetWall's switch check disables previous at index 0.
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

        if (currentWallType == WallType.Default)
            prevWallButton.interactable = false;
    }

    /// <summary>
    /// Same as PrevFridge; SetWindow's switch check disables previous at index 0.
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

        if (currentWindowType == WindowType.Default)
            prevWindowButton.interactable = false;
    }
    #endregion

    #region Вывод

    /// <summary>
    /// Loads the texture from Resources at Rooms/Kitchen/Floors/ plus the enum name, so each
    /// FloorType needs an asset with exactly that name; a null load makes the texture.width read
    /// throw. The sprite spans the whole texture with a centred pivot. The price comes from the
    /// first RoomsBalanceManager entry for the type, and First throws if none matches. Unlike the
    /// other three setters, this one ends with CheckDefaultStateFloor instead of the switch-button
    /// check.
    /// </summary>
    public void SetFloor(FloorType floorType)
    {
        Texture2D texture = (Texture2D)Resources.Load("Rooms/Kitchen/Floors/" + floorType.ToString());
        Sprite newSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        floor_kitchen.sprite = newSprite;
        currentFloorType = floorType;

        FloorInfo floor = RoomsBalanceManager.Instance.Floors.First(f => f.floorType == currentFloorType);
        textPriceFloor.text = floor.price.ToString();
        CheckDefaultStateFloor();
    }

    /// <summary>
    /// Same load, sprite and price steps as SetFloor. It ends with CheckButtonsSwitchFridges, which
    /// can only disable the previous and next buttons.
    /// </summary>
    public void SetFridge(FridgeType fridgeType)
    {
        Texture2D texture = (Texture2D)Resources.Load("Rooms/Kitchen/Fridges/" + fridgeType.ToString());
        Sprite newSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        fridge_kitchen.sprite = newSprite;
        currentFridgeType = fridgeType;

        FridgeInfo fridge = RoomsBalanceManager.Instance.Fridges.First(f => f.fridgeType == currentFridgeType);
        textPriceFridge.text = fridge.price.ToString();
        CheckButtonsSwitchFridges();
    }

    /// <summary>
    /// Same steps as SetFridge, for walls.
    /// </summary>
    public void SetWall(WallType wallType)
    {
        Texture2D texture = (Texture2D)Resources.Load("Rooms/Kitchen/Walls/" + wallType.ToString());
        Sprite newSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        wall_kitchen.sprite = newSprite;
        currentWallType = wallType;

        WallInfo wall = RoomsBalanceManager.Instance.Walls.First(w => w.wallType == currentWallType);
        textPriceWall.text = wall.price.ToString();
        CheckButtonsSwitchWalls();
    }

    /// <summary>
    /// Same steps as SetFridge, for windows.
    /// </summary>
    public void SetWindow(WindowType windowType)
    {
        Texture2D texture = (Texture2D)Resources.Load("Rooms/Kitchen/Windows/" + windowType.ToString());
        Sprite newSprite = Sprite.Create(texture, new Rect(0, 0, texture.width, texture.height), new Vector2(0.5f, 0.5f));
        window_kitchen.sprite = newSprite;
        currentWindowType = windowType;

        WindowInfo window = RoomsBalanceManager.Instance.Windows.First(w => w.windowType == currentWindowType);
        textPriceWindow.text = window.price.ToString();
        CheckButtonsSwitchWindows();
    }
    #endregion

    /// <summary>
    /// Writes the equipped types as ints and each owned list as a count plus one indexed key per
    /// item, mirroring the reads in Start. Browse indexes are not written here; the equip and
    /// unequip methods store them directly.
    /// </summary>
    public void Save()
    {
        PlayerPrefs.SetInt("ROOMS_WARDROBE_FLOOR", (int)floorType);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_FLOORS_COUNT", boughtFloors.Count);

        PlayerPrefs.SetInt("ROOMS_WARDROBE_FRIDGE", (int)fridgeType);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_FRIDGES_COUNT", boughtFridges.Count);

        PlayerPrefs.SetInt("ROOMS_WARDROBE_WALL", (int)wallType);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_WALLS_COUNT", boughtWalls.Count);

        PlayerPrefs.SetInt("ROOMS_WARDROBE_WINDOW", (int)windowType);
        PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_WINDOWS_COUNT", boughtWindows.Count);


        for (int i = 0; i < boughtFloors.Count; i++)            
        {
            PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_FLOOR" + i, (int)boughtFloors[i]);
        }

        for (int i = 0; i < boughtFridges.Count; i++)
        {
            PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_FRIDGE" + i, (int)boughtFridges[i]);
        }

        for (int i = 0; i < boughtWalls.Count; i++)
        {
            PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_WALL" + i, (int)boughtWalls[i]);
        }

        for (int i = 0; i < boughtWindows.Count; i++)
        {
            PlayerPrefs.SetInt("ROOMS_WARDROBE_BOUGHT_WINDOW" + i, (int)boughtWindows[i]);
        }
    }

    #region Проверка купленного и кнопок

    /// <summary>
    /// Starts from CheckDefaultStateFloor's baseline and overrides it in layers. Owned and
    /// equipped: buy disabled, equip hidden, unequip shown. Owned but not equipped: buy disabled,
    /// equip enabled, unequip hidden. Not owned: buy enabled, equip and unequip hidden. Default:
    /// buy and unequip hidden, and equip shown but enabled only when another floor is equipped.
    /// </summary>
    public void CheckBoughtedFloor()
    {
        CheckDefaultStateFloor();

        if (boughtFloors.Contains(currentFloorType))
        {
            buyButtonFloor.interactable = false;

            // Equip shows only when this owned item differs from the equipped one, since equipping
            // it again would change nothing.
            equipButtonFloor.gameObject.SetActive(currentFloorType != floorType);
            equipButtonFloor.interactable = true;

            unEquipButtonFloor.gameObject.SetActive(true);
        }
        // Overrides the SetActive(true) just above for an owned item that is not the equipped one,
        // so unequip shows only on the equipped item.
        if (boughtFloors.Contains(currentFloorType) && currentFloorType != floorType)
            unEquipButtonFloor.gameObject.SetActive(false);

        if (!boughtFloors.Contains(currentFloorType))
        {
            buyButtonFloor.interactable = true;

            equipButtonFloor.gameObject.SetActive(false);
            equipButtonFloor.interactable = true;

            unEquipButtonFloor.gameObject.SetActive(false);

            if (currentFloorType == FloorType.Default)
                equipButtonFloor.gameObject.SetActive(true);
        }

        // BuyFloor never sells Default, so Default gets its own rule: equip is visible but
        // disabled, then re-enabled below when something else is equipped and choosing Default
        // would be a change.
        if (currentFloorType == FloorType.Default)
        {
            equipButtonFloor.gameObject.SetActive(true);
            equipButtonFloor.interactable = false;
        }

        if (currentFloorType == FloorType.Default && floorType != FloorType.Default)
            equipButtonFloor.interactable = true;
    }

    /// <summary>
    /// Same layering and outcomes as CheckBoughtedFloor, applied to fridges.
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
            unEquipButtonFridge.gameObject.SetActive(false);

        if (!boughtFridges.Contains(currentFridgeType))
        {
            buyButtonFridge.interactable = true;

            equipButtonFridge.gameObject.SetActive(false);
            equipButtonFridge.interactable = true;

            unEquipButtonFridge.gameObject.SetActive(false);

            if (currentFridgeType == FridgeType.Default)
                equipButtonFridge.gameObject.SetActive(true);
        }

        if (currentFridgeType == FridgeType.Default)
        {
            equipButtonFridge.gameObject.SetActive(true);
            equipButtonFridge.interactable = false;
        }

        if (currentFridgeType == FridgeType.Default && fridgeType != FridgeType.Default)
            equipButtonFridge.interactable = true;
    }

    /// <summary>
    /// Same layering and outcomes as CheckBoughtedFloor, applied to walls.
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
            unEquipButtonWall.gameObject.SetActive(false);

        if (!boughtWalls.Contains(currentWallType))
        {
            buyButtonWall.interactable = true;

            equipButtonWall.gameObject.SetActive(false);
            equipButtonWall.interactable = true;

            unEquipButtonWall.gameObject.SetActive(false);

            if (currentWallType == WallType.Default)
                equipButtonWall.gameObject.SetActive(true);
        }

        if (currentWallType == WallType.Default)
        {
            equipButtonWall.gameObject.SetActive(true);
            equipButtonWall.interactable = false;
        }

        if (currentWallType == WallType.Default && wallType != WallType.Default)
            equipButtonWall.interactable = true;
    }

    /// <summary>
    /// Same layering and outcomes as CheckBoughtedFloor, applied to windows.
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
            unEquipButtonWindow.gameObject.SetActive(false);

        if (!boughtWindows.Contains(currentWindowType))
        {
            buyButtonWindow.interactable = true;

            equipButtonWindow.gameObject.SetActive(false);
            equipButtonWindow.interactable = true;

            unEquipButtonWindow.gameObject.SetActive(false);

            if (currentWindowType == WindowType.Default)
                equipButtonWindow.gameObject.SetActive(true);
        }

        if (currentWindowType == WindowType.Default)
        {
            equipButtonWindow.gameObject.SetActive(true);
            equipButtonWindow.interactable = false;
        }

        if (currentWindowType == WindowType.Default && windowType != WindowType.Default)
            equipButtonWindow.interactable = true;
    }

    #endregion

    #region Экиперовать

    /// <summary>
    /// Commits the preview as equipped and swaps equip for unequip. ID_FLOOR is written at once so
    /// the next Start opens on this index, while floorType itself reaches PlayerPrefs only through
    /// Save. Equipping Default also disables equip, matching the Default state in
    /// CheckBoughtedFloor.
    /// </summary>
    public void EquipFloor()
    {
        floorType = currentFloorType;
        equipButtonFloor.gameObject.SetActive(false);
        unEquipButtonFloor.gameObject.SetActive(true);
        PlayerPrefs.SetInt("ID_FLOOR", idFloor);

        if (floorType == FloorType.Default)
        {
            unEquipButtonFloor.gameObject.SetActive(true);
            equipButtonFloor.gameObject.SetActive(false);
            equipButtonFloor.interactable = false;
        }
    }

    /// <summary>
    /// Same steps as EquipFloor; ID_FRIDGE is written immediately and fridgeType waits for Save.
    /// </summary>
    public void EquipFridge()
    {
        fridgeType = currentFridgeType;
        equipButtonFridge.gameObject.SetActive(false);
        unEquipButtonFridge.gameObject.SetActive(true);
        PlayerPrefs.SetInt("ID_FRIDGE", idFridge);

        if (fridgeType == FridgeType.Default)
        {
            unEquipButtonFridge.gameObject.SetActive(true);
            equipButtonFridge.gameObject.SetActive(false);
            equipButtonFridge.interactable = false;
        }
    }

    /// <summary>
    /// Same steps as EquipFloor, for walls and ID_WALL.
    /// </summary>
    public void EquipWall()
    {
        wallType = currentWallType;
        equipButtonWall.gameObject.SetActive(false);
        unEquipButtonWall.gameObject.SetActive(true);
        PlayerPrefs.SetInt("ID_WALL", idWall);

        if (wallType == WallType.Default)
        {
            unEquipButtonWall.gameObject.SetActive(true);
            equipButtonWall.gameObject.SetActive(false);
            equipButtonWall.interactable = false;
        }
    }

    /// <summary>
    /// Same steps as EquipFloor, for windows and ID_WINDOW.
    /// </summary>
    public void EquipWindow()
    {
        windowType = currentWindowType;
        equipButtonWindow.gameObject.SetActive(false);
        unEquipButtonWindow.gameObject.SetActive(true);
        PlayerPrefs.SetInt("ID_WINDOW", idWindow);

        if (windowType == WindowType.Default)
        {
            unEquipButtonWindow.gameObject.SetActive(true);
            equipButtonWindow.gameObject.SetActive(false);
            equipButtonWindow.interactable = false;
        }
    }
    #endregion

    #region Снять               
    /// <summary>
    /// Previews Default, makes it the equipped floor, stores index 0 and saves all categories
    /// before reloading the kitchen wardrobe scene. The reload runs Start again, which rebuilds
    /// every category from the values just saved.
    /// </summary>
    public void UnEquipFloor()
    {
        SetFloor(FloorType.Default);
        floorType = currentFloorType;
        // Stores index 0 for the Default item, so after the reload the floor browser starts at
        // list position 0.
        PlayerPrefs.SetInt("ID_FLOOR", 0);
        Save();

        panelFloors.SetActive(false);
        SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Kitchen.ToString());
    }

    /// <summary>
    /// Same steps as UnEquipFloor; Save runs before LoadScene so the reloaded scene reads the
    /// Default fridge.
    /// </summary>
    public void UnEquipFridge()
    {
        SetFridge(FridgeType.Default);
        fridgeType = currentFridgeType;
        PlayerPrefs.SetInt("ID_FRIDGE", 0);        
        Save();

        panelFridges.SetActive(false);
        SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Kitchen.ToString());
    }

    /// <summary>
    /// Same steps as UnEquipFloor, for walls.
    /// </summary>
    public void UnEquipWall()
    {
        SetWall(WallType.Default);
        wallType = currentWallType;
        PlayerPrefs.SetInt("ID_WALL", 0);
        Save();

        panelWalls.SetActive(false);
        SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Kitchen.ToString());
    }

    /// <summary>
    /// Same steps as UnEquipFloor, for windows.
    /// </summary>
    public void UnEquipWindow()
    {
        SetWindow(WindowType.Default);
        windowType = currentWindowType;
        PlayerPrefs.SetInt("ID_WINDOW", 0);
        Save();

        panelWindow.SetActive(false);
        SceneManager.LoadScene(SceneNames.WardrobeRoomsScene_Kitchen.ToString());
    }
    #endregion    

    #region Кнопки дефолтные

    /// <summary>
    /// Baseline used before the layered checks. Default hides buy and unequip and shows a disabled
    /// equip; any other item shows buy and hides equip and unequip. The non-Default branch leaves
    /// buy's interactable state to the caller.
    /// </summary>
    void CheckDefaultStateFloor()
    {
        if (currentFloorType == FloorType.Default)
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
    /// Same baseline as CheckDefaultStateFloor, for fridges.
    /// </summary>
    void CheckDefaultStateFridge()
    {
        if (currentFridgeType == FridgeType.Default)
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
    /// Same baseline as CheckDefaultStateFloor, for walls.
    /// </summary>
    void CheckDefaultStateWall()
    {
        if (currentWallType == WallType.Default)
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
    /// Same baseline as CheckDefaultStateFloor, for windows.
    /// </summary>
    void CheckDefaultStateWindow()
    {
        if (currentWindowType == WindowType.Default)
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

    #region Покупка
    /// <summary>
    /// Default is never sold. A purchase needs coins &gt;= price and the item not already owned;
    /// otherwise nothing happens. With 500 coins and a price of 300, coins drop to 200, the floor
    /// joins boughtFloors and is equipped at once. The buy button stays enabled afterwards, but a
    /// second press fails the Contains test. The owned list reaches PlayerPrefs only on the next
    /// Save.
    /// </summary>
    public void BuyFloor()
    {
        if (currentFloorType != FloorType.Default)
        {
            var floor = RoomsBalanceManager.Instance.Floors.First(f => f.floorType == currentFloorType);

            if (CoinsManager.Instance.coins >= floor.price && !boughtFloors.Contains(currentFloorType))
            {
                CoinsManager.Instance.coins -= floor.price;
                boughtFloors.Add(currentFloorType);
                EquipFloor();
                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }

    /// <summary>
    /// Same rules as BuyFloor: Default refused, enough coins and not yet owned required, then pay,
    /// record, equip and play the sound.
    /// </summary>
    public void BuyFridge()
    {
        if (currentFridgeType != FridgeType.Default)
        {
            var fridge = RoomsBalanceManager.Instance.Fridges.First(f => f.fridgeType == currentFridgeType);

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
    /// Same rules as BuyFloor, using the wall price from RoomsBalanceManager.
    /// </summary>
    public void BuyWall()
    {
        if (currentWallType != WallType.Default)
        {
            var wall = RoomsBalanceManager.Instance.Walls.First(w => w.wallType == currentWallType);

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
    /// Same rules as BuyFloor, using the window price from RoomsBalanceManager.
    /// </summary>
    public void BuyWindow()
    {
        if (currentWindowType != WindowType.Default)
        {
            var window = RoomsBalanceManager.Instance.Windows.First(w => w.windowType == currentWindowType);

            if (CoinsManager.Instance.coins >= window.price && !boughtWindows.Contains(currentWindowType))
            {
                CoinsManager.Instance.coins -= window.price;
                boughtWindows.Add(currentWindowType);
                EquipWindow();
                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }

    #endregion
}
