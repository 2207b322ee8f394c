/*
 * Saves every manager present in the current scene when the app is paused or quits. The serialized
 * fields only mark which managers this scene has; each save goes through that manager's static
 * instance. TimeManager.SaveExitTime runs last and writes the exit time that the next launch
 * subtracts to find how long the game was closed.
 */
using UnityEngine;

/*ВАЖНЫЙ вспомогательный класс
 * СОХРАНЯЕТ ВСЕ МЕНЕДЖЕРЫ В ЭТОМ ПРОЕКТЕ(ЭТО УДОБНО)*/

public class Launcher : MonoBehaviour
{
    public static Launcher Instance;
    [SerializeField] private MainNeedsManager mainNeedsManager;
    [SerializeField] private PlayerInfoManager playerInfoManager;
    [SerializeField] CoinsManager coinsManager;
    [SerializeField] WardrobeManager wardrobeManager;
    [SerializeField] ShopManager shopManager;
    [SerializeField] ProgressBarManager progressBarManager;
    [SerializeField] BedroomManager bedroomManager;
    [SerializeField] TimeManager timeManager;
    [SerializeField] RoomsWardrobeManager roomsWardrobeManager;
    [SerializeField] TRoomsWardrobeManager tRoomsWardrobeManager;

    private void OnApplicationPause(bool isPause)
    {
        // Only pausing saves; resuming does nothing.
        if (isPause)
        {
            SaveGameInfo();
        }
    }

    private void Awake()
    {
        Instance = this;  
    }

    // СОХРАНЯЕМ ВСЕ МЕНЕДЖЕРЫ В СЛУЧАЕ НАЛИЧИЯ/ОТСУТСТВИЯ ЗАВИСИТ ОТ СЦЕНЫ НА КОТОРОЙ НАХОДИТ ПОЛЬЗОВАТЕЛЬ
    public void SaveGameInfo()
    {
        // A field left empty in the inspector skips that manager, so scenes without it never touch
        // its instance.
        if (mainNeedsManager != null)
        {
            MainNeedsManager.Instance.Save();
        }
        if (playerInfoManager != null)
        {
            PlayerInfoManager.Instance.Save();
        }
        if (roomsWardrobeManager != null)
        {
            RoomsWardrobeManager.Instance.Save();
        }
        if (tRoomsWardrobeManager != null)
        {
            TRoomsWardrobeManager.Instance.Save();
        }
        if (coinsManager != null)
        {
            CoinsManager.Instance.Save();
        }
        if (wardrobeManager != null)
        {
            WardrobeManager.Instanse.Save();
        }
        if (shopManager != null)
        {
            ShopManager.Instanse.Save();
        }
        if (progressBarManager != null)
        {
            ProgressBarManager.Instance.Save();
        }
        if (bedroomManager != null)
        {
            BedroomManager.Instance.Save();
        }
        if (timeManager != null)
        {
            TimeManager.Instance.SaveExitTime();
        }
    }
    private void OnApplicationQuit()
    {
        // Quit reuses the pause path, so both save the same data.
        OnApplicationPause(true);
    }
}
