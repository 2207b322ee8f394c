/*
 * Drives the home scene through Host input and the Scenes helpers, then checks the singletons it
 * exposes: need bars, animator flags, the food shop, coins, bedroom sleep mode and the values
 * written to PlayerPrefs. Each test starts from Scenes.Home, which resets the world, writes the
 * given saved values, loads MainScene and runs one frame, so a test's tuple list is its whole
 * starting save. A state change is followed by Host.Frame or Host.Run so the scene's per-frame
 * code sees it before the asserts. Several tests reload the scene to show that what was bought or
 * chosen comes back from the save.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static MainScene;
using static Scenes;

/// <summary>
/// Covers need loss while the game was closed, need thresholds, the food shop and feeding.
/// </summary>
public class HomeTests
{
    static MainNeedsManager Needs => MainNeedsManager.Instance;
    /// <summary>
    /// Reads a bool parameter from the animator held by AnimationsManager.
    /// </summary>
    static bool Anim(string parameter) => AnimationsManager.Instance.player.GetBool(parameter);

    /// <summary>
    /// Sets the three need bars directly and runs one frame, so the scene's own checks react to the
    /// new fill amounts as they would during play.
    /// </summary>
    static void Bars(float food, float clear, float sleep)
    {
        Needs.imageNeedsFood.fillAmount = food;
        Needs.imageNeedsClear.fillAmount = clear;
        Needs.imageNeedsSleep.fillAmount = sleep;
        Host.Frame();
    }

    /// <summary>The game closed that many seconds ago, saved as the time of day and the day.</summary>
    [Theory]
    [InlineData(3600, 0, 0.9f, 0.288f, 0.54f, 0.288f)]
    [InlineData(3600, 1, 0.9f, 0.288f, 0.54f, 1f)]
    [InlineData(3600, 1, 0f, 0.288f, 0.54f, 1f)]
    [InlineData(86400, 0, 0.9f, 0f, 0f, 0f)]
    public void NeedsFallForTheTimeTheGameWasClosed(int secondsAgo, int sleeping, float sleepBefore, float food, float clear, float sleep)
    {
        // Puts the exit secondsAgo in the past and saves it in two parts: seconds into that day,
        // and whole days since DateTime.MinValue. This is the same split the pause test expects
        // the scene to write. In the 86400 row the time of day is about the same, so only the day
        // count shows that a day has passed.
        System.DateTime exit = System.DateTime.Now.AddSeconds(-secondsAgo);
        Home(("IMAGE_FOOD_PROGRESS", 0.9f), ("IMAGE_CLEAR_PROGRESS", 0.9f), ("IMAGE_SLEEP_PROGRESS", sleepBefore), ("IS_SLEEPING_MODE", sleeping),
            ("TIME_EXIT", (float)exit.TimeOfDay.TotalSeconds), ("DAYS_EXIT", (float)(exit.Date - System.DateTime.MinValue).Days));
        // Rows with sleeping set to 1 expect sleep at 1 even when it started at 0, while food and
        // clear fall as they do when awake. The one-day row expects all three bars at 0.
        Assert.Equal(food, Needs.imageNeedsFood.fillAmount, 3);
        Assert.Equal(clear, Needs.imageNeedsClear.fillAmount, 3);
        Assert.Equal(sleep, Needs.imageNeedsSleep.fillAmount, 3);
        // The bar values computed on load are also written back to the save.
        Assert.Equal(Needs.imageNeedsFood.fillAmount, PlayerPrefs.GetFloat("IMAGE_FOOD_PROGRESS"));
    }

    [Fact]
    public void NeedThresholdsDriveHungerDirtAndHappiness()
    {
        // Default save; Bars then overrides all three needs.
        Home();
        // Food 0.2 and clear 0.15 turn on the hungry flag and the dirt objects, and the happy flag
        // stays off.
        Bars(0.2f, 0.15f, 0.7f);
        Assert.True(Anim("hungryAnimation"));
        Assert.True(RoomTransitionManager.Instance.dirtObjects.activeSelf);
        Assert.False(Anim("happyAnimation"));
        // Food 0.3 and clear 0.2 still count as low, so both states stay on.
        Bars(0.3f, 0.2f, 0.7f);
        Assert.True(Anim("hungryAnimation"));
        Assert.True(RoomTransitionManager.Instance.dirtObjects.activeSelf);
        // With every bar at 0.7, hunger and dirt clear and the happy flag turns on.
        Bars(0.7f, 0.7f, 0.7f);
        Assert.False(Anim("hungryAnimation"));
        Assert.False(RoomTransitionManager.Instance.dirtObjects.activeSelf);
        Assert.True(Anim("happyAnimation"));
        // Clear progress is already saved in that frame, without a pause or quit.
        Assert.Equal(0.7f, PlayerPrefs.GetFloat("IMAGE_CLEAR_PROGRESS"));
    }

    static Text Count => (Text)ShopFood.Instance.Get("foodCountTextTable");
    static Image TableImage => (Image)ShopFood.Instance.Get("foodImageTable");
    /// <summary>
    /// Names of the shop panel's children that still exist, each listed once, in child order; the
    /// open section is read from these names.
    /// </summary>
    static string[] ShopButtons => ((GameObject)ShopFood.Instance.Get("panelShopFood")).transform.Cast<Transform>()
        .Select(t => t.gameObject).Where(g => g).Select(g => g.name).Distinct().ToArray();

    [Fact]
    public void FoodShopSellsItsSectionsAndKeepsPurchases()
    {
        Home();
        Host.Press("ShopManager.OpenShopFood");
        Host.Frame();
        // The first section lists six foods, and the sixth one's price text is 70.
        Assert.Equal(new[] { "Food_apple", "Food_pie", "Food_banana", "Food_fish", "Food_donut", "Food_dish1" }, ShopButtons);
        Assert.Equal("70", Find<BalanceManager_Food>().Foods[5].priceTextPoint.text);
        // The argument after the colon opens section 4. The next-section button is then disabled.
        Host.Press("ShopManager.OpenFoodSectionScrollView:4");
        Host.Frame();
        Assert.Equal(new[] { "Food_caviar", "Food_sushi", "Food_pasta", "Food_salad", "Food_dish2", "Food_pizza" }, ShopButtons);
        Assert.False(ShopFood.Instance.nextFoodShopButton.interactable);

        // Two taps buy two sushi at 30 each from 500 starting coins. They stack on the table as
        // one sprite with a count of 2 and put two items in the basket.
        Host.Press("Food_sushi");
        Host.Press("Food_sushi");
        Host.Frame();
        Assert.Equal(500 - 2 * 30, CoinsManager.Instance.coins);
        Assert.Equal("sushi x2", TableImage.sprite.name + " x" + Count.text);
        Assert.Equal(2, ShopFood.Instance.basket.transform.childCount);

        // With 25 coins pasta can't be bought and coins are unchanged. The bought list still holds
        // one sushi entry for two purchases, so repeated foods share an entry.
        CoinsManager.Instance.coins = 25;
        Host.Press("Food_pasta");
        Host.Frame();
        Assert.Equal(25, CoinsManager.Instance.coins);
        Assert.Equal(new[] { FoodType.sushi }, ShopFood.Instance.boughtFoods);

        // Reloaded without a pause, coins and the table stack still return, so purchases are saved
        // when they happen.
        Reload("MainScene");
        Assert.Equal(25, CoinsManager.Instance.coins);
        Assert.Equal("sushi x2", TableImage.sprite.name + " x" + Count.text);
    }

    /// <summary>
    /// One feeding attempt: drag the table food toward the screen point, report it touching the
    /// pet, drop it, then run a frame.
    /// </summary>
    static void Feed()
    {
        Host.Drag(TableFood, new Vector3(540, 960));
        Host.Touch(TableFood, Pet);
        Host.Drop(TableFood);
        Host.Frame();
    }

    [Fact]
    public void FeedingEatsFromTheTable()
    {
        // TIME_EXIT is now, so the feeding arithmetic starts from food at 0.5.
        Home(("IMAGE_FOOD_PROGRESS", 0.5f), ("TIME_EXIT", SecondsOfDay));
        Host.Press("ShopManager.OpenShopFood");
        Host.Press("Food_apple");
        Host.Press("Food_banana");
        Host.Press("Food_banana");
        Host.Press("Button_NextSection");
        Host.Frame();
        // The first feed eats a banana: the count goes from 2 to 1, food from 0.5 to 0.62 and
        // level progress to 0.12.
        Feed();
        Assert.Equal("1", Count.text);
        Assert.Equal(0.62f, Needs.imageNeedsFood.fillAmount, 3);
        Assert.Equal(0.12f, ProgressBarManager.Instance.progressBar.fillAmount, 3);
        Assert.True(Anim("eatingAnimation"));

        // A second feed at once eats nothing. After 1.1 seconds the next one works, so the wait
        // between bites ends within that time.
        Feed();
        Assert.Equal("1", Count.text);
        Host.Run(1.1f);
        Feed();
        // Another +0.12 gives 0.74. The bananas are used up and the apple is now on the table.
        Assert.Equal(0.74f, Needs.imageNeedsFood.fillAmount, 3);
        Assert.Equal("apple x1", TableImage.sprite.name + " x" + Count.text);
        Host.Run(1.1f);
        // Eating the last apple hides the table image and empties the bought list.
        Feed();
        Assert.False(TableImage.gameObject.activeSelf);
        Assert.Empty(ShopFood.Instance.boughtFoods);
    }

    [Fact]
    public void FeedingStopsWhenFull()
    {
        // Food is already full, so feeding is refused: the apple stays and level progress doesn't
        // move.
        Home(("IMAGE_FOOD_PROGRESS", 1f), ("TIME_EXIT", SecondsOfDay));
        Host.Press("ShopManager.OpenShopFood");
        Host.Press("Food_apple");
        Feed();
        Assert.Equal("1", Count.text);
        Assert.Equal(0f, ProgressBarManager.Instance.progressBar.fillAmount);
    }
}

/// <summary>
/// Washing, sleeping, tapping the pet, and saving on pause or quit in the home scene.
/// </summary>
public class CareTests
{
    static MainNeedsManager Needs => MainNeedsManager.Instance;
    static SpongeController Sponge => SpongeController.Instance;
    static Transform Bubbles => (Transform)MainScene.SpongeTip.GetComponent<SpongeAim>().Get("bubbleContainer");

    [Fact]
    public void WashingMakesBubblesAndTheShowerRinsesThem()
    {
        Scenes.Home(("IMAGE_CLEAR_PROGRESS", 0.3f), ("TIME_EXIT", Scenes.SecondsOfDay));
        // Touching the pet before the sponge is picked up makes no bubble.
        Host.Touch(MainScene.SpongeTip, MainScene.Pet);
        Assert.Equal(0, Bubbles.childCount);

        // Dragging moves the sponge away from its rest position at the origin.
        Host.Drag(MainScene.Sponge, new Vector3(600, 1000));
        Host.Frame();
        Assert.NotEqual(Vector3.zero, MainScene.Sponge.transform.position);
        // Now touching the pet makes a first bubble, and touching then leaving that bubble adds a
        // second. That gives two sounds and raises clear from 0.3 to 0.305.
        Host.Touch(MainScene.SpongeTip, MainScene.Pet);
        GameObject bubble = Bubbles.GetChild(0).gameObject;
        Host.Touch(MainScene.SpongeTip, bubble);
        Host.Leave(MainScene.SpongeTip, bubble);
        Assert.Equal(2, Sponge.CurrentBubblesCount);
        Assert.Equal(0.305f, Needs.imageNeedsClear.fillAmount, 3);
        Assert.Equal(2, MainScene.Find<SoundsManager>().Played());

        // With the counter at 50 no new bubble is made, so the container still holds two.
        Sponge.CurrentBubblesCount = 50;
        Host.Touch(MainScene.SpongeTip, bubble);
        Host.Leave(MainScene.SpongeTip, bubble);
        Assert.Equal(2, Bubbles.childCount);
        // The counter is set back to the real bubble count before the rinse. Dropping the sponge
        // returns it to the origin.
        Sponge.CurrentBubblesCount = 2;
        Host.Drop(MainScene.Sponge);
        Assert.Equal(Vector3.zero, MainScene.Sponge.transform.position);

        Transform drops = (Transform)MainScene.ShowerTip.GetComponent<DropsSpawner>().Get("dropsContainer");
        Host.Frame();
        Assert.Equal(0, drops.childCount);
        // The shower is aimed three units above the bubble. Within half a second the bubble is
        // gone, clear is above 0.35, level progress has moved and drops exist.
        Host.Drag(MainScene.Shower, Camera.main.WorldToScreenPoint(bubble.transform.position + Vector3.up * 3));
        Host.Run(0.5f);
        Assert.False(bubble);
        Assert.True(Needs.imageNeedsClear.fillAmount > 0.35f);
        Assert.True(ProgressBarManager.Instance.progressBar.fillAmount > 0.01f);
        Assert.NotEqual(0, drops.childCount);
        // Once the shower is dropped no further drops spawn. The bubble counter and the container
        // are both back to zero.
        Host.Drop(MainScene.Shower);
        int spawned = drops.childCount;
        Host.Run(1);
        Assert.Equal(spawned, drops.childCount);
        Assert.Equal(0, Sponge.CurrentBubblesCount);
        Assert.Equal(0, Bubbles.childCount);
    }

    [Fact]
    public void LightsOffSleepsUntilSleepIsFullAndResumesAfterReload()
    {
        // Sleep starts just below full. Lights off turns on sleep mode and its animation, and a
        // second later sleep reaches 1 and the mode ends by itself.
        Scenes.Home(("IMAGE_SLEEP_PROGRESS", 0.9995f), ("TIME_EXIT", Scenes.SecondsOfDay));
        Host.Press("BedroomManager.DisableLight");
        Assert.Equal(1, BedroomManager.Instance.isSleepingModeOn);
        Assert.True(AnimationsManager.Instance.player.GetBool("sleepAnimation"));
        Host.Run(1);
        Assert.Equal(1f, Needs.imageNeedsSleep.fillAmount);
        Assert.Equal(0, BedroomManager.Instance.isSleepingModeOn);

        // Both the bar and the full flag are reset before sleeping again from 0.5.
        Needs.imageNeedsSleep.fillAmount = 0.5f;
        Needs.needsSleepIsFull = false;
        Host.Press("BedroomManager.DisableLight");
        Host.Run(1);
        Assert.Equal(1, BedroomManager.Instance.isSleepingModeOn);
        // Pause saves sleep mode. After reload the night bedroom shows instead of the day one, and
        // turning the light on ends sleep and its animation.
        Host.Pause(true);
        Scenes.Reload("MainScene");
        Assert.Equal(1, BedroomManager.Instance.isSleepingModeOn);
        Assert.True(GameObject.Find("NightBedroom"));
        Assert.False(GameObject.Find("DayBedroom"));
        Host.Press("BedroomManager.EnableLight");
        Assert.Equal(0, BedroomManager.Instance.isSleepingModeOn);
        Assert.False(AnimationsManager.Instance.player.GetBool("sleepAnimation"));
    }

    [Fact]
    public void TappingThePetPlaysOnceWhileTheTapPlays()
    {
        Scenes.Home();
        // The second tap lands while the tap animation runs, so only one sound plays. The flag
        // clears within 1.1 seconds.
        Host.Click(MainScene.Pet);
        Host.Click(MainScene.Pet);
        Assert.Equal(1, MainScene.Find<SoundsManager>().Played());
        Assert.True(AnimationsManager.Instance.player.GetBool("tapAnimation"));
        Host.Run(1.1f);
        Assert.False(AnimationsManager.Instance.player.GetBool("tapAnimation"));
    }

    [Fact]
    public void PauseAndQuitSaveEveryManagerAndTheExitTime()
    {
        Scenes.Home();
        Host.Run(0.1f);
        // The save is wiped so the asserts see only what pause and quit write.
        PlayerPrefs.DeleteAll();
        CoinsManager.Instance.coins = 77;
        // Resuming writes no exit time. Pausing saves coins, level, the listed keys, and the exit
        // time as seconds of day plus a day count.
        Host.Pause(false);
        Assert.False(PlayerPrefs.HasKey("TIME_EXIT"));
        Host.Pause(true);
        Assert.Equal(77, PlayerPrefs.GetInt("COINS"));
        Assert.Equal(1, PlayerPrefs.GetInt("LEVEL"));
        foreach (string key in new[] { "IMAGE_FOOD_PROGRESS", "PROGRESSBAR_LOADING_PROGRESS", "IS_SLEEPING_MODE", "WARDROBE_COLOR", "COUNT_BOUGHT_FOODS" })
            Assert.True(PlayerPrefs.HasKey(key), key);
        Assert.InRange(Scenes.SecondsOfDay - PlayerPrefs.GetFloat("TIME_EXIT"), 0f, 2f);
        Assert.Equal((System.DateTime.Today - System.DateTime.MinValue).Days, PlayerPrefs.GetFloat("DAYS_EXIT"));
        // Quit writes the exit time on its own as well.
        PlayerPrefs.DeleteAll();
        Host.Quit();
        Assert.True(PlayerPrefs.HasKey("TIME_EXIT"));
    }
}
