using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class BirthTests
{
    static GameObject egg, form;
    static InputField nameField;
    static Button play;
    static Animator eggAnimator;

    static void BirthScene()
    {
        Obj("Main Camera").Add<Camera>().transform.position = new Vector3(0, 0, -10);
        GameObject.Find("Main Camera").tag = "MainCamera";
        Obj("TimeManager").Add<TimeManager>();
        Obj("SoundsManager").Add<SoundsManager>().Sound("tapEggSound", "crashEggSound");
        egg = Obj("Egg");
        egg.tag = "Egg";
        egg.Add<SphereCollider>();
        egg.Add<EggBehavior>();
        form = Obj("CanvasInputName", null, false);
        nameField = Ui<InputField>("InputName", form);
        play = Btn("Button_Play", form);
        eggAnimator = Obj("EggAnimator").Add<Animator>();
        Obj("BirthSceneManager").Add<BirthSceneManager>().Set("eggObject", egg).Set("eggObject_2", Obj("Egg_2"))
            .Set("eggAnim", eggAnimator).Set("canvasInputName", form).Set("nameInputField", nameField).Set("playButton", play);
    }

    [Fact]
    public void ThreeTapsHatchTheEggAndANameStartsTheGame()
    {
        Open("BirthScene", BirthScene);
        Host.Pointer(new Vector3(540, 960));
        Host.Click(egg);
        Host.Click(egg);
        Assert.False(eggAnimator.GetBool("eggBreak"));
        Host.Click(egg);
        Assert.True(eggAnimator.GetBool("eggBreak"));
        Assert.Equal(4, Find<SoundsManager>().Played());
        Host.Frame();
        Assert.False(form.activeSelf);
        eggAnimator.Play("Idle_Moy");
        Host.Frame();
        Assert.True(form.activeSelf);
        Assert.False(egg.activeSelf);
        Assert.False(play.interactable);
        nameField.text = "Moy";
        Host.Frame();
        Assert.True(play.interactable);

        Host.Press("BirthSceneManager.SetPlayerName");
        Assert.Equal("Moy", PlayerPrefs.GetString("NAME"));
        Assert.Equal(0.5f, PlayerPrefs.GetFloat("IMAGE_SLEEP_PROGRESS"));
        Assert.Equal(TimeManager.Instance.timeEnter, PlayerPrefs.GetFloat("TIME_EXIT"));
        Reload("BirthScene", BirthScene);
        Host.Frame();
        Assert.Equal("MainScene", Host.Scene);
        Load("MainScene", Build);
        Assert.Equal(0.5f, MainNeedsManager.Instance.imageNeedsFood.fillAmount, 3);
        Assert.Equal(500, CoinsManager.Instance.coins);
    }

    [Fact]
    public void TheSettingsResetWipesTheSaves()
    {
        Open("MainScene", () => Obj("Settings").Add<SettingsManager>(), ("NAME", "Moy"), ("COINS", 80));
        Host.Press("SettingsManager.ResetGame");
        Host.Frame();
        Assert.Equal("BirthScene", Host.Scene);
        Load("BirthScene", BirthScene);
        SettingsManager.canResetGame = false;
        Host.Frame();
        Assert.Equal("BirthScene", Host.Scene);
        Assert.False(PlayerPrefs.HasKey("COINS"));
    }
}
