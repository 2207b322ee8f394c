/*
 * Shows the end-of-run score, coins and high score on three UI texts.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinigamesResultPanel : MonoBehaviour
{
    [SerializeField] private Text resultText;      // Score
    [SerializeField] private Text coinsText;       // coins
    [SerializeField] private Text highScoreText;   // High score

    public static MinigamesResultPanel Instance { get; set; }

	private void Awake()
	{
		Instance = this;
	}

	/// <summary>
	/// Score and coins are turned into text with ToString, and the high score string is shown
	/// exactly as passed in.
	/// </summary>
	public void SetValues(int result, int coins, string highScore)
    {
        resultText.text = result.ToString();
        coinsText.text = coins.ToString();
        highScoreText.text = highScore;
    }
}
