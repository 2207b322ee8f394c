/*
 * Drives the birth scene through Host. Three taps hatch the egg and show the name form. A typed
 * name enables the play button, which saves the first stats and leads to MainScene. A settings
 * reset wipes the saves and returns to the birth scene.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class BirthTests
{
    [Fact]
    public void ThreeTapsHatchTheEggAndANameStartsTheGame()
    {
        Open("BirthScene");
        GameObject egg = Host.Find("Egg"), form = Host.Find("CanvasInputName");
        Animator eggAnimator = Component<Animator>("EggAnimator");
        Button play = Component<Button>("Button_Play");
        Host.Click(egg);
        Host.Click(egg);
        Assert.False(eggAnimator.GetBool("eggBreak"));
        Host.Click(egg);
        Assert.True(eggAnimator.GetBool("eggBreak"));
        Assert.Equal(4, Find<SoundsManager>().Played());
        Assert.False(form.activeSelf);
        // The name form appears only after a frame passes, not at the moment of the third tap.
        Host.Frame();
        Assert.True(form.activeSelf);
        Assert.False(egg.activeSelf);
        Assert.False(play.interactable);
        // Pressing play while it is not interactable must save no name.
        Host.Press(play.gameObject);
        Assert.False(PlayerPrefs.HasKey("NAME"));
        Component<InputField>("InputName").text = "Moy";
        Host.Frame();
        Assert.True(play.interactable);

        Host.Press(play.gameObject);
        Assert.Equal("Moy", PlayerPrefs.GetString("NAME"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("IMAGE_SLEEP_PROGRESS"));
        Assert.Equal(TimeManager.Instance.timeEnter, PlayerPrefs.GetFloat("TIME_EXIT"));
        Reload("BirthScene");
        Assert.Equal("MainScene", Host.Scene);
        Host.Frame();
        // The 3 is xUnit's precision in decimal places, so 0.5 is matched after rounding to three
        // decimals.
        Assert.Equal(0.5f, MainNeedsManager.Instance.imageNeedsFood.fillAmount, 3);
        Assert.Equal(500, CoinsManager.Instance.coins);
    }

    [Fact]
    public void TheSettingsResetWipesTheSaves()
    {
        Home(("NAME", "Moy"), ("COINS", 80));
        Host.Press("SettingsManager.ResetGame");
        Host.Frame();
        Assert.Equal("BirthScene", Host.Scene);
        SettingsManager.canResetGame = false;
        Host.Frame();
        Assert.Equal("BirthScene", Host.Scene);
        Assert.False(PlayerPrefs.HasKey("COINS"));
    }
}
