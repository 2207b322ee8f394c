/*
 * Scene data, not project code: the four minigames' scenes (Stick Hero's title and game scenes
 * apart) as their scene files would wire them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using static MainScene;

/// <summary>
/// Builds each minigame scene. Every public builder except StickHeroTitle starts with Common, and
/// StickHero runs Stick Hero's managers before Common.
/// </summary>
public static class Minigames
{
    /// <summary>What every minigame scene holds: camera, coins, score, stats, results, the pause
    /// panel's buttons, sounds, music and the bobbing coin. Returns the pause panel.</summary>
    static GameObject Common()
    {
        // The camera is tagged MainCamera so that Camera.main can find it later in Spikes, Kong
        // and Doodle.
        Obj("Main Camera").Add<Camera>().tag = "MainCamera";
        Obj("MinigamesCoinsManager").Add<MinigamesCoinsManager>();
        Obj("MinigamesScoreManager").Add<MinigamesScoreManager>();
        Obj("MinigamesStatsPanel").Add<MinigamesStatsPanel>().Set("moyName", Ui<Text>("Name")).Set("totalCoins", Ui<Text>("TotalCoins"));
        Obj("MinigamesResultPanel").Add<MinigamesResultPanel>().Set("resultText", Ui<Text>("Result"))
            .Set("coinsText", Ui<Text>("ResultCoins")).Set("highScoreText", Ui<Text>("Best"));
        // The pause panel starts inactive and is the parent of the three pause buttons. Common
        // returns it so each game's manager can be given it.
        GameObject pausePanel = Obj("PausePanel", null, false);
        var pause = Obj("MinigamesPausePanel").Add<MinigamesPausePanel>();
        // These buttons get no onClick call here and are kept as public fields.
        pause.homeButton = Btn("Button_Home", pausePanel);
        pause.continueButton = Btn("Button_Continue", pausePanel);
        pause.restartButton = Btn("Button_Restart", pausePanel);
        // Sound with no names adds only an AudioSource.
        Obj("MinigamesSoundManager").Add<MinigamesSoundManager>().Sound();
        // Six clips, named sound0 to sound5, are set as a list.
        Obj("MinigameSoundLibrary").Add<MinigameSoundLibrary>()
            .Set("minigameSound", Enumerable.Range(0, 6).Select(i => new AudioClip { name = "sound" + i }).ToList());
        Obj("BackgroundMusic").Add<MinigamesBackgroundSound>().Sound("backgroundMusic");
        Obj("ButtonSound").Add<ButtonSoundManager>().Sound("buttonSound");
        Obj("CoinIcon").Add<CoinsAnimation>();
        return pausePanel;
    }

    public static void Spikes()
    {
        // The first Score text in Host.Objects belongs to SpikesManager.
        GameObject pausePanel = Common();
        GameObject tapPanel = Obj("TapPanel");
        Ui<Text>("TapText", tapPanel);
        Obj("SpikesManager").Add<SpikesManager>().Set("tapPanel", tapPanel).Set("endGamePanel", Obj("EndGamePanel", null, false))
            .Set("pausePanel", pausePanel).Set("counterText", Ui<Text>("Counter")).Set("resultText", Ui<Text>("SpikesResult"))
            .Set("hightScoreText", Ui<Text>("HighScore")).Set("coinsText", Ui<Text>("SpikesCoins")).Set("pauseButton", Btn("Button_Pause"))
            .Set("scoreText", Ui<Text>("Score"));
        GameObject player = Obj("Player");
        player.tag = "Player";
        player.Add<BoxCollider2D>();
        // The player's Rigidbody2D starts with simulated set to false, so physics does not move it
        // from the start.
        player.Add<Rigidbody2D>().simulated = false;
        player.Add<Animator>();
        // The player gets a force of 6 and a horizontal speed of 3.
        player.Add<SpikesPlayerController>().Set("force", 6f).Set("horizontalSpeed", 3f);
        GameObject leftWall = Obj("LeftWall"), rightWall = Obj("RightWall");
        foreach (GameObject wall in new[] { leftWall, rightWall })
        {
            // Walls are tagged wall and spikes are tagged spike, both lower case.
            wall.tag = "wall";
            wall.Add<BoxCollider2D>();
        }
        GameObject leftGroup = Obj("LeftSpikes"), rightGroup = Obj("RightSpikes");
        // Each side gets eight spikes, all inactive. Their local heights run from -4 to 3, as i -
        // 4 for i from 0 to 7.
        foreach (GameObject group in new[] { leftGroup, rightGroup })
            for (int i = 0; i < 8; i++)
            {
                GameObject spike = Obj("Spike", group, false);
                spike.tag = "spike";
                spike.transform.localPosition = new Vector3(0, i - 4, 0);
                spike.Add<BoxCollider2D>();
            }
        Obj("AutomaticSpikes").Add<AutomaticSpikes>().Set("leftGroup", leftGroup).Set("rightGroup", rightGroup);
        GameObject coin = Host.Prefab("Coin", c => { c.Add<BoxCollider2D>(); c.Add<SpikesCoin>(); });
        Obj("SpikesCoinsGenerator").Add<SpikesCoinsGenerator>().Set("coinPrefab", coin).Set("coinsLayer", Obj("Coins").transform);
        // Camera.main finds the camera made in Common by its MainCamera tag.
        Obj("Scaler").Add<SpikesSpritesScaler>().Set("spikesCamera", Camera.main).Set("leftWall", leftWall.transform)
            .Set("rightWall", rightWall.transform).Set("leftSpikes", leftGroup.transform).Set("rightSpikes", rightGroup.transform);
    }

    /// <summary>
    /// Places an object at the given world position with a sprite, a circle collider and a
    /// KongAnchor whose primary flag is set from the argument.
    /// </summary>
    static GameObject Anchor(string name, GameObject parent, Vector3 at, bool primary)
    {
        GameObject anchor = Obj(name, parent);
        anchor.transform.position = at;
        anchor.Add<SpriteRenderer>();
        anchor.Add<CircleCollider2D>();
        anchor.Add<KongAnchor>().Set("primary", primary);
        return anchor;
    }

    /// <summary>
    /// Makes an object tagged dead_end with a box collider. Callers add the blade's movement
    /// themselves.
    /// </summary>
    static GameObject Blade(string name, GameObject parent)
    {
        GameObject blade = Obj(name, parent);
        blade.tag = "dead_end";
        blade.Add<BoxCollider2D>();
        return blade;
    }

    public static void Kong()
    {
        GameObject pausePanel = Common();
        // The camera follow is added first but wired at the end, once Kong and the borders exist.
        KongCameraFollow follow = Camera.main.gameObject.Add<KongCameraFollow>();
        Obj("KongManager").Add<KongManager>().Set("endGamePanel", Obj("EndGamePanel", null, false))
            .Set("pausePanel", pausePanel).Set("pauseButton", Btn("Button_Pause"))
            .Set("blueAnchor", Art("blue")).Set("redAnchor", Art("red"));
        // The road prefab carries a destroyer, a flying anchor at height 4 and a horizontal moving
        // blade at (-1.5, 8) with speed 1. It is the only road unit.
        GameObject road = Host.Prefab("Road", r =>
        {
            r.Add<AutoRoadDestroyer>();
            Anchor("FlyingAnchor", r, new Vector3(0, 4, 0), false).Add<FlyingAnchor>();
            GameObject blade = Blade("MovingBlade", r);
            blade.transform.position = new Vector3(-1.5f, 8, 0);
            blade.Add<MovingBlade>().Set("type", BladeType.horizontal).Set("speed", 1f);
        });
        GameObject startRoad = Obj("StartRoad");
        Obj("KongMapManager").Add<KongMapManager>().Set("startRoad", startRoad).Set("roadUnitsPrefabs", new[] { road })
            .Set("bgUnit", Host.Prefab("Background")).Set("roadLayer", Obj("Roads").transform).Set("bgLayer", Obj("Backgrounds").transform)
            .Set("textScore", Ui<Text>("Score"));
        // AnchorA, at y -2, is primary and becomes Kong's current anchor. AnchorB, at y 3, is not
        // primary.
        GameObject anchorA = Anchor("AnchorA", null, new Vector3(0, -2, 0), true);
        Anchor("AnchorB", null, new Vector3(0, 3, 0), false);
        GameObject kong = Obj("Kong");
        kong.tag = "Player";
        kong.Add<BoxCollider2D>();
        kong.Add<Rigidbody2D>();
        // Kong is thrown at speed 12.
        kong.Add<KongPlayerController>().Set("throwSpeed", 12f).Set("currentAnchor", anchorA.GetComponent<KongAnchor>());
        GameObject aim = Obj("Aim", kong);
        aim.Add<BoxCollider2D>();
        aim.Add<KongAim>();
        // This blade has no parent and rotates.
        Blade("Blade", null).Add<RotatingBlade>();
        GameObject coin = Obj("Coin");
        coin.Add<BoxCollider2D>();
        // This coin has fixedState set to true.
        coin.Add<KongCoin>().Set("fixedState", true);
        follow.Set("kong", kong.transform).Set("borders", Obj("Borders").transform)
            .Set("leftBorder", Obj("LeftBorder").transform).Set("rightBorder", Obj("RightBorder").transform);
    }

    /// <summary>Stick Hero's game manager and sounds, which live on from the title into the game.</summary>
    static void StickHeroManagers()
    {
        Obj("GameManager").Add<GameManager>();
        SoundManager sounds = Obj("SoundManager").Add<SoundManager>()
            .Sound("clickSound", "gameOverSound", "fallSound", "deadSound", "scoreSound", "growSound", "landingSound");
        // mySources is given the AudioSource that Sound added to the same object.
        sounds.mySources = sounds.GetComponent<AudioSource>();
    }

    public static void StickHeroTitle()
    {
        StickHeroManagers();
        Obj("TitleUI").Add<TitleUI>().Set("playButton", Btn("Button_Play")).Set("soundOn", Btn("Button_SoundOn")).Set("soundOff", Btn("Button_SoundOff"));
    }

    public static void StickHero()
    {
        StickHeroManagers();
        // Stick Hero's managers are made before Common, so GameManager and SoundManager come ahead
        // of the shared objects in Host.Objects.
        GameObject pausePanel = Common();
        // This SoundsManager is given only foodButtonSound.
        Obj("SoundsManager").Add<SoundsManager>().Sound("foodButtonSound");
        // Stands have a 1 by 4 collider, and the stick's collider is 0.1 by 10.
        GameObject stand = Host.Prefab("Stand", s => { s.Add<BoxCollider2D>().size = new Vector2(1, 4); s.Add<Stand>(); });
        GameObject coin = Host.Prefab("StickCoin", c => { c.Add<BoxCollider2D>(); c.Add<StickCoin>(); });
        GameObject rotator = Obj("Rotator");
        GameObject stick = Obj("Stick", rotator);
        stick.Add<BoxCollider2D>().size = new Vector2(0.1f, 10);
        GameObject player = Obj("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, -1, 0);
        player.Add<Animator>();
        player.Add<BoxCollider2D>();
        StandSpawner spawner = Obj("StandSpawner").Add<StandSpawner>();
        spawner.stand = stand;
        spawner.coinPrefab = coin;
        spawner.neareast = Obj("Nearest").transform;
        spawner.farthest = Obj("Farthest").transform;
        // The nearest and farthest points sit at y -3, at x 0 and x 1.5. The player stands above
        // them at y -1.
        spawner.neareast.position = new Vector3(0, -3, 0);
        spawner.farthest.position = new Vector3(1.5f, -3, 0);
        spawner.player = player.transform;
        var backgrounds = Enumerable.Range(0, 2).Select(i => Obj("Background" + i)).ToList();
        backgrounds.ForEach(b => b.Add<StickMovingBackgroundUnit>());
        // The two background transforms are passed as a list, Background0 first.
        Obj("StickMovingBackground").Add<StickMovingBackground>().Set("backgrounds", backgrounds.Select(b => b.transform).ToList());
        GameUI ui = Obj("GameUI").Add<GameUI>();
        ui.gameOverPanel = Obj("GameOverPanel");
        ui.pausePanel = pausePanel;
        ui.playButton = Btn("Button_Again", ui.gameOverPanel);
        ui.homeButton = Btn("Button_GameOverHome", ui.gameOverPanel);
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

        Image fill = Ui<Image>("StickFill");
        // The stick fill image starts empty, with fillAmount 0.
        fill.fillAmount = 0;
        Rigidbody2D body = Obj("StickBody").Add<Rigidbody2D>();
        // The stick body has a gravity scale of 0.
        body.gravityScale = 0;
        body.gameObject.Add<BoxCollider2D>();
        Obj("StickManager").Add<StickManager>().Set("player", Obj("StickPlayer")).Set("stick", fill).Set("stickRigid", body);
    }

    /// <summary>
    /// Puts the object on layer 8 and gives it a 1.2 by 0.3 box collider. The player's groundLayer
    /// mask, 1 &lt;&lt; 8 = 256, selects exactly that layer.
    /// </summary>
    static GameObject Platform(GameObject root)
    {
        root.layer = 8;
        root.Add<BoxCollider2D>().size = new Vector2(1.2f, 0.3f);
        return root;
    }

    public static void Doodle()
    {
        GameObject pausePanel = Common();
        DoodleCameraController camera = Camera.main.gameObject.Add<DoodleCameraController>();
        GameObject player = Obj("Player");
        player.tag = "Player";
        player.transform.position = new Vector3(0, 0.5f, 0);
        player.Add<BoxCollider2D>();
        // As in Spikes, the player's Rigidbody2D starts with simulated set to false.
        player.Add<Rigidbody2D>().simulated = false;
        player.Add<Animator>();
        GameObject feet = Obj("GroundChecker", player);
        // The ground checker sits 0.5 below the player's centre.
        feet.transform.localPosition = new Vector3(0, -0.5f, 0);
        // The player gets speedX 10, jump height 500 and boost height 1000.
        player.Add<DoodlePlayerController>().Set("speedX", 10f).Set("jumpHeight", 500f).Set("boostHeight", 1000f)
            .Set("groundChecker", feet.transform).Set("groundLayer", (LayerMask)(1 << 8));
        Platform(Obj("StartPlatform"));
        Obj("TapHint").Add<DoodleTapHint>().Set("playerRigidbody", player.GetComponent<Rigidbody2D>());
        // Local helper: each platform prefab goes through Platform first and then through any
        // extra build, and is returned as its transform.
        Transform Prefab(string name, System.Action<GameObject> build = null) => Host.Prefab(name, g => { Platform(g); build?.Invoke(g); }).transform;
        // The boost platform has a Spring child tagged BoostPlatform. The coin prefab is tagged
        // Coin.
        Obj("PlatformSpawner").Add<PlatformSpawner>().Set("platformLayer", Obj("Platforms").transform).Set("player", player.transform)
            .Set("staticPlatform", Prefab("Static")).Set("movingPlatform", Prefab("Moving"))
            .Set("boostPlatform", Prefab("Boost", b => { b.Add<Animator>(); GameObject spring = Obj("Spring", b); spring.tag = "BoostPlatform"; spring.Add<BoxCollider2D>(); }))
            .Set("coin", Host.Prefab("Coin", c => { c.tag = "Coin"; c.Add<BoxCollider2D>(); }).transform)
            .Set("rope", Host.Prefab("Rope").transform).Set("cloud", Host.Prefab("Cloud", c => c.Add<SpriteRenderer>()).transform)
            .Set("cloudSprites", new[] { Art("cloud") });
        // The end panel starts hidden. The camera is given it, and the again and home buttons are
        // made inside it.
        GameObject endPanel = Obj("EndPanel", null, false);
        camera.Set("player", player.transform).Set("endGamePanel", endPanel);
        Obj("DoodleJumpManager").Add<DoodleJumpManager>().Set("playButton", Btn("Button_Again", endPanel)).Set("homeButton", Btn("Button_EndHome", endPanel))
            .Set("pauseButton", Btn("Button_Pause")).Set("pausePanel", pausePanel);
    }
}
