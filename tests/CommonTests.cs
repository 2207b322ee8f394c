using System.Linq;
using DG.Tweening;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class CommonTests
{
    static MinigamesBackgroundSound Music() =>
        Obj("BackgroundMusic").Add<MinigamesBackgroundSound>().Sound("backgroundMusic");

    [Fact]
    public void BackgroundMusicFadesInStaysSingleAndLeavesInMainScene()
    {
        Open("MiniGame_Spikes", () => Music());
        AudioSource source = Find<MinigamesBackgroundSound>().GetComponent<AudioSource>();
        Assert.Equal("backgroundMusic", source.clip.name);
        Host.Run(0.2f);
        Assert.Equal(0.3f, source.volume, 3);
        SceneManager.LoadScene("MiniGame_Kong");
        Host.Frame();
        Load("MiniGame_Kong", () => Music());
        Host.Frame();
        Assert.Single(Host.Objects, g => g.name == "BackgroundMusic");
        Assert.True(source);
        SceneManager.LoadScene("MainScene");
        Host.Frame();
        Host.Frame();
        Assert.DoesNotContain(Host.Objects, g => g.name == "BackgroundMusic");

        Open("MiniGame_Spikes", () => Music(), ("MUTE", 1));
        Host.Run(0.2f);
        Assert.Empty(Find<MinigamesBackgroundSound>().GetComponent<AudioSource>().played);
    }

    [Fact]
    public void ButtonSoundsCoinsBobbingAndPauseInTheMinigames()
    {
        GameObject coin = null;
        Open("MiniGame_DoodleJump", () =>
        {
            MinigameTests.Common();
            Obj("ButtonSound").Add<ButtonSoundManager>().Sound("buttonSound");
            coin = Obj("Coin");
            coin.Add<CoinsAnimation>();
            Obj("DoodleJumpManager").Add<DoodleJumpManager>().Set("playButton", Btn("Button_Again")).Set("homeButton", Btn("Button_Home"))
                .Set("pauseButton", Btn("Button_Pause")).Set("pausePanel", Obj("PausePanel", null, false));
        }, ("COINS", 7));
        Host.Press("ButtonSoundManager.ButtonSoundClick");
        Assert.Equal(1, Find<ButtonSoundManager>().Played());
        Host.Run(0.4f);
        Assert.InRange(coin.transform.position.y, 0.15f, 0.2f);
        Host.Run(1.5f);
        Assert.True(coin.transform.position.y < 0f);

        Host.Press("Button_Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameObject.Find("PausePanel"));
        Host.Press(MinigameTests.Continue.gameObject);
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameObject.Find("PausePanel"));
        MinigamesCoinsManager.Instance.CurrentCoins = 3;
        Assert.Equal("10", ((Text)Find<MinigamesStatsPanel>().Get("totalCoins")).text);
        Host.Press("Button_Again");
        Assert.Equal(10, PlayerPrefs.GetInt("COINS"));
    }

    [Fact]
    public void AdsLoadAnInterstitialAtStartAndMakeOneBanner()
    {
        Open("MainScene", () => Obj("AdsManager").Add<AdsManager>());
        var interstitial = (InterstitialAd)AdsManager.Instance.Get("interstitial");
        Assert.True(interstitial.IsLoaded());
        AdsManager.Instance.ShowInterstitial();
        Assert.Equal(1, interstitial.Shown);
        var notLoaded = new InterstitialAd("unit");
        AdsManager.Instance.Set("interstitial", notLoaded).ShowInterstitial();
        Assert.Equal(0, notLoaded.Shown);
        int banners = BannerView.Made;
        AdsManager.Instance.ShowBanner();
        AdsManager.Instance.ShowBanner();
        Assert.Equal(banners + 1, BannerView.Made);
        SceneManager.LoadScene("MiniGame_Kong");
        Host.Frame();
        Assert.True(AdsManager.Instance);
    }

    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, actual.ToString());

    [Fact]
    public void TweenSamplesMoveBackAndForthAndRunTheirSequence()
    {
        Transform a = null, b = null, target = null;
        Open("Samples", () =>
        {
            var basics = Obj("Basics").Add<Basics>();
            basics.cubeA = a = Obj("CubeA").transform;
            basics.cubeB = b = Obj("CubeB").transform;
            b.position = new Vector3(1, 0, 0);
            Obj("Sequences").Add<Sequences>().target = target = Obj("Target").transform;
        });
        Host.Run(1f);
        Near(new Vector3(-2, 2, 0), a.position);
        Near(new Vector3(-1, 2, 0), b.position);
        Assert.Equal(2f, target.position.y, 3);
        Assert.Equal(135f, target.eulerAngles.y, 1);
        Assert.Equal(1f, target.localScale.y, 3);
        Host.Run(1f);
        Near(Vector3.zero, a.position);
        Assert.Equal(0.2f, target.localScale.y, 3);
        Assert.Equal(4f, target.position.x, 3);
        Host.Run(2f);
        Near(Vector3.zero, target.position);
        Assert.Equal(1f, target.localScale.y, 3);
        Host.Run(2f);
        Assert.Equal(4f, target.position.x, 3);
        Host.Run(2.5f);
        Near(Vector3.zero, target.position);
        Assert.Equal(1f, target.localScale.y, 3);
        Assert.NotEqual(Vector3.zero, a.position);
    }
}
