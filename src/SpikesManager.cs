/*
 * Runs one game session: start on the first tap, score, pause, end and replay. It raises the
 * static `onStart` and `onRestart` events that the player, spikes and coin scripts subscribe to.
 * It listens to the player's `onPointAdded` and `onEndGame` events to update the score and show
 * the results screen. Coin totals are kept in `MinigamesCoinsManager` and saved on end, replay and
 * going home.
 */
using UnityEngine;
using UnityEngine.UI;

public class SpikesManager : MonoBehaviour
{
    public static SpikesManager Instance { get; set; }

    public delegate void SpikesMainSystems();
    public static event SpikesMainSystems onStart;
    public static event SpikesMainSystems onRestart;

    int currentPoints;
    public int CurrentPoints { get { return currentPoints; } }

    bool gameStarted;
    /// <summary>
    /// `SpikesCoin` reads this to ignore pickups outside a run.
    /// </summary>
    public bool GameStatus { get { return gameStarted; } }


    //Buttons, screens
    [SerializeField] GameObject tapPanel;
    [SerializeField] GameObject endGamePanel;
    [SerializeField] GameObject pausePanel;
    [SerializeField] Text counterText;
    [SerializeField] Text resultText;
    [SerializeField] Text hightScoreText;
    [SerializeField] Text coinsText;
    [SerializeField] Button pauseButton;
    [SerializeField] Text scoreText;

    void Awake() {
        Instance = this;
    }

    void Start() {
        SpikesPlayerController.onPointAdded += onPointAdded;
        SpikesPlayerController.onEndGame += onEndGame;

        PlayerPrefs.SetInt("showInter", 1);
        PlayerPrefs.Save();

        pauseButton.onClick.AddListener(Pause);
    }

    void OnDestroy() {
        SpikesPlayerController.onPointAdded -= onPointAdded;
        SpikesPlayerController.onEndGame -= onEndGame;
    }

    void Update() {
        // Refreshes the score label every frame, separate from the zero-padded counter set in
        // `onPointAdded`.
        scoreText.text = CurrentPoints.ToString();
    }

    void onPointAdded() {
        if (gameStarted) {
            // Each wall bounce is worth 2 points. After one bounce the counter shows "02". Past 10
            // points the padding stops, so 12 shows "12".
            currentPoints += 2;

            if (currentPoints < 10) {
                counterText.text = "0" + currentPoints.ToString();
            }
            else {
                counterText.text = currentPoints.ToString();
            }
        }
    }

    void onEndGame() {
        // The final score is also paid out as coins, on top of the coins picked up during the run.
        MinigamesCoinsManager.Instance.CurrentCoins += currentPoints;

        // The high score label is filled the same way whether or not a new record was set.
        if (MinigamesScoreManager.Instance.RegisterScore(MiniGamesNames.MiniGame_Spikes, CurrentPoints)) {
            hightScoreText.text = MinigamesScoreManager.Instance.HighScore.ToString();
        }
        else {
            hightScoreText.text = MinigamesScoreManager.Instance.HighScore.ToString();
        }

        // Clearing `gameStarted` stops further scoring and coin pickups until the next tap.
        gameStarted = false;
        endGamePanel.SetActive(true);
        resultText.text = CurrentPoints.ToString();
        coinsText.text = MinigamesCoinsManager.Instance.CurrentCoins.ToString();
        MinigamesCoinsManager.Instance.SaveCoins();
    }

    void Pause() {
        pausePanel.SetActive(true);
        SetupPauseMenuButtons();
        // A time scale of 0 freezes physics and `deltaTime`-based motion. Continue, Replay and
        // Home each set it back to 1.
        Time.timeScale = 0;
    }

    void SetupPauseMenuButtons() {
        // Each listener is removed before it is added, so opening the pause menu repeatedly does
        // not stack duplicate handlers.
        MinigamesPausePanel.Instance.homeButton.onClick.RemoveListener(GoHome);
        MinigamesPausePanel.Instance.homeButton.onClick.AddListener(GoHome);
        MinigamesPausePanel.Instance.continueButton.onClick.RemoveListener(Continue);
        MinigamesPausePanel.Instance.continueButton.onClick.AddListener(Continue);
        MinigamesPausePanel.Instance.restartButton.onClick.RemoveListener(ReplayButton);
        MinigamesPausePanel.Instance.restartButton.onClick.AddListener(ReplayButton);
    }

    /// <summary>
    /// The first tap of a run starts it and raises `onStart`. Every tap, the first one included,
    /// makes the player jump.
    /// </summary>
    public void Tap() {
        if(!gameStarted) {
            gameStarted = true;
            tapPanel.GetComponentInChildren<Text>().enabled = false;
            counterText.gameObject.SetActive(true);
            counterText.text = "00";
            onStart();
        }

        SpikesPlayerController.Instance.Jump();
    }

    /// <summary>
    /// Restores the idle pre-tap state. Coins are saved before they are reset, then `onRestart`
    /// lets the player, spikes and coin scripts reset their own state.
    /// </summary>
    public void ReplayButton() {
        Time.timeScale = 1;
        pausePanel.SetActive(false);
        gameStarted = false;
        tapPanel.GetComponentInChildren<Text>().enabled = true;
        counterText.gameObject.SetActive(false);
        endGamePanel.SetActive(false);
        currentPoints = 0;
        MinigamesCoinsManager.Instance.SaveCoins();
        MinigamesCoinsManager.Instance.ResetCoins();
        onRestart();
    }

    void GoHome() {
        Time.timeScale = 1;
        MinigamesCoinsManager.Instance.SaveCoins();
    }

    void Continue() {
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }
}
