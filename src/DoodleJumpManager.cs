/*
 * Drives the Doodle game's pause flow. The pause button freezes time and shows a panel whose
 * shared buttons are rebound to this manager. Continue unfreezes time, and play or home restore
 * normal time and save coins.
 */
using UnityEngine;
using UnityEngine.UI;

public class DoodleJumpManager : MonoBehaviour
{
    [SerializeField] private Button playButton;
    [SerializeField] private Button homeButton;
    [SerializeField] private Button pauseButton;
    [SerializeField] private GameObject pausePanel;

    void Start()
    {
        SetupButton();
        // Sets the showInter key to 1 and writes it to disk right away.
        PlayerPrefs.SetInt("showInter", 1);
        PlayerPrefs.Save();
    }

    private void SetupButton()
    {
        playButton.onClick.AddListener(Restart);
        pauseButton.onClick.AddListener(Pause);
        homeButton.onClick.AddListener(GoHome);
    }

    private void Restart()
    {
        // Time scale must go back to 1 here because Pause leaves it at 0.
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
        // The pause panel is a shared singleton, so removing each listener before adding it keeps
        // repeated pauses from stacking duplicate listeners.
        MinigamesPausePanel.Instance.homeButton.onClick.RemoveListener(GoHome);
        MinigamesPausePanel.Instance.homeButton.onClick.AddListener(GoHome);
        MinigamesPausePanel.Instance.continueButton.onClick.RemoveListener(Continue);
        MinigamesPausePanel.Instance.continueButton.onClick.AddListener(Continue);
        MinigamesPausePanel.Instance.restartButton.onClick.RemoveListener(Restart);
        MinigamesPausePanel.Instance.restartButton.onClick.AddListener(Restart);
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
