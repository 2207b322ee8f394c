/*
 * Binds the stick-hero game screen to GameManager. It redraws the score text every frame, wires
 * the play, home and pause buttons, and on game over shows the result panel with the score, coins
 * and best score. Pausing opens a pause panel, freezes time, and attaches handlers to the shared
 * pause panel's buttons, and each of those handlers sets timeScale back to 1.
 */
using UnityEngine;
using UnityEngine.UI;

public class GameUI : MonoBehaviour {

    public GameObject gameOverPanel;
    public GameObject pausePanel;
    public Button playButton;
    public Button homeButton;
    public Button pauseButton;
    public Text resultScore;
    public Text resultCoins;
    public Text resultBestScore;
    /// <summary>
    /// Text of the high score passed to the result panel; GameOver fills it in.
    /// </summary>
    string highScore;

    [SerializeField]
    private Text scoreText;

    // Use this for initialization
    void Start () {
        gameOverPanel.SetActive(false);
        SetupButton();
	}
	
	// Update is called once per frame
	void Update () {
        SetScoreText(GameManager.GetInstance().score);
        // The score text is rewritten every frame, not only when the score changes.
        scoreText.text = GameManager.GetInstance().score.ToString();
    }

    public void SetScoreText(int score)
    {
    }

    void SetupButton()
    {
        playButton.onClick.AddListener(Restart);
        homeButton.onClick.AddListener(Quit);
        pauseButton.onClick.AddListener(Pause);
    }

    void Restart()
    {
        GameManager.GetInstance().Restart();
    }

    void Quit()
    {
        GameManager.GetInstance().Quit();
    }

 

    public void GameOver()
    {
        MinigamesSoundManager.Instance.PlaySound(MinigameSoundLibrary.Instance.MinigameSound[1]);
        gameOverPanel.SetActive(true);
        MinigamesCoinsManager.Instance.SaveCoins();
        // RegisterScore receives the StickHero identifier and the current score. The displayed
        // value is HighScore as MinigamesScoreManager holds it after that call.
        if (MinigamesScoreManager.Instance.RegisterScore(MiniGamesNames.MiniGame_StickHero, GameManager.GetInstance().score))
            highScore = MinigamesScoreManager.Instance.HighScore.ToString();
        else
            highScore = MinigamesScoreManager.Instance.HighScore.ToString();

        MinigamesResultPanel.Instance.SetValues(GameManager.GetInstance().score, MinigamesCoinsManager.Instance.CurrentCoins,highScore);
    }

    void Pause()
    {
        pausePanel.SetActive(true);
        SetupPauseMenuButtons();
        // Time is frozen after the panel opens. Continue, GoHome and ReloadScene each restore
        // timeScale to 1.
        Time.timeScale = 0;
    }
    void SetupPauseMenuButtons()
    {
        // Each listener is removed before it is added, so every handler stays registered once no
        // matter how many times the game is paused.
        MinigamesPausePanel.Instance.homeButton.onClick.RemoveListener(GoHome);
        MinigamesPausePanel.Instance.homeButton.onClick.AddListener(GoHome);
        MinigamesPausePanel.Instance.continueButton.onClick.RemoveListener(Continue);
        MinigamesPausePanel.Instance.continueButton.onClick.AddListener(Continue);
        MinigamesPausePanel.Instance.restartButton.onClick.RemoveListener(ReloadScene);
        MinigamesPausePanel.Instance.restartButton.onClick.AddListener(ReloadScene);
    }

    void GoHome()
    {
        Time.timeScale = 1;
        MinigamesCoinsManager.Instance.SaveCoins();
    }
    void Continue()
    {
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }

    void ReloadScene()
    {
        Time.timeScale = 1;
    }
}
