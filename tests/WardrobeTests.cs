/*
 * Runs one shared purchase script, BuysEquipsAndKeeps, against the pet wardrobe and three room
 * wardrobes. Each test passes the scene, the wardrobe type name, the parts of the field and
 * handler names, and a function that reads what is shown. Buttons and texts are found by names
 * built from those parts, and handlers are pressed as type name plus method, so the parts must
 * match the component's members. The bedroom test goes on to check the lamp switcher, then saves a
 * bed bought just before quitting.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class WardrobeTests
{
    /// <summary>
    /// Reads the named member of the wardrobe and casts it to Button.
    /// </summary>
    static Button Field(Component wardrobe, string name) => (Button)wardrobe.Get(name);

    /// <summary>Browses to item 1 (price 50), buys it, fails to buy item 2 (price 100) with too few
    /// coins, comes back, reloads the scene to find item 1 worn, then unequips it.</summary>
    static void BuysEquipsAndKeeps(string scene, string wardrobeType, string part, string single, Func<string> worn, string first)
    {
        Open(scene);
        Component wardrobe = Component<MonoBehaviour>(wardrobeType);
        Button prev = Field(wardrobe, "prev" + single + "Button"), next = Field(wardrobe, "next" + single + "Button");
        Button buy = Field(wardrobe, "buyButton" + part), unEquip = Field(wardrobe, "unEquipButton" + part);
        // At item 0, Prev is off and Buy is hidden; pressing Buy doesn't change the 500 coins.
        Assert.False(prev.interactable);
        Assert.False(buy.gameObject.activeSelf);
        Host.Press(wardrobeType + ".Buy" + single);
        Assert.Equal(500, CoinsManager.Instance.coins);

        // Item 1 costs 50. A second Buy doesn't charge again, one sound plays, and Unequip
        // appears.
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
        // 99 coins is one short of item 2, so the purchase fails and Buy stays enabled.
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
        // Back at the owned item 1, Buy is disabled.
        Host.Press(wardrobeType + ".Next" + single);
        Assert.False(buy.interactable);

        // Pause saves before the reload, and item 1 is still worn. Unequip destroys the wardrobe
        // component a frame later, and the next frame shows Default.
        Host.Pause(true);
        Reload(scene);
        Assert.Equal(first, worn());
        wardrobe = Component<MonoBehaviour>(wardrobeType);
        Host.Press(wardrobeType + ".UnEquip" + single);
        Host.Frame();
        Assert.False(wardrobe);
        Host.Frame();
        Assert.Equal("Default", worn());
        Assert.Equal(99, CoinsManager.Instance.coins);
    }

    [Fact]
    public void PetWardrobeColors() =>
        BuysEquipsAndKeeps("WardrobeScene", "Wardrobe", "Color", "Color", () => Pet.GetComponent<Renderer>().material.mainTexture.name, "Yellow");

    [Fact]
    public void PetWardrobeOutwear() =>
        BuysEquipsAndKeeps("WardrobeScene", "Wardrobe", "Skirts", "Skirt",
            () => Pet.transform.Cast<Transform>().FirstOrDefault(t => t.name.StartsWith("Outwear") && t.gameObject.activeSelf)?.name ?? "Default", "Outwear_1");

    [Fact]
    public void KitchenFloors() =>
        BuysEquipsAndKeeps("WardrobeRoomsScene_Kitchen", "RoomsWardrobe", "Floor", "Floor", () => Find<RoomsWardrobe>().floor_kitchen.sprite.name, "Floor_1");

    [Fact]
    public void BathroomToilets() =>
        BuysEquipsAndKeeps("WardrobeRoomsScene_Toilet", "TRoomsWardrobe", "Fridge", "Fridge", () => Find<TRoomsWardrobe>().toilet_toilet.sprite.name, "Toilet_1");

    [Fact]
    public void BedroomLampsMoveTheirSwitcher()
    {
        BuysEquipsAndKeeps("WardrobeRoomsScene_Bedroom", "BRoomsWardrobe", "Window", "Window", () => Find<BRoomsWardrobe>().lamp_bedroom.sprite.name, "Lamp_1");
        BRoomsWardrobe bedroom = Find<BRoomsWardrobe>();
        Assert.Equal("switcher1", bedroom.switcher_bedroom.sprite.name);
        // The switcher follows the lamp: lamp 2 shows switcher2 at y 19.5, and the next lamp hides
        // it.
        bedroom.NextWindow();
        Assert.Equal("switcher2", bedroom.switcher_bedroom.sprite.name);
        Assert.Equal(19.5f, bedroom.switcher_bedroom.rectTransform.localPosition.y, 3);
        bedroom.NextWindow();
        Assert.False(bedroom.switcher_bedroom.enabled);
        // Buys bed item 1. Quit saves it under ROOMS_WARDROBE_BED, and after reload it shows as
        // Blanket_1.
        bedroom.NextFridge();
        bedroom.BuyFridge();
        Host.Quit();
        Assert.Equal(1, PlayerPrefs.GetInt("ROOMS_WARDROBE_BED"));
        Reload("WardrobeRoomsScene_Bedroom");
        Assert.Equal("Blanket_1", Find<BRoomsWardrobe>().bed_bedroom.sprite.name);
    }
}
