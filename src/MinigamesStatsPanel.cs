/*
 * Shows the stored NAME and a coin count. TotalCoins keeps the number only as label text and
 * parses it back when read.
 */
using UnityEngine;
using UnityEngine.UI;

public class MinigamesStatsPanel : MonoBehaviour
{
    // User name
    [SerializeField] private Text moyName;
    // User Coin
    [SerializeField] private Text totalCoins;

    public static MinigamesStatsPanel Instance { get; set; }
    /// <summary>
    /// The getter parses the label with Convert.ToInt32, so the label must hold an integer whenever
    /// it is read.
    /// </summary>
    public int TotalCoins { get => System.Convert.ToInt32(totalCoins.text); set => totalCoins.text = value.ToString(); }

	private void Awake()
	{
		Instance = this;
	}

    void Start()
    {
        InitializeStats();
    }

    void InitializeStats()
    {
        moyName.text = PlayerPrefs.GetString("NAME");
    }
}
