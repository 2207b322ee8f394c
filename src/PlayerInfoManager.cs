/*
 * Holds the pet's level, loaded in Awake from LEVEL (1 when none is saved), the key LevelMapManager
 * reads. ProgressBarManager divides experience by it and LevelUpManager raises it; Save writes it
 * back.
 */
using UnityEngine;

public class PlayerInfoManager : MonoBehaviour
{
    public static PlayerInfoManager Instance;
    public int levelPlayer;

    private void Awake()
    {
        Instance = this;
        levelPlayer = PlayerPrefs.GetInt("LEVEL", 1);
    }

    public void Save()
    {
        PlayerPrefs.SetInt("LEVEL", levelPlayer);
    }
}
