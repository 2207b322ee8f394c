/*
 * Scene data, not project code: MainScene's objects and serialized fields as the scene file would
 * set them, for Host to load. TimeManager and BedroomManager come first, as the project's script
 * execution order puts them before MainNeedsManager and AnimationsManager.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Builds MainScene through Host, object by object. Build calls the four section builders and then
/// hands the managers to World.LauncherFor. The public static fields keep the objects that have to
/// be reached directly once the scene exists.
/// </summary>
public static class MainScene
{
    /// <summary>
    /// Build sets Pet, BuildShop sets TableFood, and BuildBathroom sets Sponge, SpongeTip, Shower,
    /// ShowerTip, Bubble and Drop.
    /// </summary>
    public static GameObject Pet, Sponge, SpongeTip, Shower, ShowerTip, TableFood, Bubble, Drop;

    /// <summary>
    /// Every scene object the builders make comes through here. Passing active as false switches
    /// the object off right after Host.Make, which is how the hidden panels, the Zzz holder and the
    /// sleep sound start.
    /// </summary>
    public static GameObject Obj(string name, GameObject parent = null, bool active = true)
    {
        GameObject go = Host.Make(name, parent);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// Makes an object and adds one component of type T to it, then returns that component. This
    /// lets a UI field be given its Image or Text in a single expression.
    /// </summary>
    public static T Ui<T>(string name, GameObject parent = null) where T : Component => Obj(name, parent).Add<T>();

    /// <summary>A button; call is the onClick call that the scene file gives it.</summary>
    public static Button Btn(string name, GameObject parent = null, UnityAction call = null)
    {
        GameObject go = Obj(name, parent);
        go.Add<Image>();
        Button button = go.Add<Button>();
        // A null call leaves onClick empty. The pause, play and home buttons in the minigames are
        // made this way and kept only as fields.
        if (call != null)
            button.onClick.AddListener(call);
        return button;
    }

    /// <summary>
    /// The sprite carries nothing but its name. The program prints the table's sprite by that name.
    /// </summary>
    public static Sprite Art(string name) => new Sprite { name = name };

    /// <summary>An event trigger entry: the pointer event on the object makes the call.</summary>
    public static void On(GameObject go, EventTriggerType type, UnityAction call)
    {
        // Each entry links one pointer event to one call.
        var entry = new EventTrigger.Entry { eventID = type };
        // Each object gets a single EventTrigger, so a second On reuses the first one. Sponge's
        // EndDrag entry goes into the trigger that its BeginDrag entry created.
        entry.callback.AddListener(call);
        (go.GetComponent<EventTrigger>() ?? go.Add<EventTrigger>()).triggers.Add(entry);
    }

    /// <summary>
    /// An extension that can sit in a chain. It adds an AudioSource to the component's object, then
    /// sets the field named after each clip to a new clip of the same name, so Sound("buttonSound")
    /// fills buttonSound with a clip called buttonSound. With no names, only the AudioSource is
    /// added.
    /// </summary>
    public static T Sound<T>(this T component, params string[] clips) where T : Component
    {
        component.gameObject.Add<AudioSource>();
        foreach (string clip in clips)
            component.Set(clip, new AudioClip { name = clip });
        return component;
    }

    public static void Build()
    {
        // The canvas comes first so the room, bar, button and panel objects below can be parented
        // to it.
        GameObject canvas = Obj("Canvas");
        canvas.transform.position = new Vector3(540, 960, 0); // a screen-space canvas sits at the screen's centre
        Obj("Main Camera").Add<Camera>().tag = "MainCamera";

        // Managers are made in the order the header sets. Find returns the first match in
        // Host.Objects, so this order also decides which component Find picks.
        Obj("TimeManager").Add<TimeManager>();
        // Both bedrooms become the rooms array, day first. Night is also the parent of the Zzz
        // spawn and aim points.
        GameObject day = Obj("DayBedroom", canvas), night = Obj("NightBedroom", canvas);
        Obj("RoomTransitionManager").Add<RoomTransitionManager>()
            .Set("dirtObjects", Obj("Dirt", canvas, false)).Set("rooms", new[] { day, night });

        // Zzz starts inactive. It is both BedroomManager's zzzObjects and the parent
        // BedroomZzzManager puts spawned Zzz under.
        GameObject zzz = Obj("Zzz", canvas, false);
        BedroomManager bedroom = Obj("BedroomManager").Add<BedroomManager>();
        // The light-on button is made before the Set chain so its object can be switched off and
        // then handed over as enableLight. Only the light-off button starts visible.
        Button lightOn = Btn("Button_LightOn", canvas, bedroom.EnableLight);
        lightOn.gameObject.SetActive(false);
        bedroom.Set("panelNight", Obj("PanelNight", canvas, false))
            .Set("disableLight", Btn("Button_LightOff", canvas, bedroom.DisableLight)).Set("enableLight", lightOn)
            .Set("zzzObjects", zzz).Set("switcher", Obj("Switcher", canvas).Add<Animator>())
            .Set("sleepSound", Obj("SleepSound", canvas, false));
        // This is a prefab, not a scene object. The lambda builds its Image, and the ZzzBehavior
        // with speed 0.05 is added afterwards.
        GameObject zzzPrefab = Host.Prefab("Zzz", z => z.Add<Image>());
        zzzPrefab.Add<ZzzBehavior>().speed = 0.05f;
        Obj("BedroomZzzManager").Add<BedroomZzzManager>().Set("prefabZzz", zzzPrefab)
            .Set("spawnPoint", Obj("ZzzSpawn", night).transform).Set("zzzParent", zzz)
            .Set("aimPoint", Obj("ZzzAim", night).transform);

        // Pet has both a 2D and a 3D collider. Its Renderer is what the wardrobe later takes as
        // player, and its Animator is what the tap, eating and sleep transitions run on.
        Pet = Obj("Pet");
        Pet.tag = "Player";
        Pet.Add<BoxCollider2D>();
        Pet.Add<BoxCollider>();
        Pet.Add<Renderer>();
        // Each Transition pairs a name with a state name, for example eatingAnimation with Eating.
        // Each call returns the Animator, so all three chain onto it.
        Animator petAnimator = Pet.Add<Animator>().Transition("eatingAnimation", "Eating").Transition("tapAnimation", "Tap")
            .Transition("sleepAnimation", "Sleep_SLeep");

        // The three bar images are the ones the program reads back as the food, clear and sleep
        // values.
        Obj("MainNeedsManager").Add<MainNeedsManager>().Set("happySound", Obj("HappySound"))
            .Set("imageNeedsFood", Ui<Image>("Bar_Food", canvas)).Set("imageNeedsClear", Ui<Image>("Bar_Clear", canvas))
            .Set("imageNeedsSleep", Ui<Image>("Bar_Sleep", canvas));
        AnimationsManager animations = Obj("AnimationsManager").Add<AnimationsManager>();
        // AnimationsManager is handed the Pet's Animator directly, and a click on Pet plays the
        // tap animation through Pet's event trigger.
        animations.player = petAnimator;
        On(Pet, EventTriggerType.PointerClick, animations.PlayAnimationTap);
        // progressBar is a public field, so it is assigned directly rather than through Set.
        Obj("ProgressBarManager").Add<ProgressBarManager>().progressBar = Ui<Image>("ProgressBar", canvas);
        Obj("PlayerInfoManager").Add<PlayerInfoManager>();
        CoinsManager coins = Obj("CoinsManager").Add<CoinsManager>();
        // Two texts show coins, one on the main screen and one inside the food shop.
        coins.coinsTextMainScene = Ui<Text>("Coins", canvas);
        coins.coinsTextShopFood = Ui<Text>("CoinsShop", canvas);
        // Seven clip fields on SoundsManager are filled, each with a clip of its own name.
        Obj("SoundsManager").Add<SoundsManager>().Sound("tapPlayerSound", "foodButtonSound", "eatingSound",
            "purchaseSound", "spongeSound", "tapEggSound", "crashEggSound");

        BuildShop(canvas);
        // BuildWardrobe needs petAnimator and the Renderer already on Pet, so it must run after
        // Pet is built.
        BuildWardrobe(canvas, petAnimator);
        BuildBathroom(canvas);
        BuildMenus(canvas);

        // Find runs only after every builder has finished, so the shop and wardrobe managers
        // already exist. Any Find whose type no object carries throws, because First finds
        // nothing.
        World.LauncherFor(Find<MainNeedsManager>(), Find<PlayerInfoManager>(), Find<CoinsManager>(), Find<WardrobeManager>(),
            Find<ShopManager>(), Find<ProgressBarManager>(), Find<BedroomManager>(), Find<TimeManager>(), Find<TRoomsWardrobeManager>());
    }

    /// <summary>
    /// Walks Host.Objects in order and returns the first component of type T. First throws
    /// InvalidOperationException when no object has one.
    /// </summary>
    public static T Find<T>() where T : Component =>
        Host.Objects.Select(g => g.GetComponent<T>()).First(c => c != null);

    static void BuildShop(GameObject canvas)
    {
        // The shop panel starts hidden and the kitchen starts visible.
        GameObject kitchen = Obj("Kitchen", canvas), shop = Obj("PanelShop", canvas, false);
        GameObject basket = Obj("Basket", shop), panelFoods = Obj("PanelShopFood", shop);
        // Six price texts act as the food slots. Foods after the sixth wrap back onto them through
        // i % 6.
        var slots = Enumerable.Range(0, 6).Select(i => Ui<Text>("Price_" + i, shop)).ToArray();
        FoodType[] types = (FoodType[])Enum.GetValues(typeof(FoodType));
        // There is one FoodInfo for each FoodType, in enum order. Slot, price and points all come
        // from i % 6. Food 0 costs 20 and gives 10 points, food 5 costs 70 and gives 15, and food
        // 6 returns to slot 0 at 20 and 10.
        Obj("BalanceManager_Food").Add<BalanceManager_Food>().Set("foods", types.Select((t, i) => new FoodInfo
        {
            foodType = t, spriteFood = Art(t.ToString()), spriteFoodShadow = Art(t + "_shadow"),
            foodPosition = slots[i % 6].transform, priceTextPoint = slots[i % 6], price = 20 + 10 * (i % 6), points = 10 + i % 6
        }).ToArray());

        GameObject foodButton = Host.Prefab("FoodButton", b => b.Add<Image>());
        // The food button prefab gets its Image in the builder. Its Button is added in the same
        // call that hands it to FoodButton.
        foodButton.Add<FoodButton>().Set("button", foodButton.Add<Button>());
        // basketFood is a prefab whose Image is added inside the ShopFood chain, where it becomes
        // foodImage.
        GameObject basketFood = Host.Prefab("BasketFood");
        basketFood.Add<FoodBasketBehavior>();
        GameObject tablePanel = Obj("FoodTablePanelWithDish", kitchen);
        Image shadow = Ui<Image>("FoodTableShadow", tablePanel);
        Image tableFood = Ui<Image>("FoodTable", tablePanel);
        // The table's food image is kept as TableFood and given a collider. Its shadow image
        // becomes the FoodBehavior's parentShadow.
        TableFood = tableFood.gameObject;
        TableFood.Add<BoxCollider2D>();
        TableFood.Add<FoodBehavior>().Set("parentShadow", shadow.gameObject);

        // The table image and the count text wired here are the ones the program prints as the
        // table's food. There are five section sprites, Section_0 to Section_4.
        ShopFood shopFood = Obj("ShopFood").Add<ShopFood>().Set("foodTableKitchen", kitchen).Set("panelShopFood", panelFoods)
            .Set("panelBoughtFoods", Obj("PanelBoughtFoods", shop)).Set("foodPrefab", Obj("FoodPrefab", kitchen, false))
            .Set("foodButton", foodButton).Set("foodImageShadow", Ui<Image>("FoodShadow", shop))
            .Set("foodImage", basketFood.Add<Image>()).Set("foodTableWithDishShadow", shadow)
            .Set("currentFoodSectionImage", Ui<Image>("Section", shop))
            .Set("foodSectionImages", Enumerable.Range(0, 5).Select(i => Art("Section_" + i)).ToArray())
            .Set("foodImageTable", tableFood).Set("foodCountTextTable", Ui<Text>("FoodCount", tablePanel))
            .Set("dishes", Obj("Dishes", shop)).Set("foodTablePanelWithDish", tablePanel).Set("table", Obj("Table", kitchen))
            .Set("foodPrice", Ui<Text>("FoodPrice", shop)).Set("foodName", Ui<Text>("FoodName", shop)).Set("coins", Ui<Text>("ShopCoins", shop));
        shopFood.basket = basket;
        // These four fields are public, so they are set directly. Each button calls the ShopFood
        // method that matches its direction.
        shopFood.prevFoodTableButton = Btn("Button_PrevFoodTable", kitchen, shopFood.PrevFoodTable);
        shopFood.nextFoodTableButton = Btn("Button_NextFoodTable", kitchen, shopFood.NextFoodTable);
        shopFood.prevFoodShopButton = Btn("Button_PrevSection", shop, shopFood.PrevSection);
        shopFood.nextFoodShopButton = Btn("Button_NextSection", shop, shopFood.NextSection);
        // ShopManager gets the same ShopFood and the same hidden shop panel.
        Obj("ShopManager").Add<ShopManager>().Set("shopFood", shopFood).Set("shopFoodPanel", shop)
            .Set("buttonsFoods", Obj("ButtonsFoods", shop)).Set("sectionBasketCoins", Obj("SectionBasketCoins", shop));
    }

    public static void BuildWardrobe(GameObject canvas, Animator pet)
    {
        // Every item list comes from Prices, so each enum's first member costs 0 and each
        // following one costs 50 more.
        Obj("BalanceManager").Add<BalanceManager>()
            .Set("colors", Prices<ColorType>().Select(p => new ColorInfo { colorType = p.type, price = p.price }).ToArray())
            .Set("glasses", Prices<GlassType>().Select(p => new GlassInfo { glassType = p.type, price = p.price }).ToArray())
            .Set("hats", Prices<HatType>().Select(p => new HatInfo { hatType = p.type, price = p.price }).ToArray())
            .Set("skirts", Prices<SkirtType>().Select(p => new SkirtInfo { skirtType = p.type, price = p.price }).ToArray());
        GameObject panel = Obj("PanelWardrobe", canvas);
        // The wardrobe's player is the Renderer added to Pet in Build. The glasses and hats
        // holders hang under the pet.
        Wardrobe wardrobe = Obj("Wardrobe").Add<Wardrobe>().Set("player", pet.GetComponent<Renderer>())
            .Set("parentGlass", Obj("Glasses", pet.gameObject)).Set("parentHats", Obj("Hats", pet.gameObject));
        WardrobeManager manager = Obj("WardrobeManager").Add<WardrobeManager>().Set("wardrobe", wardrobe).Set("player", pet);
        // part is the plural used in field names, and single is the form used in method names.
        // Hats gives Hat and Skirts gives Skirt, while Color and Glass stay the same.
        foreach (string part in new[] { "Color", "Glass", "Hats", "Skirts" })
            Controls(wardrobe, manager, panel, part, part == "Hats" ? "Hat" : part == "Skirts" ? "Skirt" : part);
        wardrobe.panelColors = Obj("PanelColors", panel);
        wardrobe.panelGlasses = Obj("PanelGlasses", panel);
        wardrobe.panelHats = Obj("PanelHats", panel);
        wardrobe.panelSkirts = Obj("PanelSkirts", panel);
        // Twenty inactive outfits, Outwear_1 to Outwear_20, are made under the pet.
        wardrobe.skirtPrefabs = Enumerable.Range(1, 20).Select(i => Obj("Outwear_" + i, pet.gameObject, false)).ToList();
        // The scroll views are the four panels, in the same order as the parts loop.
        manager.scrollView = new[] { wardrobe.panelColors, wardrobe.panelGlasses, wardrobe.panelHats, wardrobe.panelSkirts };
    }

    /// <summary>A price for each member of an item enum: 0 for the Default, then 50, 100, ...</summary>
    public static (T type, int price)[] Prices<T>() where T : Enum =>
        ((T[])Enum.GetValues(typeof(T))).Select((t, i) => (t, 50 * i)).ToArray();

    /// <summary>The price text and buy, equip, unequip, previous and next buttons of one wardrobe
    /// part, named as the wardrobe's fields are (textPriceFloor, buyButtonFloor, prevFloorButton...).
    /// Each calls that part's method (BuyFloor...); a buy goes through the manager where it offers one.</summary>
    public static void Controls(Component wardrobe, Component manager, GameObject panel, string part, string single)
    {
        // For Hats this sets textPriceHats to a text named PriceHats.
        wardrobe.Set("textPrice" + part, Ui<Text>("Price" + part, panel));
        // The buy button goes to the manager only when the manager has a public method named Buy
        // plus single, such as BuyHat. Otherwise it goes to the wardrobe.
        Component buyer = manager.GetType().GetMethod("Buy" + single) != null ? manager : wardrobe;
        foreach (string action in new[] { "buy", "equip", "unEquip" })
            wardrobe.Set(action + "Button" + part, Btn(action + part, panel, Call(action == "buy" ? buyer : wardrobe, action + single)));
        // Previous and next use the singular for both the field and the call, for example
        // prevHatButton calling PrevHat.
        wardrobe.Set("prev" + single + "Button", Btn("prev" + single, panel, Call(wardrobe, "Prev" + single)));
        wardrobe.Set("next" + single + "Button", Btn("next" + single, panel, Call(wardrobe, "Next" + single)));
    }

    /// <summary>
    /// Binds a public, parameterless void instance method of target to a UnityAction, after
    /// upper-casing the first letter. CreateDelegate throws ArgumentException when no such method
    /// exists.
    /// </summary>
    static UnityAction Call(Component target, string method) =>
        (UnityAction)Delegate.CreateDelegate(typeof(UnityAction), target, char.ToUpper(method[0]) + method.Substring(1));

    static void BuildBathroom(GameObject canvas)
    {
        Sponge = Obj("Sponge");
        SpongeController sponge = Sponge.Add<SpongeController>();
        // The sponge's drag start and drag end reach SpongeController through one shared
        // EventTrigger.
        On(Sponge, EventTriggerType.BeginDrag, sponge.OnSpongeBeginDrag);
        On(Sponge, EventTriggerType.EndDrag, sponge.OnSpongeEndDrag);
        SpongeTip = Obj("SpongeTip", Sponge);
        SpongeTip.Add<SphereCollider>();
        // The bubble prefab is tagged Bubble and has a sphere collider of radius 0.01. It is the
        // only entry in bubblePrefabs.
        Bubble = Host.Prefab("Bubble", b => { b.tag = "Bubble"; b.Add<SphereCollider>().radius = 0.01f; b.Add<BubbleSample>(); });
        SpongeTip.Add<SpongeAim>().Set("bubbleContainer", Obj("Bubbles").transform).Set("bubblePrefabs", new[] { Bubble });

        Shower = Obj("Shower");
        // The shower returns at speed 20. Its sound object starts inactive under the shower.
        ShowerController shower = Shower.Add<ShowerController>().Set("returningSpeed", 20f).Set("showerSound", Obj("ShowerSound", Shower, false));
        On(Shower, EventTriggerType.BeginDrag, shower.OnShowerBeginDrag);
        On(Shower, EventTriggerType.EndDrag, shower.OnShowerEndDrag);
        ShowerTip = Obj("ShowerTip", Shower);
        ShowerTip.Add<ShowerAim>();
        // Each drop prefab has a Rigidbody, a sphere collider and a DropUnit.
        Drop = Host.Prefab("Drop", d => { d.Add<Rigidbody>(); d.Add<SphereCollider>(); d.Add<DropUnit>(); });
        ShowerTip.Add<DropsSpawner>().Set("dropPrefab", Drop).Set("dropsContainer", Obj("Drops").transform);
        // The hose runs between the shower tip, as its down position, and HoseTop, as its up
        // position.
        Obj("Hose").Add<StretchHose>().Set("downPosition", ShowerTip.transform).Set("upPosition", Obj("HoseTop").transform);

        World.BathroomDecor(canvas);
        var machine = Obj("WashMachine", canvas).Add<WashMachineBehavior>();
        // The close button starts hidden, while the open button made below stays visible.
        Button close = Btn("Button_CloseMachine", canvas, machine.CloseMachine);
        close.gameObject.SetActive(false);
        machine.Set("washMachine", Ui<Image>("Machine", canvas))
            .Set("buttonOpen", Btn("Button_OpenMachine", canvas, machine.OpenMachine)).Set("buttonClose", close);
        // Sets eleven open and eleven closed frames, washMachineOpen_1 to washMachineOpen_11 and
        // washMachineClosed_1 to washMachineClosed_11.
        for (int i = 1; i <= 11; i++)
            machine.Set("washMachineOpen_" + i, Art("machine_open_" + i)).Set("washMachineClosed_" + i, Art("machine_closed_" + i));
    }

    /// <summary>The room buttons (their sprites and highlight), the settings and the level map.</summary>
    static void BuildMenus(GameObject canvas)
    {
        ResetButtonGraphics menu = Obj("RoomMenu", canvas).Add<ResetButtonGraphics>();
        // The three room buttons are made in the order kitchen, toilet, bedroom. The indexes
        // passed to ButtonsSpriteManager below depend on that order.
        Button[] rooms = new[] { "Kitchen", "Toilet", "Bedroom" }.Select(room => Btn("Button_" + room, menu.gameObject)).ToArray();
        foreach (Button room in rooms)
        {
            // room.name is the object's name, such as Button_Kitchen. That button's sprites are
            // therefore Button_Kitchen and Button_Kitchen_active.
            room.image.sprite = Art(room.name);
            ButtonSwap swap = room.gameObject.Add<ButtonSwap>().Set("activeImg", Art(room.name + "_active"));
            // The menu's SetDefaultImage is added before the button's own SetActiveImage, so each
            // click runs them in that order.
            room.onClick.AddListener(menu.SetDefaultImage);
            room.onClick.AddListener(swap.SetActiveImage);
        }
        Obj("ButtonsSpriteManager").Add<ButtonsSpriteManager>().Set("buttonKitchen", rooms[0]).Set("buttonToilet", rooms[1]).Set("buttonBedroom", rooms[2]);
        Obj("SettingsManager").Add<SettingsManager>();

        // LevelMap holds LevelMapContent, and the thirty levels go under that content.
        GameObject content = Obj("LevelMapContent", Obj("LevelMap", canvas));
        // Each of Level_1 to Level_30 gets an Image and a child Text named Number.
        GameObject[] levels = Enumerable.Range(1, 30).Select(i =>
        {
            GameObject level = Obj("Level_" + i, content);
            level.Add<Image>();
            Ui<Text>("Number", level);
            return level;
        }).ToArray();
        Obj("LevelMapManager").Add<LevelMapManager>().Set("content", content).Set("levelImages", levels)
            .Set("spriteDefault", Art("level")).Set("spriteCurrentLevel", Art("level_current"));
    }
}
