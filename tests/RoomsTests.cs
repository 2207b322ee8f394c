/*
 * Checks level-up from the progress bar, the level cap, the level map, the washing machine style
 * and room button sprites. Each test opens a scene with saved values, then reads sprites,
 * positions and PlayerPrefs.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class LevelTests
{
    [Fact]
    public void AFullProgressBarLevelsThePetUp()
    {
        Home(("LEVEL", 4));
        // At level 4 each update of 200 adds 0.5, so two updates fill the bar and LevelUpScene
        // loads a few frames later.
        ProgressBarManager.Instance.ProgressBarUpdate(200f);
        Assert.Equal(0.5f, ProgressBarManager.Instance.progressBar.fillAmount);
        ProgressBarManager.Instance.ProgressBarUpdate(200f);
        while (Host.Scene == "MainScene")
            Host.Frame();
        Assert.Equal("LevelUpScene", Host.Scene);
        Host.Frame();
        // The level is saved as 5. Continue appears between 2.9 and 3.1 seconds, and back home the
        // bar starts empty.
        Assert.Equal(5, PlayerPrefs.GetInt("LEVEL"));
        GameObject continueButton = Host.Find("Button_Continue");
        Host.Run(2.9f);
        Assert.False(continueButton.activeSelf);
        Host.Run(0.2f);
        Assert.True(continueButton.activeSelf);
        Reload("MainScene");
        Assert.Equal(0f, ProgressBarManager.Instance.progressBar.fillAmount);
    }

    [Fact]
    public void TheLevelStopsAtAThousand()
    {
        Open("LevelUpScene", ("LEVEL", 1000));
        Assert.Equal(1000, PlayerInfoManager.Instance.levelPlayer);
        // Level 1000 stays at 1000. With no saved level, the scene saves 2.
        Open("LevelUpScene");
        Assert.Equal(2, PlayerPrefs.GetInt("LEVEL"));
    }

    [Theory]
    [InlineData(0, 0, 3623f)]
    [InlineData(12, 11, 2041f)]
    [InlineData(30, 29, 244f)]
    public void TheLevelMapHighlightsTheSavedLevel(int level, int highlighted, float scroll)
    {
        // Thirty markers. Level 0 highlights index 0, and levels 12 and 30 highlight the index one
        // below. Each row expects its own scroll offset.
        Home(("LEVEL", level));
        var images = (GameObject[])Find<LevelMapManager>().Get("levelImages");
        Assert.Equal(Enumerable.Range(0, 30).Select(i => i == highlighted ? "level_current" : "level"), images.Select(g => g.GetComponent<Image>().sprite.name));
        Assert.Equal("7", images[6].GetComponentInChildren<Text>().text);
        Assert.Equal(new Vector2(0, scroll), Component<RectTransform>("LevelMapContent").anchoredPosition);
    }
}

public class RoomsTests
{
    [Fact]
    public void TheWashingMachineShowsTheChosenMachineStyle()
    {
        // Machine style 3 shows sprites numbered 4, open and closed, and the close button exists
        // only while the machine is open.
        Home(("ROOMS_WARDROBE_MACHINE", 3));
        Image machine = Component<Image>("Machine");
        Host.Press("WashMachineBehavior.OpenMachine");
        Assert.Equal("machine_open_4", machine.sprite.name);
        Assert.True(GameObject.Find("Button_CloseMachine"));
        Host.Press("WashMachineBehavior.CloseMachine");
        Assert.Equal("machine_closed_4", machine.sprite.name);
        Assert.False(GameObject.Find("Button_CloseMachine"));
    }

    [Fact]
    public void ButtonSpritesSwapAndReset()
    {
        Home();
        Host.Press("ButtonsSpriteManager.SetSpriteKitchen:kitchen");
        Assert.Equal("kitchen", Component<Image>("Button_Kitchen").sprite.name);
        // Selecting the toilet marks it active and puts the kitchen button back to its default
        // sprite.
        Host.Press("Button_Toilet");
        Assert.Equal("Button_Toilet_active", Component<Image>("Button_Toilet").sprite.name);
        Assert.Equal("Button_Kitchen", Component<Image>("Button_Kitchen").sprite.name);
    }
}
