/*
 * Tracks coins during a minigame run. The saved total comes from PlayerPrefs under COINS, and the
 * coins earned this run sit in a static field. Each set of CurrentCoins pushes their sum to
 * MinigamesStatsPanel.
 */
using UnityEngine;

public class MinigamesCoinsManager : MonoBehaviour
{
    public static MinigamesCoinsManager Instance { get; set; }
    private int totalCoins = 0;
    public static int currentCoins;
    public int TotalCoins { get => totalCoins; set => totalCoins = value; }
    public int CurrentCoins
    {
        get => currentCoins;
        set { currentCoins = value; UpdateStatsPanel(); }
    }

    private void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        currentCoins = 0;
        LoadCurrentCoins();
        UpdateStatsPanel();
    }

    void LoadCurrentCoins()
    {
        TotalCoins = PlayerPrefs.GetInt("COINS");
    }

    void UpdateStatsPanel()
    {
        MinigamesStatsPanel.Instance.TotalCoins = TotalCoins + CurrentCoins;
    }

    public void SaveCoins()
    {
        // Example: 100 saved plus 12 earned stores 112.
        PlayerPrefs.SetInt("COINS", TotalCoins + CurrentCoins);
    }

    public void ResetCoins()
    {
        LoadCurrentCoins();
        // Writes the field directly, so the stats panel is not refreshed here.
        currentCoins = 0;
    }
}
