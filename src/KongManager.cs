/*
 * Runs the Kong game's pause and end flow and holds the anchor sprites that KongAnchor swaps
 * between. Pausing freezes time and rebinds the shared pause panel's buttons, removing each
 * listener before adding it so repeated pauses don't stack listeners. Continue, home and restart
 * set time back to 1. EndGame shows the result panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class KongManager : MonoBehaviour
{
    private string highScore;

    [SerializeField] private GameObject endGamePanel;
    [SerializeField] private GameObject pausePanel;
    [SerializeField] private Button pauseButton;

    public Sprite blueAnchor;
    public Sprite redAnchor;

    public static KongManager Instance { get; set; }

    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        pauseButton.onClick.AddListener(Pause);
        // Sets the showInter key to 1 and writes it out immediately.
        PlayerPrefs.SetInt("showInter", 1);
        PlayerPrefs.Save();
    }

    public void EndGame(int score)
    {
        endGamePanel.SetActive(true);

        // The score is added before saving so the stored total includes this run; 120 coins and a
        // score of 35 save and show 155.
        MinigamesCoinsManager.Instance.CurrentCoins += score;
        MinigamesCoinsManager.Instance.SaveCoins();

        if (MinigamesScoreManager.Instance.RegisterScore(MiniGamesNames.MiniGame_Kong, score))
        {
            // HighScore is read after RegisterScore, so it already reflects a new record when this
            // run set one.
            highScore = MinigamesScoreManager.Instance.HighScore.ToString();
          
        }
        else
        {
            highScore = MinigamesScoreManager.Instance.HighScore.ToString();
        }

        MinigamesResultPanel.Instance.SetValues(score, MinigamesCoinsManager.Instance.CurrentCoins, highScore);
    }

    public void RestartGame()
    {
        Time.timeScale = 1;
        MinigamesCoinsManager.Instance.SaveCoins();


    }

    private void Pause()
    {
        pausePanel.SetActive(true);
        SetupPauseMenuButtons();
        Time.timeScale = 0;
    }

    private void SetupPauseMenuButtons()
    {
        MinigamesPausePanel.Instance.homeButton.onClick.RemoveListener(GoHome);
        MinigamesPausePanel.Instance.homeButton.onClick.AddListener(GoHome);
        MinigamesPausePanel.Instance.continueButton.onClick.RemoveListener(Continue);
        MinigamesPausePanel.Instance.continueButton.onClick.AddListener(Continue);
        MinigamesPausePanel.Instance.restartButton.onClick.RemoveListener(RestartGame);
        MinigamesPausePanel.Instance.restartButton.onClick.AddListener(RestartGame);
    }

    private void GoHome()
    {
        Time.timeScale = 1;
        MinigamesCoinsManager.Instance.SaveCoins();
    }

    private void Continue()
    {
        Time.timeScale = 1;
        pausePanel.SetActive(false);
    }
}
