/*
 * Holds process-wide game state in a singleton: the pause and game-over flags, whether the stick
 * may grow, the current score, and a best score stored in PlayerPrefs under BestScore. Most state
 * changes also call MinigamesCoinsManager.SaveCoins and play a click or game-over sound.
 */
using UnityEngine;

public class GameManager : Singleton<GameManager>
{
    public bool isPause = false;
    public bool isGameOver = false;
    /// <summary>
    /// Gates stick growth in OnClick. StickController clears it when growth stops, and
    /// PlayerController sets it again after a successful landing.
    /// </summary>
    public bool isGrowable = true;

    public int score = 0;
    public int bestScore;

    public bool soundOn = true;

    void Start()
    {
        bestScore = PlayerPrefs.GetInt("BestScore",0);
    }

    /// <summary>
    /// Clears the game-over flag and re-enables growth; the score itself is left unchanged.
    /// </summary>
    public void Restart()
    {
        isGameOver = false;
        isGrowable = true;
        SoundManager.GetInstance().MakeClickSound();
        MinigamesCoinsManager.Instance.SaveCoins();
    }

    public void Pause()
    {
        isPause = true;
        // A timeScale of 0 freezes all work driven by Time.deltaTime, such as stick growth.
        Time.timeScale = 0;
        SoundManager.GetInstance().MakeClickSound();
        MinigamesCoinsManager.Instance.SaveCoins();
    }

    public void Resume()
    {
        isPause = false;
        Time.timeScale = 1;
        SoundManager.GetInstance().MakeClickSound();
    }

    public void Quit()
    {
        isPause = false;
        isGameOver = false;
        Time.timeScale = 1;
        MinigamesCoinsManager.Instance.SaveCoins();
        SoundManager.GetInstance().MakeClickSound();
    }

    public void GameOver()
    {
        isGameOver = true;
        SaveData();
        SoundManager.GetInstance().MakeGameOverSound();
        MinigamesCoinsManager.Instance.SaveCoins();
    }

    void SaveData()
    {
        // Only a strictly higher score replaces the record. A score of 7 over a best of 5 saves 7,
        // while a tie at 5 saves nothing.
        if(score > bestScore)
        {
            // we have a new record!
            bestScore = score;
            PlayerPrefs.SetInt("BestScore", bestScore);
            MinigamesCoinsManager.Instance.SaveCoins();
        }
    }

    public void Score()
    {
        score++;
        MinigamesCoinsManager.Instance.SaveCoins();
    }
}
