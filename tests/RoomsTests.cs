using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class LevelTests
{
    static Button continueButton;

    static void LevelUpScene()
    {
        Obj("PlayerInfoManager").Add<PlayerInfoManager>();
        continueButton = Btn("Button_Continue");
        continueButton.gameObject.SetActive(false);
        Obj("LevelUpManager").Add<LevelUpManager>().Set("fadeImage", Ui<Image>("Fade")).Set("buttonContinue", continueButton);
    }

    [Fact]
    public void AFullProgressBarLevelsThePetUp()
    {
        Home(("LEVEL", 4));
        ProgressBarManager.Instance.ProgressBarUpdate(200f);
        Assert.Equal(0.5f, ProgressBarManager.Instance.progressBar.fillAmount);
        ProgressBarManager.Instance.ProgressBarUpdate(200f);
        Host.Run(0.5f);
        Assert.Equal("LevelUpScene", Host.Scene);
        Load("LevelUpScene", LevelUpScene);
        Assert.Equal(5, PlayerPrefs.GetInt("LEVEL"));
        Host.Run(2.9f);
        Assert.False(continueButton.gameObject.activeSelf);
        Host.Run(0.2f);
        Assert.True(continueButton.gameObject.activeSelf);
        Reload("MainScene", Build);
        Assert.Equal(0f, ProgressBarManager.Instance.progressBar.fillAmount);
    }

    [Fact]
    public void TheLevelStopsAtAThousand()
    {
        Open("LevelUpScene", LevelUpScene, ("LEVEL", 1000));
        Assert.Equal(1000, PlayerInfoManager.Instance.levelPlayer);
        Open("LevelUpScene", LevelUpScene);
        Assert.Equal(2, PlayerPrefs.GetInt("LEVEL"));
    }

    [Theory]
    [InlineData(0, 0, 3623f)]
    [InlineData(12, 11, 2041f)]
    [InlineData(30, 29, 244f)]
    public void TheLevelMapHighlightsTheSavedLevel(int level, int highlighted, float scroll)
    {
        Sprite normal = Art("level"), current = Art("current");
        GameObject content = null;
        GameObject[] images = null;
        Open("LevelMap", () =>
        {
            content = Obj("Content");
            images = Enumerable.Range(0, 30).Select(i => { var g = Obj("Level", content); g.Add<Image>(); Ui<Text>("Number", g); return g; }).ToArray();
            Obj("LevelMapManager").Add<LevelMapManager>().Set("content", content).Set("levelImages", images)
                .Set("spriteDefault", normal).Set("spriteCurrentLevel", current);
        }, ("LEVEL", level));
        Assert.Equal(Enumerable.Range(0, 30).Select(i => i == highlighted ? current : normal), images.Select(g => g.GetComponent<Image>().sprite));
        Assert.Equal("7", images[6].GetComponentInChildren<Text>().text);
        Assert.Equal(scroll, content.GetComponent<RectTransform>().anchoredPosition.y);
    }
}

public class RoomsTests
{
    static Sprite[] machineSprites;
    static GameObject openButton, closeButton;

    public static void Bathroom()
    {
        WardrobeTests.Shopkeeping();
        Obj("TRoomsBalanceManager").Add<TRoomsBalanceManager>()
            .Set("floors", Prices<TFloorType>().Select(p => new TFloorInfo { floorType = p.type, price = p.price }).ToArray())
            .Set("toilets", Prices<ToiletType>().Select(p => new ToiletInfo { toiletType = p.type, price = p.price }).ToArray())
            .Set("walls", Prices<TWallType>().Select(p => new TWallInfo { wallType = p.type, price = p.price }).ToArray())
            .Set("machines", Prices<MachineType>().Select(p => new MachineInfo { machineType = p.type, price = p.price }).ToArray());
        TRoomsWardrobe wardrobe = WardrobeTests.Room<TRoomsWardrobe>("_toilet", "floor", "toilet", "wall", "machine");
        Obj("TRoomsWardrobeManager").Add<TRoomsWardrobeManager>().Set("roomsWardrobe", wardrobe);
        machineSprites = Enumerable.Range(0, 22).Select(i => Art("machine" + i)).ToArray();
        var machine = Obj("WashMachine").Add<WashMachineBehavior>().Set("washMachine", Ui<Image>("Machine"))
            .Set("buttonOpen", Btn("Button_Open")).Set("buttonClose", Btn("Button_Close"));
        for (int i = 1; i <= 11; i++)
            machine.Set("washMachineOpen_" + i, machineSprites[2 * i - 2]).Set("washMachineClosed_" + i, machineSprites[2 * i - 1]);
    }

    [Fact]
    public void TheWashingMachineShowsTheChosenMachineStyle()
    {
        Open("MainScene", Bathroom, ("ROOMS_WARDROBE_MACHINE", 3));
        Image machine = (Image)Find<WashMachineBehavior>().Get("washMachine");
        Host.Press("WashMachineBehavior.OpenMachine");
        Assert.Same(machineSprites[6], machine.sprite);
        Assert.True(GameObject.Find("Button_Close"));
        Host.Press("WashMachineBehavior.CloseMachine");
        Assert.Same(machineSprites[7], machine.sprite);
        Assert.False(GameObject.Find("Button_Close"));
    }

    [Fact]
    public void ButtonSpritesSwapAndReset()
    {
        Sprite kitchen = Art("kitchen"), active = Art("active"), normal = Art("normal");
        ButtonSwap swap = null;
        Open("MainScene", () =>
        {
            Obj("Buttons").Add<ButtonsSpriteManager>().Set("buttonKitchen", Btn("Kitchen")).Set("buttonToilet", Btn("Toilet")).Set("buttonBedroom", Btn("Bedroom"));
            GameObject menu = Obj("Menu");
            menu.Add<ResetButtonGraphics>();
            swap = Btn("Swap", menu).gameObject.Add<ButtonSwap>().Set("activeImg", active);
            swap.GetComponent<Image>().sprite = normal;
        });
        Find<ButtonsSpriteManager>().SetSpriteKitchen(kitchen);
        Assert.Same(kitchen, GameObject.Find("Kitchen").GetComponent<Image>().sprite);
        swap.SetActiveImage();
        Assert.Same(active, swap.GetComponent<Image>().sprite);
        Find<ResetButtonGraphics>().SetDefaultImage();
        Assert.Same(normal, swap.GetComponent<Image>().sprite);
    }
}
