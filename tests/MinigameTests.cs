using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

public class MinigameTests
{
    public static Button Home, Continue, Restart;
    public static Text Result, ResultCoins, Best;

    public static void Common()
    {
        Obj("Main Camera").Add<Camera>().tag = "MainCamera";
        Obj("MinigamesCoinsManager").Add<MinigamesCoinsManager>();
        Obj("MinigamesScoreManager").Add<MinigamesScoreManager>();
        Obj("MinigamesStatsPanel").Add<MinigamesStatsPanel>().Set("moyName", Ui<Text>("Name")).Set("totalCoins", Ui<Text>("TotalCoins"));
        Obj("MinigamesResultPanel").Add<MinigamesResultPanel>().Set("resultText", Result = Ui<Text>("Result"))
            .Set("coinsText", ResultCoins = Ui<Text>("ResultCoins")).Set("highScoreText", Best = Ui<Text>("Best"));
        var pause = Obj("MinigamesPausePanel").Add<MinigamesPausePanel>();
        pause.homeButton = Home = Btn("Button_Home");
        pause.continueButton = Continue = Btn("Button_Continue");
        pause.restartButton = Restart = Btn("Button_Restart");
        Obj("MinigamesSoundManager").Add<MinigamesSoundManager>().Sound();
        Obj("MinigameSoundLibrary").Add<MinigameSoundLibrary>()
            .Set("minigameSound", Enumerable.Range(0, 6).Select(i => new AudioClip { name = "sound" + i }).ToList());
    }

    public static List<string> Sounds => Find<MinigamesSoundManager>().GetComponent<AudioSource>().played.Select(c => c.name).ToList();

    static GameObject player, leftWall, rightWall, coinPrefab;
    static GameObject[] left, right;

    static void Spikes()
    {
        Common();
        GameObject tapPanel = Obj("TapPanel");
        Ui<Text>("TapText", tapPanel);
        Obj("SpikesManager").Add<SpikesManager>().Set("tapPanel", tapPanel).Set("endGamePanel", Obj("EndGamePanel", null, false))
            .Set("pausePanel", Obj("PausePanel", null, false)).Set("counterText", Ui<Text>("Counter")).Set("resultText", Ui<Text>("SpikesResult"))
            .Set("hightScoreText", Ui<Text>("HighScore")).Set("coinsText", Ui<Text>("SpikesCoins")).Set("pauseButton", Btn("Button_Pause"))
            .Set("scoreText", Ui<Text>("Score"));
        player = Obj("Player");
        player.tag = "Player";
        player.Add<BoxCollider2D>();
        player.Add<Rigidbody2D>().simulated = false;
        player.Add<Animator>();
        player.Add<SpikesPlayerController>().Set("force", 6f).Set("horizontalSpeed", 3f);
        (leftWall, rightWall) = (Obj("LeftWall"), Obj("RightWall"));
        foreach (GameObject wall in new[] { leftWall, rightWall })
        {
            wall.tag = "wall";
            wall.Add<BoxCollider2D>();
        }
        GameObject leftGroup = Obj("LeftSpikes"), rightGroup = Obj("RightSpikes");
        left = Enumerable.Range(0, 8).Select(i => Spike(leftGroup, -2.5f, i)).ToArray();
        right = Enumerable.Range(0, 8).Select(i => Spike(rightGroup, 2.5f, i)).ToArray();
        Obj("AutomaticSpikes").Add<AutomaticSpikes>().Set("leftGroup", leftGroup).Set("rightGroup", rightGroup);
        coinPrefab = Host.Prefab("Coin", c => { c.Add<BoxCollider2D>(); c.Add<SpikesCoin>(); });
        Obj("SpikesCoinsGenerator").Add<SpikesCoinsGenerator>().Set("coinPrefab", coinPrefab).Set("coinsLayer", Obj("Coins").transform);
        Obj("Scaler").Add<SpikesSpritesScaler>().Set("spikesCamera", Camera.main ?? Find<Camera>()).Set("leftWall", leftWall.transform)
            .Set("rightWall", rightWall.transform).Set("leftSpikes", leftGroup.transform).Set("rightSpikes", rightGroup.transform);
    }

    static GameObject Spike(GameObject group, float x, int i)
    {
        GameObject spike = Obj("Spike", group, false);
        spike.tag = "spike";
        spike.transform.localPosition = new Vector3(0, i - 4, 0);
        spike.Add<BoxCollider2D>();
        return spike;
    }

    static int Raised(GameObject[] spikes) => spikes.Count(s => s.activeSelf);

    [Fact]
    public void SpikesRunScoresOnWallsAndCoinsAndEndsOnASpike()
    {
        Open("MiniGame_Spikes", Spikes, ("COINS", 100), ("NAME", "Moy"), ("MiniGame_Spikes_hightScore", 3));
        Assert.Equal("100", ((Text)Find<MinigamesStatsPanel>().Get("totalCoins")).text);
        Assert.Equal("Moy", ((Text)Find<MinigamesStatsPanel>().Get("moyName")).text);
        Assert.Equal(-2.8125f - 1, leftWall.transform.position.x, 3);
        Host.Press("SpikesManager.Tap");
        Assert.True(player.GetComponent<Rigidbody2D>().simulated);
        Assert.Equal(new Vector2(3, 6).ToString(), player.GetComponent<Rigidbody2D>().velocity.ToString());
        Host.Run(0.2f);
        Assert.True(player.transform.position.x > 0.5f && player.transform.position.y > 0.5f);

        Host.Hit(player, rightWall);
        Assert.Equal(-3.1f, player.GetComponent<Rigidbody2D>().velocity.x, 3);
        Assert.Equal(-1f, player.transform.localScale.x);
        Assert.InRange(Raised(left), 1, 2);
        Assert.Equal(0, Raised(right));
        Assert.Equal(2, SpikesManager.Instance.CurrentPoints);
        GameObject coin = Find<SpikesCoinsGenerator>().coin;
        Host.Touch(player, coin);
        Host.Frame();
        Assert.False(coin);
        Assert.True(Find<SpikesCoinsGenerator>().coin);
        Assert.Equal(2, MinigamesCoinsManager.Instance.CurrentCoins);

        for (int i = 0; i < 16; i++)
            Host.Hit(player, i % 2 == 0 ? leftWall : rightWall);
        Assert.Equal(34, SpikesManager.Instance.CurrentPoints);
        Assert.InRange(Raised(left) + Raised(right), 4, 6);

        GameObject spike = left.Concat(right).First(s => s.activeSelf);
        Host.Touch(player, spike);
        Host.Touch(player, spike);
        Assert.True(GameObject.Find("EndGamePanel"));
        Assert.Equal(100 + 2 + 34, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(34, PlayerPrefs.GetInt("MiniGame_Spikes_hightScore"));
        Assert.Equal(new[] { "sound1", "sound0", "sound2" }, Sounds);

        Host.Press("SpikesManager.ReplayButton");
        Host.Frame();
        Assert.Equal(0, Raised(left) + Raised(right));
        Assert.Equal(Vector3.zero, player.transform.position);
        Assert.False(GameObject.Find("EndGamePanel"));
        Host.Press("SpikesManager.Tap");
        Host.Hit(player, leftWall);
        Assert.Equal(2, SpikesManager.Instance.CurrentPoints);

        Host.Press("Button_Pause");
        Assert.Equal(0f, Time.timeScale);
        Vector3 paused = player.transform.position;
        Host.Run(0.5f);
        Assert.Equal(paused, player.transform.position);
        Host.Press(Continue.gameObject);
        Assert.Equal(1f, Time.timeScale);
        MinigamesCoinsManager.Instance.CurrentCoins = 4;
        Host.Press(Home.gameObject);
        Assert.Equal(100 + 36 + 4, PlayerPrefs.GetInt("COINS"));
    }
}

public class KongTests
{
    static GameObject kong, aim, deadEnd, anchorB, coin, panel;

    static GameObject Anchor(string name, Vector3 at, bool primary)
    {
        GameObject anchor = Obj(name);
        anchor.transform.position = at;
        anchor.Add<SpriteRenderer>();
        anchor.Add<CircleCollider2D>();
        anchor.Add<KongAnchor>().Set("primary", primary);
        return anchor;
    }

    static void Kong()
    {
        MinigameTests.Common();
        Camera.main.gameObject.Add<KongCameraFollow>();
        Obj("KongManager").Add<KongManager>().Set("endGamePanel", panel = Obj("EndGamePanel", null, false))
            .Set("pausePanel", Obj("PausePanel", null, false)).Set("pauseButton", Btn("Button_Pause"))
            .Set("blueAnchor", Art("blue")).Set("redAnchor", Art("red"));
        GameObject road = Host.Prefab("Road", r => r.Add<AutoRoadDestroyer>());
        Obj("KongMapManager").Add<KongMapManager>().Set("startRoad", Obj("StartRoad")).Set("roadUnitsPrefabs", new[] { road })
            .Set("bgUnit", Host.Prefab("Background")).Set("roadLayer", Obj("Roads").transform).Set("bgLayer", Obj("Backgrounds").transform)
            .Set("textScore", Ui<Text>("Score"));
        GameObject anchorA = Anchor("AnchorA", new Vector3(0, -2, 0), true);
        anchorB = Anchor("AnchorB", new Vector3(0, 3, 0), false);
        kong = Obj("Kong");
        kong.tag = "Player";
        kong.Add<BoxCollider2D>();
        kong.Add<Rigidbody2D>();
        kong.Add<KongPlayerController>().Set("throwSpeed", 12f).Set("currentAnchor", anchorA.GetComponent<KongAnchor>());
        aim = Obj("Aim", kong);
        aim.Add<BoxCollider2D>();
        aim.Add<KongAim>();
        deadEnd = Obj("Blade");
        deadEnd.tag = "dead_end";
        deadEnd.Add<BoxCollider2D>();
        deadEnd.Add<RotatingBlade>();
        coin = Obj("Coin");
        coin.Add<BoxCollider2D>();
        coin.Add<KongCoin>().Set("fixedState", true);
        Camera.main.GetComponent<KongCameraFollow>().Set("kong", kong.transform).Set("borders", Obj("Borders").transform)
            .Set("leftBorder", Obj("LeftBorder").transform).Set("rightBorder", Obj("RightBorder").transform);
    }

    [Fact]
    public void KongClimbsFromAnchorToAnchorUntilADeadEnd()
    {
        Open("MiniGame_Kong", Kong, ("COINS", 10));
        KongPlayerController controller = KongPlayerController.Instance;
        Assert.True(controller.HasAnchor);
        Assert.Equal(-2f, kong.transform.position.y);
        Assert.Equal(9, KongMapManager.Instance.CurrentHeight);
        Host.Press("KongPlayerController.Tap");
        Host.Run(0.5f);
        Assert.False(controller.HasAnchor);
        Assert.True(kong.transform.position.y > 2);
        Assert.True(Camera.main.transform.position.y > 0);

        Host.Touch(kong, anchorB);
        Assert.True(controller.HasAnchor);
        Assert.True(anchorB.GetComponent<KongAnchor>().isBusy);
        Host.Run(3f);
        Assert.Equal(3f, kong.transform.position.y);
        Host.Run(2.1f);
        Assert.False(controller.HasAnchor);
        Assert.Equal("blue", anchorB.GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("sound5", MinigameTests.Sounds);
        Host.Touch(kong, anchorB);
        Assert.False(controller.HasAnchor);
        Host.Run(1.1f);
        Host.Touch(kong, anchorB);
        Assert.True(controller.HasAnchor);

        Host.Touch(kong, coin);
        Assert.Equal(5, MinigamesCoinsManager.Instance.CurrentCoins);
        Host.Frame();
        Host.Press("KongPlayerController.Tap");
        Host.Run(1.2f);
        float top = Camera.main.transform.position.y;
        Assert.True(top > 10);
        Assert.Equal(18, KongMapManager.Instance.CurrentHeight);
        int score = (int)System.Math.Round(top - 1);

        Host.Touch(aim, deadEnd);
        Host.Touch(aim, deadEnd);
        Assert.True(panel.activeSelf);
        Assert.Equal(score.ToString(), MinigameTests.Result.text);
        Assert.Equal((5 + score).ToString(), MinigameTests.ResultCoins.text);
        Assert.Equal(10 + 5 + score, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(score, PlayerPrefs.GetInt("MiniGame_Kong_hightScore"));
        Host.Run(0.1f);
        Assert.NotEqual(top, Camera.main.transform.position.y);
        Host.Run(0.5f);
        Assert.Equal(top, Camera.main.transform.position.y);
    }
}

public class StickHeroTests
{
    static GameObject player, stick, rotator, gameOver, background;
    static StandSpawner spawner;

    static void Title()
    {
        Obj("GameManager").Add<GameManager>();
        Obj("SoundManager").Add<SoundManager>().mySources = Obj("Sources").Add<AudioSource>();
        Obj("TitleUI").Add<TitleUI>().Set("playButton", Btn("Button_Play")).Set("soundOn", Btn("Button_SoundOn")).Set("soundOff", Btn("Button_SoundOff"));
    }

    static void Game()
    {
        MinigameTests.Common();
        Obj("SoundsManager").Add<SoundsManager>().Sound("foodButtonSound");
        GameObject stand = Host.Prefab("Stand", s => { s.Add<BoxCollider2D>().size = new Vector2(1, 4); s.Add<Stand>(); });
        GameObject coin = Host.Prefab("StickCoin", c => { c.Add<BoxCollider2D>(); c.Add<StickCoin>(); });
        rotator = Obj("Rotator");
        stick = Obj("Stick", rotator);
        stick.Add<BoxCollider2D>().size = new Vector2(0.1f, 10);
        player = Obj("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, -1, 0);
        player.Add<Animator>();
        player.Add<BoxCollider2D>();
        spawner = Obj("StandSpawner").Add<StandSpawner>();
        spawner.stand = stand;
        spawner.coinPrefab = coin;
        spawner.neareast = Obj("Nearest").transform;
        spawner.farthest = Obj("Farthest").transform;
        spawner.neareast.position = new Vector3(0, -3, 0);
        spawner.farthest.position = new Vector3(1.5f, -3, 0);
        spawner.player = player.transform;
        var backgrounds = Enumerable.Range(0, 2).Select(i => Obj("Background" + i)).ToList();
        backgrounds.ForEach(b => b.Add<StickMovingBackgroundUnit>());
        background = backgrounds[0];
        Obj("StickMovingBackground").Add<StickMovingBackground>().Set("backgrounds", backgrounds.Select(b => b.transform).ToList());
        GameUI ui = Obj("GameUI").Add<GameUI>();
        ui.gameOverPanel = gameOver = Obj("GameOverPanel");
        ui.pausePanel = Obj("PausePanel", null, false);
        ui.playButton = Btn("Button_Again");
        ui.homeButton = Btn("Button_Home");
        ui.pauseButton = Btn("Button_Pause");
        ui.Set("scoreText", Ui<Text>("Score"));
        Rotator r = rotator.Add<Rotator>();
        r.stand = stand;
        StickController s = stick.Add<StickController>();
        s.rotator = r;
        PlayerController p = player.Add<PlayerController>().Set("particles", Host.Prefab("Splash", x => { x.Add<ParticleSystem>(); x.Add<ParticlesBehavior>(); }));
        (p.rotator, p.stick, p.standSpawner, p.gameUI, r.player) = (r, s, spawner, ui, p);
        OnClick click = Obj("TapPanel").Add<OnClick>();
        (click.stick, click.rotator, click.player) = (s, r, p);
    }

    static float Reach => stick.GetComponent<BoxCollider2D>().size.y * stick.transform.localScale.y;

    /// <summary>Holds the tap panel until the stick reaches distance, then lets go.</summary>
    static void Hold(float distance)
    {
        Host.Press("OnClick.OnTapPanelDown");
        while (Reach < distance)
            Host.Frame();
        Host.Press("OnClick.OnTapPanelUp");
        Host.Run(2f);
    }

    [Fact]
    public void TheTitleSwitchesSoundAndPlays()
    {
        Open("Title", Title);
        Host.Press("Button_SoundOn");
        Assert.False(GameManager.GetInstance().soundOn);
        Assert.Equal(0f, SoundManager.GetInstance().mySources.volume);
        Assert.False(GameObject.Find("Button_SoundOff"));
        ((Button)Find<TitleUI>().soundOff).gameObject.SetActive(true); // the scene's toggle shows the other button
        Host.Press("Button_SoundOff");
        Assert.True(GameManager.GetInstance().soundOn);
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
        Open("Title", Title, ("COINS", 20), ("MiniGame_StickHero_hightScore", 5));
        Load("Game", Game);
        Assert.False(gameOver.activeSelf);
        float walk = player.transform.position.x;
        GameObject next = spawner.nextStand;
        float gap = next.transform.position.x - player.transform.position.x - (float)player.GetComponent<PlayerController>().Get("goOffset");
        Host.Touch(player, next.transform.GetChild(0).gameObject);
        Assert.Equal(10, MinigamesCoinsManager.Instance.CurrentCoins);
        Assert.Equal(1, Find<SoundsManager>().Played());
        Hold(gap);
        Assert.Equal(-90f, stick.transform.eulerAngles.z - 360f, 1);
        Assert.Equal(walk, player.transform.position.x, 3);
        Assert.Equal(1, GameManager.GetInstance().score);
        Assert.Same(next, spawner.currentStand);
        Assert.Equal(-1f, background.transform.position.x, 3);
        Assert.Equal(0f, stick.transform.localScale.y);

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
        Image fill = null;
        Rigidbody2D body = null;
        Open("Game", () =>
        {
            fill = Ui<Image>("Stick");
            fill.fillAmount = 0;
            body = Obj("StickBody").Add<Rigidbody2D>();
            body.gameObject.Add<BoxCollider2D>();
            Obj("StickManager").Add<StickManager>().Set("player", Obj("Player")).Set("stick", fill).Set("stickRigid", body);
        });
        Host.Pointer(Vector3.zero, true);
        Host.Run(1f);
        Assert.Equal(0.5f, fill.fillAmount, 2);
        Host.Pointer(Vector3.zero, false);
        Host.Frame();
        Assert.True(body.velocity.x > 1000);
        Assert.Equal(fill.fillAmount * 1000, body.GetComponent<BoxCollider2D>().size.y, 1);
    }
}

public class DoodleTests
{
    static GameObject player, hint, panel, platform;

    static GameObject Platform(string name, GameObject root)
    {
        root.layer = 8;
        root.Add<BoxCollider2D>().size = new Vector2(1.2f, 0.3f);
        return root;
    }

    static void Doodle()
    {
        MinigameTests.Common();
        Camera.main.gameObject.Add<DoodleCameraController>();
        player = Obj("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, 0.5f, 0);
        player.Add<BoxCollider2D>();
        player.Add<Rigidbody2D>().simulated = false;
        player.Add<Animator>();
        GameObject feet = Obj("GroundChecker", player);
        feet.transform.localPosition = new Vector3(0, -0.5f, 0);
        player.Add<DoodlePlayerController>().Set("speedX", 10f).Set("jumpHeight", 500f).Set("boostHeight", 1000f)
            .Set("groundChecker", feet.transform).Set("groundLayer", (LayerMask)(1 << 8));
        platform = Platform("StartPlatform", Obj("StartPlatform"));
        hint = Obj("TapHint");
        hint.Add<DoodleTapHint>().Set("playerRigidbody", player.GetComponent<Rigidbody2D>());
        Transform Prefab(string name, System.Action<GameObject> build = null) => Host.Prefab(name, g => { Platform(name, g); build?.Invoke(g); }).transform;
        Obj("PlatformSpawner").Add<PlatformSpawner>().Set("platformLayer", Obj("Platforms").transform).Set("player", player.transform)
            .Set("staticPlatform", Prefab("Static")).Set("movingPlatform", Prefab("Moving"))
            .Set("boostPlatform", Prefab("Boost", b => { b.Add<Animator>(); GameObject spring = Obj("Spring", b); spring.tag = "BoostPlatform"; spring.Add<BoxCollider2D>(); }))
            .Set("coin", Host.Prefab("Coin", c => { c.tag = "Coin"; c.Add<BoxCollider2D>(); }).transform)
            .Set("rope", Host.Prefab("Rope").transform).Set("cloud", Host.Prefab("Cloud", c => c.Add<SpriteRenderer>()).transform)
            .Set("cloudSprites", new[] { Art("cloud") });
        Camera.main.GetComponent<DoodleCameraController>().Set("player", player.transform).Set("endGamePanel", panel = Obj("EndPanel", null, false));
        Obj("DoodleJumpManager").Add<DoodleJumpManager>().Set("playButton", Btn("Button_Again")).Set("homeButton", Btn("Button_Home"))
            .Set("pauseButton", Btn("Button_Pause")).Set("pausePanel", Obj("PausePanel", null, false));
    }

    [Fact]
    public void DoodleJumpsClimbsAndEndsWhenThePlayerFallsOutOfView()
    {
        Open("MiniGame_DoodleJump", Doodle, ("COINS", 40));
        Host.Run(1f);
        Assert.Equal(0.5f, player.transform.position.y);
        Assert.Equal(-2.8125f, DoodleCameraController.Instance.CameraLeftBound, 3);
        Assert.True(Host.Objects.Count(g => g.name.StartsWith("Static") || g.name.StartsWith("Moving") || g.name.StartsWith("Boost")) > 10);

        Host.Press("DoodleTapHint.OnTap");
        Host.Run(0.5f);
        Assert.False(hint);
        Assert.True(player.GetComponent<Animator>().GetBool("jump"));
        Assert.True(player.transform.position.y > 2);
        Assert.NotEmpty(MinigameTests.Sounds);
        Host.Run(1.5f);
        Assert.True(player.GetComponent<Rigidbody2D>().velocity.y > 0);

        player.transform.position = new Vector3(2.9f, 40, 0);
        Host.Frame();
        Assert.Equal(-2.8125f, player.transform.position.x, 3);
        Assert.Equal(40f, Camera.main.transform.position.y, 1);
        Assert.DoesNotContain(Host.Objects, g => g.name.EndsWith("(Clone)") && g.layer == 8 && g.transform.position.y < 20);
        Assert.Contains(Host.Objects, g => g.transform.position.y > 60);

        GameObject coin = Host.Objects.First(g => g.tag == "Coin");
        Host.Touch(player, coin);
        Assert.Equal(5, MinigamesCoinsManager.Instance.CurrentCoins);
        player.GetComponent<Rigidbody2D>().velocity = Vector2.zero;
        Host.Frame();
        GameObject spring = Host.Objects.First(g => g.tag == "BoostPlatform");
        Host.Touch(player, spring);
        Assert.Equal(20f, player.GetComponent<Rigidbody2D>().velocity.y, 3);
        Assert.True(spring.GetComponentInParent<Animator>().GetBool("shoot"));

        player.transform.position = new Vector3(0, 30, 0);
        player.GetComponent<Rigidbody2D>().simulated = false;
        Host.Frame();
        Host.Frame();
        Assert.True(panel.activeSelf);
        Assert.Equal("40", MinigameTests.Result.text);
        Assert.Equal(40, PlayerPrefs.GetInt("MiniGame_DoodleJump_hightScore"));
        Assert.Equal(45, PlayerPrefs.GetInt("COINS"));
        MinigamesScoreManager.Instance.RegisterScore(MiniGamesNames.MiniGame_DoodleJump, 12);
        Assert.Equal(40, PlayerPrefs.GetInt("MiniGame_DoodleJump_hightScore"));
    }
}
