using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class WardrobeTests
{
    public static void Shopkeeping()
    {
        Obj("Main Camera").Add<Camera>().tag = "MainCamera";
        Obj("CoinsManager").Add<CoinsManager>();
        Obj("SoundsManager").Add<SoundsManager>().Sound("purchaseSound");
    }

    static void PetWardrobe()
    {
        Shopkeeping();
        Pet = Obj("Pet");
        Pet.Add<Renderer>();
        BuildWardrobe(Obj("Canvas"), Pet.Add<Animator>());
        Obj("Launcher").Add<Launcher>().Set("wardrobeManager", Find<WardrobeManager>()).Set("coinsManager", Find<CoinsManager>());
    }

    static void Kitchen()
    {
        Shopkeeping();
        Obj("RoomsBalanceManager").Add<RoomsBalanceManager>()
            .Set("floors", Prices<FloorType>().Select(p => new FloorInfo { floorType = p.type, price = p.price }).ToArray())
            .Set("fridges", Prices<FridgeType>().Select(p => new FridgeInfo { fridgeType = p.type, price = p.price }).ToArray())
            .Set("walls", Prices<WallType>().Select(p => new WallInfo { wallType = p.type, price = p.price }).ToArray())
            .Set("windows", Prices<WindowType>().Select(p => new WindowInfo { windowType = p.type, price = p.price }).ToArray());
        Room<RoomsWardrobe>("_kitchen", "floor", "fridge", "wall", "window");
        Obj("RoomsWardrobeManager").Add<RoomsWardrobeManager>().Set("roomsWardrobe", Find<RoomsWardrobe>());
    }

    static void Bedroom()
    {
        Shopkeeping();
        Obj("BRoomsBalanceManager").Add<BRoomsBalanceManager>()
            .Set("floors", Prices<BFloorType>().Select(p => new BFloorInfo { floorType = p.type, price = p.price }).ToArray())
            .Set("beds", Prices<BedType>().Select(p => new BedInfo { bedType = p.type, price = p.price }).ToArray())
            .Set("walls", Prices<BWallType>().Select(p => new BWallInfo { wallType = p.type, price = p.price }).ToArray())
            .Set("lamps", Prices<LampType>().Select(p => new LampInfo { lampType = p.type, price = p.price }).ToArray());
        var wardrobe = Room<BRoomsWardrobe>("_bedroom", "floor", "bed", "front", "pillow", "wall", "lamp", "switcher");
        foreach (int i in new[] { 1, 2, 5, 11 })
            wardrobe.Set($"switcher_{i}_bedroom", Art("switcher" + i));
        Obj("BRoomsWardrobeManager").Add<BRoomsWardrobeManager>().Set("roomsWardrobe", wardrobe);
    }

    public static T Room<T>(string room, params string[] images) where T : Component
    {
        GameObject panel = Obj("Panel");
        T wardrobe = Obj(typeof(T).Name).Add<T>();
        foreach (string image in images)
            wardrobe.Set(image + room, Ui<Image>(image, panel));
        foreach (string part in new[] { "Floor", "Fridge", "Wall", "Window" })
        {
            Controls(wardrobe, panel, part, part);
            wardrobe.Set("panel" + part + (part == "Window" ? "" : "s"), Obj("Panel" + part, panel));
        }
        return wardrobe;
    }

    static Button Field(Component wardrobe, string name) => (Button)wardrobe.Get(name);

    /// <summary>Browses to item 1 (price 50), buys it, fails to buy item 2 (price 100) with too few
    /// coins, comes back, reloads the scene to find item 1 worn, then unequips it.</summary>
    static void BuysEquipsAndKeeps(Action scene, string wardrobeType, string part, string single, Func<string> worn, string first)
    {
        Open("Wardrobe", scene);
        Component wardrobe = Host.Objects.SelectMany(g => new[] { g.GetComponent<MonoBehaviour>() }).First(c => c != null && c.GetType().Name == wardrobeType);
        Button prev = Field(wardrobe, "prev" + single + "Button"), next = Field(wardrobe, "next" + single + "Button");
        Button buy = Field(wardrobe, "buyButton" + part), unEquip = Field(wardrobe, "unEquipButton" + part);
        Assert.False(prev.interactable);
        Assert.False(buy.gameObject.activeSelf);
        Host.Press(wardrobeType + ".Buy" + single);
        Assert.Equal(500, CoinsManager.Instance.coins);

        Host.Press(wardrobeType + ".Next" + single);
        Assert.True(prev.interactable);
        Assert.Equal("50", ((Text)wardrobe.Get("textPrice" + part)).text);
        Assert.True(buy.interactable);
        Host.Press(wardrobeType + ".Buy" + single);
        Host.Press(wardrobeType + ".Buy" + single);
        Assert.Equal(450, CoinsManager.Instance.coins);
        Assert.Equal(1, Find<SoundsManager>().Played());
        Assert.True(unEquip.gameObject.activeSelf);

        Host.Press(wardrobeType + ".Next" + single);
        CoinsManager.Instance.coins = 99;
        Host.Press(wardrobeType + ".Buy" + single);
        Assert.Equal(99, CoinsManager.Instance.coins);
        Assert.True(buy.interactable);
        for (int i = 0; i < 30; i++)
            Host.Press(wardrobeType + ".Next" + single);
        Assert.False(next.interactable);
        for (int i = 0; i < 30; i++)
            Host.Press(wardrobeType + ".Prev" + single);
        Assert.False(prev.interactable);
        Host.Press(wardrobeType + ".Next" + single);
        Assert.False(buy.interactable);

        Host.Pause(true);
        Reload("Wardrobe", scene);
        Assert.Equal(first, worn());
        Host.Press(wardrobeType + ".UnEquip" + single);
        Host.Frame();
        Assert.Empty(Host.Objects.Where(g => g.name == wardrobeType));
        Load("Wardrobe", scene);
        Assert.Equal("Default", worn());
        Assert.Equal(99, CoinsManager.Instance.coins);
    }

    [Fact]
    public void PetWardrobeColors() =>
        BuysEquipsAndKeeps(PetWardrobe, "Wardrobe", "Color", "Color", () => Pet.GetComponent<Renderer>().material.mainTexture.name, "Yellow");

    [Fact]
    public void PetWardrobeOutwear() =>
        BuysEquipsAndKeeps(PetWardrobe, "Wardrobe", "Skirts", "Skirt",
            () => Pet.transform.Cast<Transform>().FirstOrDefault(t => t.name.StartsWith("Outwear") && t.gameObject.activeSelf)?.name ?? "Default", "Outwear_1");

    [Fact]
    public void KitchenFloors() =>
        BuysEquipsAndKeeps(Kitchen, "RoomsWardrobe", "Floor", "Floor", () => Find<RoomsWardrobe>().floor_kitchen.sprite.name, "Floor_1");

    [Fact]
    public void BathroomToilets() =>
        BuysEquipsAndKeeps(RoomsTests.Bathroom, "TRoomsWardrobe", "Fridge", "Fridge", () => Find<TRoomsWardrobe>().toilet_toilet.sprite.name, "Toilet_1");

    [Fact]
    public void BedroomLampsMoveTheirSwitcher()
    {
        BuysEquipsAndKeeps(Bedroom, "BRoomsWardrobe", "Window", "Window", () => Find<BRoomsWardrobe>().lamp_bedroom.sprite.name, "Lamp_1");
        BRoomsWardrobe bedroom = Find<BRoomsWardrobe>();
        Assert.Equal("switcher1", bedroom.switcher_bedroom.sprite.name);
        bedroom.NextWindow();
        Assert.Equal("switcher2", bedroom.switcher_bedroom.sprite.name);
        Assert.Equal(19.5f, bedroom.switcher_bedroom.rectTransform.localPosition.y, 3);
        bedroom.NextWindow();
        Assert.False(bedroom.switcher_bedroom.enabled);
    }
}
