/*
 * Scene data, not project code: every scene the code runs in, by the name the code loads it by,
 * with its objects and serialized fields as the scene file would set them. Register hands the
 * builders to Host, which builds a scene when it is loaded.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static MainScene;

public static class World
{
    public static void Register()
    {
        // The first argument of each call is the name a scene load passes; Host runs the builder
        // beside it only when that name is loaded, so a builder here does nothing until then.
        Host.Register("BirthScene", BirthScene);
        Host.Register("MainScene", MainScene.Build);
        Host.Register("LevelUpScene", LevelUpScene);
        Host.Register("WardrobeScene", WardrobeScene);
        Host.Register("WardrobeRoomsScene_Kitchen", KitchenScene);
        Host.Register("WardrobeRoomsScene_Toilet", ToiletScene);
        Host.Register("WardrobeRoomsScene_Bedroom", BedroomScene);
        Host.Register("MiniGame_Spikes", Minigames.Spikes);
        Host.Register("MiniGame_Kong", Minigames.Kong);
        Host.Register("MiniGame_StickHero", Minigames.StickHeroTitle);
        // Stick Hero has two names: its title scene is MiniGame_StickHero and its play scene is
        // loaded as Game.
        Host.Register("Game", Minigames.StickHero);
        Host.Register("MiniGame_DoodleJump", Minigames.Doodle);
        Host.Register("Basics", TweenBasics);
        Host.Register("Sequences", () => Obj("Sequences").Add<Sequences>().target = Obj("Target").transform);
    }

    /// <summary>
    /// Lowercases only the first letter, so CoinsManager gives coinsManager and ColorType gives
    /// colorType; this is the field name that LauncherFor and Items fill.
    /// </summary>
    static string Field(Type type) => char.ToLower(type.Name[0]) + type.Name.Substring(1);

    /// <summary>The scene's Launcher, its fields marking the managers that it saves.</summary>
    public static void LauncherFor(params Component[] managers)
    {
        // Each manager goes into the Launcher field named by Field from its own type, so the
        // Launcher must have a field with that name, such as coinsManager for a CoinsManager.
        Launcher launcher = Obj("Launcher").Add<Launcher>();
        foreach (Component manager in managers)
            launcher.Set(Field(manager.GetType()), manager);
    }

    static void BirthScene()
    {
        // Tagged MainCamera so that Camera.main finds it, and placed at z = -10 so that objects at
        // z = 0 lie in front of it.
        Camera camera = Obj("Main Camera").Add<Camera>();
        camera.tag = "MainCamera";
        camera.transform.position = new Vector3(0, 0, -10);
        Obj("TimeManager").Add<TimeManager>();
        Obj("SoundsManager").Add<SoundsManager>().Sound("tapEggSound", "crashEggSound");
        GameObject egg = Obj("Egg");
        egg.tag = "Egg";
        egg.Add<SphereCollider>();
        egg.Add<EggBehavior>();
        GameObject form = Obj("CanvasInputName", null, false);
        Button play = Btn("Button_Play", form);
        // The Set chain runs in full, filling every field of BirthSceneManager, before AddListener
        // binds SetPlayerName. A press of Button_Play therefore reaches a fully set manager.
        play.onClick.AddListener(Obj("BirthSceneManager").Add<BirthSceneManager>().Set("eggObject", egg).Set("eggObject_2", Obj("Egg_2"))
            .Set("eggAnim", Obj("EggAnimator").Add<Animator>().Transition("eggBreak", "Idle_Moy")).Set("canvasInputName", form)
            .Set("nameInputField", Ui<InputField>("InputName", form)).Set("playButton", play).SetPlayerName);
        Obj("AdsManager").Add<AdsManager>();
    }

    static void LevelUpScene()
    {
        Obj("PlayerInfoManager").Add<PlayerInfoManager>();
        Button continueButton = Btn("Button_Continue");
        // Button_Continue is built hidden, and LevelUpManager keeps it in buttonContinue.
        continueButton.gameObject.SetActive(false);
        Obj("LevelUpManager").Add<LevelUpManager>().Set("fadeImage", Ui<Image>("Fade")).Set("buttonContinue", continueButton);
    }

    /// <summary>
    /// These are the camera, coins and purchase sound that the wardrobe and room scenes share. Each
    /// of those builders calls this first, so that its later Find&lt;CoinsManager&gt; gets this
    /// CoinsManager.
    /// </summary>
    static void Shopkeeping()
    {
        Obj("Main Camera").Add<Camera>().tag = "MainCamera";
        Obj("CoinsManager").Add<CoinsManager>();
        Obj("SoundsManager").Add<SoundsManager>().Sound("purchaseSound");
    }

    static void WardrobeScene()
    {
        Shopkeeping();
        Pet = Obj("Pet");
        Pet.Add<Renderer>();
        BuildWardrobe(Obj("Canvas"), Pet.Add<Animator>());
        // This gets the Wardrobe that BuildWardrobe has just made, whose four panels then get one
        // button for each item.
        Wardrobe wardrobe = Find<Wardrobe>();
        Items<ColorButton, ColorType>(wardrobe.panelColors);
        Items<GlassButton, GlassType>(wardrobe.panelGlasses);
        Items<HatButton, HatType>(wardrobe.panelHats);
        Items<SkirtButton, SkirtType>(wardrobe.panelSkirts);
        LauncherFor(Find<WardrobeManager>(), Find<CoinsManager>());
    }

    /// <summary>One button of the scroll view for each item, named as Color_Yellow.</summary>
    static void Items<TButton, TItem>(GameObject panel) where TButton : Component where TItem : Enum
    {
        foreach (TItem item in (TItem[])Enum.GetValues(typeof(TItem)))
        {
            // For ColorType.Yellow the name is "ColorType".Replace("Type", "_") + "Yellow", which
            // is Color_Yellow. Replace changes every occurrence of "Type" in the enum's name.
            Button button = Btn(typeof(TItem).Name.Replace("Type", "_") + item, panel);
            // The button component gets the item in the field named after the enum, for example
            // colorType, and its own Button in the field named button.
            button.gameObject.Add<TButton>().Set(Field(typeof(TItem)), item).Set("button", button);
        }
    }

    static void KitchenScene()
    {
        Shopkeeping();
        // Each price array is built from Prices of the matching enum, one entry per (type, price)
        // pair.
        Obj("RoomsBalanceManager").Add<RoomsBalanceManager>()
            .Set("floors", Prices<FloorType>().Select(p => new FloorInfo { floorType = p.type, price = p.price }).ToArray())
            .Set("fridges", Prices<FridgeType>().Select(p => new FridgeInfo { fridgeType = p.type, price = p.price }).ToArray())
            .Set("walls", Prices<WallType>().Select(p => new WallInfo { wallType = p.type, price = p.price }).ToArray())
            .Set("windows", Prices<WindowType>().Select(p => new WindowInfo { windowType = p.type, price = p.price }).ToArray());
        // The kitchen's image fields come out as floor_kitchen, fridge_kitchen, wall_kitchen and
        // window_kitchen. The manager that Room returns is then marked in the Launcher beside the
        // CoinsManager.
        LauncherFor(Room<RoomsWardrobe, RoomsWardrobeManager>(null, "_kitchen", "floor", "fridge", "wall", "window"), Find<CoinsManager>());
    }

    static void ToiletScene()
    {
        Shopkeeping();
        LauncherFor(BathroomDecor(null), Find<CoinsManager>());
    }

    /// <summary>The bathroom's floor, toilet, wall and washing machine styles, with their shop.</summary>
    public static TRoomsWardrobeManager BathroomDecor(GameObject canvas)
    {
        Obj("TRoomsBalanceManager").Add<TRoomsBalanceManager>()
            .Set("floors", Prices<TFloorType>().Select(p => new TFloorInfo { floorType = p.type, price = p.price }).ToArray())
            .Set("toilets", Prices<ToiletType>().Select(p => new ToiletInfo { toiletType = p.type, price = p.price }).ToArray())
            .Set("walls", Prices<TWallType>().Select(p => new TWallInfo { wallType = p.type, price = p.price }).ToArray())
            .Set("machines", Prices<MachineType>().Select(p => new MachineInfo { machineType = p.type, price = p.price }).ToArray());
        // Here the image fields are floor_toilet, toilet_toilet, wall_toilet and machine_toilet,
        // placed under the given canvas, which may be null.
        return Room<TRoomsWardrobe, TRoomsWardrobeManager>(canvas, "_toilet", "floor", "toilet", "wall", "machine");
    }

    static void BedroomScene()
    {
        Shopkeeping();
        Obj("BRoomsBalanceManager").Add<BRoomsBalanceManager>()
            .Set("floors", Prices<BFloorType>().Select(p => new BFloorInfo { floorType = p.type, price = p.price }).ToArray())
            .Set("beds", Prices<BedType>().Select(p => new BedInfo { bedType = p.type, price = p.price }).ToArray())
            .Set("walls", Prices<BWallType>().Select(p => new BWallInfo { wallType = p.type, price = p.price }).ToArray())
            .Set("lamps", Prices<LampType>().Select(p => new LampInfo { lampType = p.type, price = p.price }).ToArray());
        // The bedroom has seven images, so Room sets floor_bedroom through switcher_bedroom,
        // including front_bedroom and pillow_bedroom.
        Room<BRoomsWardrobe, BRoomsWardrobeManager>(null, "_bedroom", "floor", "bed", "front", "pillow", "wall", "lamp", "switcher");
        BRoomsWardrobe wardrobe = Find<BRoomsWardrobe>();
        // Adds the numbered switcher art fields switcher_1_bedroom, switcher_2_bedroom,
        // switcher_5_bedroom and switcher_11_bedroom, one from each Art("switcherN").
        foreach (int i in new[] { 1, 2, 5, 11 })
            wardrobe.Set($"switcher_{i}_bedroom", Art("switcher" + i));
        // In this scene the Launcher gets only the CoinsManager field.
        LauncherFor(Find<CoinsManager>());
    }

    /// <summary>A room wardrobe and its manager: the room's images (floor_kitchen...) and, for each of
    /// its four parts, the price, buttons and panel that the wardrobe's fields name.</summary>
    static TManager Room<T, TManager>(GameObject parent, string room, params string[] images) where T : Component where TManager : Component
    {
        // The panel is named after the wardrobe type with Panel appended, for example
        // RoomsWardrobePanel, and is placed under parent. Every image and part panel is created
        // under it.
        GameObject panel = Obj(typeof(T).Name + "Panel", parent);
        T wardrobe = Obj(typeof(T).Name).Add<T>();
        // This roomsWardrobe field is the one that the manager's Save passes on to.
        TManager manager = Obj(typeof(TManager).Name).Add<TManager>().Set("roomsWardrobe", wardrobe);
        // The field name is the image name followed by the room suffix, so "floor" with "_kitchen"
        // gives floor_kitchen. The Image object itself is named just floor.
        foreach (string image in images)
            wardrobe.Set(image + room, Ui<Image>(image, panel));
        // The same four part names are used for every room type, the bathroom and the bedroom
        // included.
        foreach (string part in new[] { "Floor", "Fridge", "Wall", "Window" })
        {
            Controls(wardrobe, manager, panel, part, part);
            // Every part but Window takes a plural s, so the fields are panelFloors, panelFridges,
            // panelWalls and panelWindow.
            wardrobe.Set("panel" + part + (part == "Window" ? "" : "s"), Obj("Panel" + part, panel));
        }
        // The manager is returned so that a caller can mark it in LauncherFor.
        return manager;
    }

    static void TweenBasics()
    {
        var basics = Obj("Basics").Add<Basics>();
        basics.cubeA = Obj("CubeA").transform;
        basics.cubeB = Obj("CubeB").transform;
        // CubeB is moved one unit along x, so the two cubes start one unit apart.
        basics.cubeB.position = new Vector3(1, 0, 0);
    }
}
