/*
 * Keeps one saved high score per minigame in PlayerPrefs, under the game name followed by
 * _hightScore. HighScore mirrors the last value read or written.
 */
using UnityEngine;

public class MinigamesScoreManager : MonoBehaviour
{
    // Singleton
   
    public static MinigamesScoreManager Instance { get; set; }
    private int currentGameHightScore;
    public int HighScore { get => currentGameHightScore; set => currentGameHightScore = value; }

    private void Awake()
    {
        Instance = this;
    }

    // Registre any score from any game.
    // return True if it is new high score
    public bool RegisterScore(MiniGamesNames gameName, int newScore)
    {
        // HighScore is refreshed from storage first, so it holds the old best even when the call
        // returns false. An absent key reads as 0.
        HighScore = PlayerPrefs.GetInt(gameName + "_hightScore");

        // Example: with 40 stored, a new score of 40 returns false, while 41 is saved and returns
        // true.
        if (HighScore < newScore)
        {
            PlayerPrefs.SetInt(gameName + "_hightScore", newScore);
            HighScore = newScore;

            return true;
        }

        return false;
    }

    // For resetting records
    void ResetAllScores()
    {
        // Writes 0 under the same key pattern that RegisterScore reads, so any later score above 0
        // counts as a record.
        PlayerPrefs.SetInt(MiniGamesNames.MiniGame_DoodleJump + "_hightScore", 0);
        PlayerPrefs.SetInt(MiniGamesNames.MiniGame_Kong + "_hightScore", 0);
        PlayerPrefs.SetInt(MiniGamesNames.MiniGame_Spikes + "_hightScore", 0);
        PlayerPrefs.SetInt(MiniGamesNames.MiniGame_StickHero + "_hightScore", 0);
        Debug.Log("ALL RECORDS ARE RESET");
    }
}
