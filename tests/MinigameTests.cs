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
