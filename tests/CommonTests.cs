/*
 * Checks pieces shared across scenes by driving Host. Minigame music fades in, stays single across
 * a scene change, is gone in MainScene and is silent when MUTE is set. Button sounds, the bobbing
 * coin icon and the pause panel are covered, along with the ad manager's interstitial reload and
 * single banner. The tween sample scenes are checked for positions, rotations and scales over
 * time.
 */
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class CommonTests
{
    [Fact]
    public void BackgroundMusicFadesInStaysSingleAndLeavesInMainScene()
    {
        Open("MiniGame_Spikes");
        AudioSource source = Find<MinigamesBackgroundSound>().GetComponent<AudioSource>();
        Assert.Equal("backgroundMusic", source.clip.name);
        Host.Run(0.2f);
        // After 0.2 seconds the music has faded in to a volume of 0.3, with the check rounded to
        // three decimals.
        Assert.Equal(0.3f, source.volume, 3);
        Reload("MiniGame_Kong");
        Assert.Single(Host.Objects, g => g.name == "BackgroundMusic");
        // The Unity object test is false once an object is destroyed, so this checks that the same
        // source survived the move to another minigame.
        Assert.True(source);
        Reload("MainScene");
        Assert.DoesNotContain(Host.Objects, g => g.name == "BackgroundMusic");

        Open("MiniGame_Spikes", ("MUTE", 1));
        Host.Run(0.2f);
        Assert.Empty(Find<MinigamesBackgroundSound>().GetComponent<AudioSource>().played);
    }

    [Fact]
    public void ButtonSoundsCoinsBobbingAndPauseInTheMinigames()
    {
        Open("MiniGame_DoodleJump", ("COINS", 7));
        GameObject coin = Host.Find("CoinIcon");
        Host.Press("ButtonSoundManager.ButtonSoundClick");
        Assert.Equal(1, Find<ButtonSoundManager>().Played());
        Host.Run(0.4f);
        // At 0.4 seconds the icon has risen to between 0.15 and 0.2; after another 1.5 seconds it
        // must be below 0, so it moves both up and down.
        Assert.InRange(coin.transform.position.y, 0.15f, 0.2f);
        Host.Run(1.5f);
        Assert.True(coin.transform.position.y < 0f);

        Host.Press("Button_Pause");
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GameObject.Find("PausePanel"));
        Host.Press("Button_Continue");
        Assert.Equal(1f, Time.timeScale);
        Assert.False(GameObject.Find("PausePanel"));
        MinigamesCoinsManager.Instance.CurrentCoins = 3;
        // The total shows the saved 7 coins plus the 3 earned in the run, giving "10".
        Assert.Equal("10", Component<Text>("TotalCoins").text);
        Host.Press("Button_Pause");
        Host.Press("Button_Restart");
        // Restarting from the pause panel stores that total of 10 under COINS.
        Assert.Equal(10, PlayerPrefs.GetInt("COINS"));
    }

    [Fact]
    public void AdsLoadAnInterstitialAtStartAndMakeOneBanner()
    {
        Open("BirthScene");
        var interstitial = (InterstitialAd)AdsManager.Instance.Get("interstitial");
        Assert.True(interstitial.IsLoaded());
        AdsManager.Instance.ShowInterstitial();
        Assert.Equal(1, interstitial.Shown);
        // Showing an interstitial replaces it with a new one that is already loaded, so each ad is
        // shown at most once.
        var next = (InterstitialAd)AdsManager.Instance.Get("interstitial");
        Assert.True(next.IsLoaded());
        AdsManager.Instance.ShowInterstitial();
        Assert.Equal(1, next.Shown);
        var notLoaded = new InterstitialAd("unit");
        // Set returns the manager, so the call can be chained; an ad that never loaded must not be
        // shown.
        AdsManager.Instance.Set("interstitial", notLoaded).ShowInterstitial();
        Assert.Equal(0, notLoaded.Shown);
        int banners = BannerView.Made;
        AdsManager.Instance.ShowBanner();
        AdsManager.Instance.ShowBanner();
        // Two banner requests must build only one new BannerView.
        Assert.Equal(banners + 1, BannerView.Made);
        Reload("MiniGame_Kong");
        Assert.True(AdsManager.Instance);
    }

    /// <summary>
    /// Vectors count as equal within a distance of 0.01, and the actual value is printed when the
    /// check fails.
    /// </summary>
    static void Near(Vector3 expected, Vector3 actual) => Assert.True(Vector3.Distance(expected, actual) < 0.01f, actual.ToString());

    [Fact]
    public void TweenSamplesMoveBackAndForthAndRunTheirSequence()
    {
        Open("Basics");
        Transform a = Host.Find("CubeA").transform, b = Host.Find("CubeB").transform;
        Host.Run(1f);
        Near(new Vector3(-2, 2, 0), a.position);
        Near(new Vector3(-1, 2, 0), b.position);
        Host.Run(1f);
        Near(Vector3.zero, a.position);
        Host.Run(6.5f);
        // After 8.5 seconds cube A has left the origin again, showing the tween keeps going back
        // and forth rather than stopping.
        Assert.NotEqual(Vector3.zero, a.position);

        Open("Sequences");
        Transform target = Host.Find("Target").transform;
        Host.Run(1f);
        Assert.Equal(2f, target.position.y, 3);
        // The final argument is the number of decimal places, so 135 degrees is checked to one
        // decimal.
        Assert.Equal(135f, target.eulerAngles.y, 1);
        Assert.Equal(1f, target.localScale.y, 3);
        Host.Run(1f);
        Assert.Equal(0.2f, target.localScale.y, 3);
        Assert.Equal(4f, target.position.x, 3);
        Host.Run(2f);
        Near(Vector3.zero, target.position);
        Assert.Equal(1f, target.localScale.y, 3);
        // The sequence repeats, reaching x = 4 again two seconds after it returned to the origin.
        Host.Run(2f);
        Assert.Equal(4f, target.position.x, 3);
        Host.Run(2.5f);
        Near(Vector3.zero, target.position);
        Assert.Equal(1f, target.localScale.y, 3);
    }
}
