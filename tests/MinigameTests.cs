/*
 * Plays each minigame scene through Host input and contact events, then checks score, coins,
 * sounds, the end panel and what is saved. Scenes open with Scenes.Open and a starting save,
 * usually COINS and a best score. Final totals are checked against the starting coins, the coins
 * picked up and, in Spikes and Kong, the score. Result, ResultCoins, Best and Sounds are public so
 * the other minigame classes can read the end panel texts and the names of played clips. The Stick
 * Hero tests keep the stick in a static field that Hold and Reach read, so Hold works only after
 * that field is set.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class MinigameTests
{
    public static Text Result => Component<Text>("Result");
    public static Text ResultCoins => Component<Text>("ResultCoins");
    public static Text Best => Component<Text>("Best");

    /// <summary>
    /// Names of the clips played, in order, by the AudioSource on the minigame sound manager.
    /// </summary>
    public static List<string> Sounds => Find<MinigamesSoundManager>().GetComponent<AudioSource>().played.Select(c => c.name).ToList();

    /// <summary>
    /// Spike objects of one wall group, in child order. Raised counts the active ones as raised.
    /// </summary>
    static GameObject[] Spikes(string group) => Host.Find(group).transform.Cast<Transform>().Select(t => t.gameObject).ToArray();

    static int Raised(GameObject[] spikes) => spikes.Count(s => s.activeSelf);

    [Fact]
    public void SpikesRunScoresOnWallsAndCoinsAndEndsOnASpike()
    {
        // Spikes starts with 100 coins, a name and a best score of 3, all shown on the stats
        // panel.
        Open("MiniGame_Spikes", ("COINS", 100), ("NAME", "Moy"), ("MiniGame_Spikes_hightScore", 3));
        GameObject player = Host.Find("Player"), leftWall = Host.Find("LeftWall"), rightWall = Host.Find("RightWall");
        GameObject[] left = Spikes("LeftSpikes"), right = Spikes("RightSpikes");
        Assert.Equal("100", ((Text)Find<MinigamesStatsPanel>().Get("totalCoins")).text);
        Assert.Equal("Moy", ((Text)Find<MinigamesStatsPanel>().Get("moyName")).text);
        // The left wall sits one unit left of -2.8125, the same left bound the Doodle test reads
        // from its camera controller.
        Assert.Equal(-2.8125f - 1, leftWall.transform.position.x, 3);
        // The first tap turns physics on and launches the player up and to the right at (3, 6).
        Host.Press("SpikesManager.Tap");
        Assert.True(player.GetComponent<Rigidbody2D>().simulated);
        Assert.Equal(new Vector2(3, 6).ToString(), player.GetComponent<Rigidbody2D>().velocity.ToString());
        Host.Run(0.2f);
        Assert.True(player.transform.position.x > 0.5f && player.transform.position.y > 0.5f);

        // Hitting the right wall turns the player left in both velocity and sprite scale. It
        // raises one or two spikes on the left wall only and scores 2 points.
        Host.Hit(player, rightWall);
        Assert.Equal(-3.1f, player.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(-1f, player.transform.localScale.x);
        Assert.InRange(Raised(left), 1, 2);
        Assert.Equal(0, Raised(right));
        Assert.Equal(2, SpikesManager.Instance.CurrentPoints);
        // The collected coin is destroyed and a new one exists after the next frame. One coin
        // brings CurrentCoins to 2.
        GameObject coin = Find<SpikesCoinsGenerator>().coin;
        Host.Touch(player, coin);
        Host.Frame();
        Assert.False(coin);
        Assert.True(Find<SpikesCoinsGenerator>().coin);
        Assert.Equal(2, MinigamesCoinsManager.Instance.CurrentCoins);

        // Sixteen more wall hits at 2 points each: 2 + 16 × 2 = 34, with more spikes raised.
        for (int i = 0; i < 16; i++)
            Host.Hit(player, i % 2 == 0 ? leftWall : rightWall);
        Assert.Equal(34, SpikesManager.Instance.CurrentPoints);
        Assert.InRange(Raised(left) + Raised(right), 4, 6);

        // The game ends on the first spike touch and not again on the second. Coins are saved as
        // 100 + 2 + 34, 34 replaces the best of 3, and exactly three clips have played.
        GameObject spike = left.Concat(right).First(s => s.activeSelf);
        Host.Touch(player, spike);
        Host.Touch(player, spike);
        Assert.True(GameObject.Find("EndGamePanel"));
        Assert.Equal(100 + 2 + 34, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(34, PlayerPrefs.GetInt("MiniGame_Spikes_hightScore"));
        Assert.Equal(new[] { "sound1", "sound0", "sound2" }, Sounds);

        // Replay lowers every spike, puts the player at the origin and hides the end panel. A new
        // run scores 2 for its first wall.
        Host.Press("SpikesManager.ReplayButton");
        Host.Frame();
        Assert.Equal(0, Raised(left) + Raised(right));
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.False(GameObject.Find("EndGamePanel"));
        Host.Press("SpikesManager.Tap");
        Host.Hit(player, leftWall);
        Assert.Equal(2, SpikesManager.Instance.CurrentPoints);

        // Pause sets timeScale to 0 and the player stays frozen; Continue sets it back to 1.
        Host.Press("Button_Pause");
        Assert.Equal(0f, Time.timeScale);
        Vector3 paused = player.transform.position;
        Host.Run(0.5f);
        Assert.Equal(paused, player.transform.position);
        Host.Press("Button_Continue");
        Assert.Equal(1f, Time.timeScale);
        // Going home mid-run banks the 4 current coins on top of the 136 already saved, and the
        // run's 2 points are not added.
        MinigamesCoinsManager.Instance.CurrentCoins = 4;
        Host.Press("Button_Pause");
        Host.Press("Button_Home");
        Assert.Equal(100 + 36 + 4, PlayerPrefs.GetInt("COINS"));
    }
}

public class KongTests
{
    [Fact]
    public void KongClimbsFromAnchorToAnchorUntilADeadEnd()
    {
        // Kong starts anchored at y −2 with the map built to height 9.
        Open("MiniGame_Kong", ("COINS", 10));
        GameObject kong = Host.Find("Kong"), anchorB = Host.Find("AnchorB"), aim = Host.Find("Aim"), deadEnd = Host.Find("Blade");
        KongPlayerController controller = KongPlayerController.Instance;
        Assert.True(controller.HasAnchor);
        Assert.Equal(-2f, kong.transform.position.y);
        Assert.Equal(9, KongMapManager.Instance.CurrentHeight);
        // A tap lets go of the anchor. Within half a second Kong is above y 2 and the camera has
        // followed upward.
        Host.Press("KongPlayerController.Tap");
        Host.Run(0.5f);
        Assert.False(controller.HasAnchor);
        Assert.True(kong.transform.position.y > 2);
        Assert.True(Camera.main.transform.position.y > 0);

        // Touching AnchorB grabs it and marks it busy. Kong is at y 3 after 3 seconds and lets go
        // by itself 2.1 seconds later, turning the anchor blue and playing sound5.
        Host.Touch(kong, anchorB);
        Assert.True(controller.HasAnchor);
        Assert.True(anchorB.GetComponent<KongAnchor>().isBusy);
        Host.Run(3f);
        Assert.Equal(3f, kong.transform.position.y);
        Host.Run(2.1f);
        Assert.False(controller.HasAnchor);
        Assert.Equal("blue", anchorB.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("sound5", MinigameTests.Sounds);
        // A touch straight after letting go doesn't grab; after 1.1 seconds one does.
        Host.Touch(kong, anchorB);
        Assert.False(controller.HasAnchor);
        Host.Run(1.1f);
        Host.Touch(kong, anchorB);
        Assert.True(controller.HasAnchor);

        // One coin is worth 5 here.
        Host.Touch(kong, Host.Find("Coin"));
        Assert.Equal(5, MinigamesCoinsManager.Instance.CurrentCoins);
        Host.Frame();
        Host.Press("KongPlayerController.Tap");
        Host.Run(1.2f);
        // After the second climb the camera is above 10 and the map height is 18. The expected
        // score is the camera height minus 1, rounded.
        float top = Camera.main.transform.position.y;
        Assert.True(top > 10);
        Assert.Equal(18, KongMapManager.Instance.CurrentHeight);
        int score = (int)System.Math.Round(top - 1);

        // The aim touching the blade ends the game only once. The panel shows the score and 5 +
        // score, and both are added to the starting 10 coins.
        Host.Touch(aim, deadEnd);
        Host.Touch(aim, deadEnd);
        Assert.True(Host.Find("EndGamePanel").activeSelf);
        Assert.Equal(score.ToString(), MinigameTests.Result.text);
        Assert.Equal((5 + score).ToString(), MinigameTests.ResultCoins.text);
        Assert.Equal(10 + 5 + score, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(score, PlayerPrefs.GetInt("MiniGame_Kong_hightScore"));
        // After the end the camera has moved 0.1 seconds later and is back at its top height by
        // 0.6 seconds.
        Host.Run(0.1f);
        Assert.NotEqual(top, Camera.main.transform.position.y);
        Host.Run(0.5f);
        Assert.Equal(top, Camera.main.transform.position.y);
    }
}

public class StickHeroTests
{
    /// <summary>
    /// Static so Reach and Hold can read it; the bridge test sets it before calling Hold.
    /// </summary>
    static GameObject stick;

    /// <summary>
    /// Stick length: collider height times the local y scale.
    /// </summary>
    static float Reach => stick.GetComponent<BoxCollider2D>().size.y * stick.transform.localScale.y;

    /// <summary>Holds the tap panel until the stick reaches distance, then lets go.</summary>
    static void Hold(float distance)
    {
        Host.Press("OnClick.OnTapPanelDown");
        // Stops at the first frame where the stick is at least distance long, so it can overshoot
        // by one frame's growth.
        while (Reach < distance)
            Host.Frame();
        Host.Press("OnClick.OnTapPanelUp");
        // Two seconds let the stick fall and the walk or fall finish before the caller asserts.
        Host.Run(2f);
    }

    [Fact]
    public void TheTitleSwitchesSoundAndPlays()
    {
        Open("MiniGame_StickHero");
        // Sound On turns sound off and mutes the sources, and the Sound Off button stays hidden.
        Host.Press("Button_SoundOn");
        Assert.False(GameManager.GetInstance().soundOn);
        Assert.Equal(0f, SoundManager.GetInstance().mySources.volume);
        Assert.False(GameObject.Find("Button_SoundOff"));
        ((Button)Find<TitleUI>().soundOff).gameObject.SetActive(true); // the scene's toggle shows the other button
        Host.Press("Button_SoundOff");
        Assert.True(GameManager.GetInstance().soundOn);
        // isGrowable is cleared first so the later assert shows that Play sets it again while
        // loading Game.
        GameManager.GetInstance().isGrowable = false;
        Host.Press("Button_Play");
        Host.Frame();
        Assert.Equal("Game", Host.Scene);
        Assert.True(GameManager.GetInstance().isGrowable);
        Assert.True(GameManager.GetInstance());
    }

    [Fact]
    public void TheStickBridgesToTheNextStandOrTheHeroFalls()
    {
        // Game opens with 20 coins and a best score of 5.
        Open("Game", ("COINS", 20), ("MiniGame_StickHero_hightScore", 5));
        GameObject player = Host.Find("Player"), gameOver = Host.Find("GameOverPanel"), background = Host.Find("Background0");
        StandSpawner spawner = Find<StandSpawner>();
        stick = Host.Find("Stick");
        Assert.False(gameOver.activeSelf);
        float walk = player.transform.position.x;
        GameObject next = spawner.nextStand;
        // Gap from the player to the next stand, minus the goOffset read from the player's
        // controller.
        float gap = next.transform.position.x - player.transform.position.x - (float)player.GetComponent<PlayerController>().Get("goOffset");
        // Touching the stand's first child adds 10 coins and plays one sound.
        Host.Touch(player, next.transform.GetChild(0).gameObject);
        Assert.Equal(10, MinigamesCoinsManager.Instance.CurrentCoins);
        Assert.Equal(1, Find<SoundsManager>().Played());
        // A stick as long as the gap lies flat at −90°. Afterwards the hero's x equals its
        // starting x, the score is 1, the next stand is current, the background is at x −1 and the
        // stick height is back to zero.
        Hold(gap);
        Assert.Equal(-90f, stick.transform.eulerAngles.z - 360f, 1);
        Assert.Equal(walk, player.transform.position.x, 3);
        Assert.Equal(1, GameManager.GetInstance().score);
        Assert.Same(next, spawner.currentStand);
        Assert.Equal(-1f, background.transform.position.x, 3);
        Assert.Equal(0f, stick.transform.localScale.y);

        // A 30-unit stick overshoots. The result is game over with result 1, best still 5, and the
        // hero below y −4. Splash objects are gone a second later, and coins are saved as 20 + 10
        // with no score added.
        Hold(30f);
        Assert.True(gameOver.activeSelf);
        Assert.True(GameManager.GetInstance().isGameOver);
        Assert.Equal("1", MinigameTests.Result.text);
        Assert.Equal("5", MinigameTests.Best.text);
        Assert.True(player.transform.position.y < -4);
        Host.Run(1f);
        Assert.DoesNotContain(Host.Objects, g => g.name.StartsWith("Splash"));
        Assert.Equal(30, PlayerPrefs.GetInt("COINS"));
    }

    [Fact]
    public void StickManagerFillsTheStickWhileHeldAndPushesItOnRelease()
    {
        Open("Game");
        Image fill = Component<Image>("StickFill");
        Rigidbody2D body = Component<Rigidbody2D>("StickBody");
        // One second of holding fills to 0.5. Release pushes the body faster than 1000 on x and
        // sets the collider height to fill × 1000.
        Host.Pointer(Vector3.zero, true);
        Host.Run(1f);
        Assert.Equal(0.5f, fill.fillAmount, 2);
        Host.Pointer(Vector3.zero, false);
        Host.Frame();
        Assert.True(body.velocity.x > 1000);
        Assert.Equal(fill.fillAmount * 1000, body.GetComponent<BoxCollider2D>().size.y, 1);
        Host.Run(1f);
        // A second after release the player is at local x 250.
        Assert.Equal(250f, Host.Find("StickPlayer").transform.localPosition.x, 0);

        // A new hold starts from empty: 0.2 seconds gives 0.1.
        Host.Pointer(Vector3.zero, true);
        Host.Run(0.2f);
        Assert.Equal(0.1f, fill.fillAmount, 2);
    }
}

public class DoodleTests
{
    [Fact]
    public void DoodleJumpsClimbsAndEndsWhenThePlayerFallsOutOfView()
    {
        // Starts with 40 coins. After a second the player rests at y 0.5 and more than ten
        // platforms exist.
        Open("MiniGame_DoodleJump", ("COINS", 40));
        GameObject player = Host.Find("Player"), hint = Host.Find("TapHint"), panel = Host.Find("EndPanel");
        Host.Run(1f);
        Assert.Equal(0.5f, player.transform.position.y);
        Assert.Equal(-2.8125f, DoodleCameraController.Instance.CameraLeftBound, 3);
        Assert.True(Host.Objects.Count(g => g.name.StartsWith("Static") || g.name.StartsWith("Moving") || g.name.StartsWith("Boost")) > 10);

        // The tap hint starts the game and is destroyed, and the player jumps above y 2.
        Host.Press("DoodleTapHint.OnTap");
        Host.Run(0.5f);
        Assert.False(hint);
        Assert.True(player.GetComponent<Animator>().GetBool("jump"));
        Assert.True(player.transform.position.y > 2);
        Host.Run(1.5f);
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 0);
        Assert.NotEmpty(MinigameTests.Sounds); // a voice on some jumps

        // Past the right edge the player wraps to the left bound −2.8125. The camera follows to y
        // 40, layer-8 clones below y 20 are removed, and objects above y 60 exist.
        player.transform.position = new Vector3(2.9f, 40, 0);
        Host.Frame();
        Assert.Equal(-2.8125f, player.transform.position.x, 3);
        Assert.Equal(40f, Camera.main.transform.position.y, 1);
        Assert.DoesNotContain(Host.Objects, g => g.name.EndsWith("(Clone)") && g.layer == 8 && g.transform.position.y < 20);
        Assert.Contains(Host.Objects, g => g.transform.position.y > 60);

        GameObject coin = Host.Objects.First(g => g.tag == "Coin");
        Host.Touch(player, coin);
        Assert.Equal(5, MinigamesCoinsManager.Instance.CurrentCoins);
        // Velocity is zeroed so the spring's effect is clear: it sets upward speed to 20 and
        // triggers shoot.
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Host.Frame();
        GameObject spring = Host.Objects.First(g => g.tag == "BoostPlatform");
        Host.Touch(player, spring);
        Assert.Equal(20f, player.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.True(spring.GetComponentInParent<Animator>().GetBool("shoot"));

        // With physics off at y 30 and the camera at 40, two frames end the game. The panel shows
        // 40, which is saved as best, and 40 + 5 coins are saved.
        player.transform.position = new Vector3(0, 30, 0);
        player.GetComponent<Rigidbody2D>().simulated = false;
        Host.Frame();
        Host.Frame();
        Assert.True(panel.activeSelf);
        Assert.Equal("40", MinigameTests.Result.text);
        Assert.Equal(40, PlayerPrefs.GetInt("MiniGame_DoodleJump_hightScore"));
        Assert.Equal(45, PlayerPrefs.GetInt("COINS"));
        // A lower score registered afterwards leaves the best at 40.
        MinigamesScoreManager.Instance.RegisterScore(MiniGamesNames.MiniGame_DoodleJump, 12);
        Assert.Equal(40, PlayerPrefs.GetInt("MiniGame_DoodleJump_hightScore"));
    }
}
