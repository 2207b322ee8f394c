/*
 * Tracks experience toward the next level in a fill bar saved under PROGRESSBAR_LOADING_PROGRESS.
 * ProgressBarUpdate adds experience scaled down by the player level. Once the bar reads exactly 1,
 * Update latches a full flag and starts a coroutine that saves the wardrobe and loads the level-up
 * scene when the pet is not eating, when the shower round is finished, or when the sleep animation
 * runs. Start resets a full bar to 0.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class ProgressBarManager : MonoBehaviour
{
    public static ProgressBarManager Instance;
    // Полоска прогресса из Экрана Стейтов
    public Image progressBar;

    bool isPlayerEating = false;
    /// <summary>
    /// Set once fillAmount is exactly 1 and never cleared here; Image clamps fillAmount, so
    /// overshoot lands on 1. For example, ProgressBarUpdate(10) at level 5 adds 10 / 100 / 5 =
    /// 0.02, so fifty such calls fill the bar.
    /// </summary>
    bool isProgressBarFull = false;
    private void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // Берем значение Полоски Прогресса из PlayerPrefs
        progressBar.fillAmount = PlayerPrefs.GetFloat("PROGRESSBAR_LOADING_PROGRESS");
        if (progressBar.fillAmount == 1)
            // Если полоска прогресса стала полной - сбрасываем её значения на ноль
            progressBar.fillAmount = 0;
    }
    // Обновление наполненности Полоски прогресса
    public void ProgressBarUpdate(float expAdded)
    {
        // Плавно полоска прогресса будет заполняться
        progressBar.fillAmount += expAdded / 100f / PlayerInfoManager.Instance.levelPlayer;
        // "Обнуляем" (НеАктивируем) монетки
        MinigamesCoinsManager.currentCoins = 0; 
    }
    private void Update()
    {
        // Если полоска прогресса Полная (Наполненная) и пользователь не ест - запускаем Сцену-Появление уровня
        if(isProgressBarFull)
        {
            // Если пользователь ест - отмечаем это
            if (AnimationsManager.Instance.player.GetCurrentAnimatorStateInfo(0).IsName("Eating"))
                isPlayerEating = true;
            else
            {
                // Иначе - запускается корутин, через которую запускается сцена Появления Уровня.
                isPlayerEating = false;
                // Update runs every frame, so this starts another coroutine on each frame this
                // branch is reached until the scene changes. If currentCoins is not zero, the
                // scene loads at once without waiting.
                StartCoroutine(Wait());
                // Если пользователь не ест и количество монет на игровом поле равно НЕ нулю - запускаем сцену Появления Уровня
                if (MinigamesCoinsManager.currentCoins != 0 && !isPlayerEating)
                    SceneManager.LoadScene(SceneNames.LevelUpScene.ToString());
            }
            // Если игра в Ванной и ВСЕ пузырьки закончены - запускаем сцену Появления Уровня
            if (ShowerController.Instance.canLevelUp && SpongeController.Instance.CurrentBubblesCount == 0 && !ShowerController.Instance.isShowerInHand && !ShowerController.Instance.isReturning)
                StartCoroutine(Wait());
            // Если начата анимация сна - через определенное время запускаем Сцену Появления Уровня
            if(AnimationsManager.Instance.player.GetCurrentAnimatorStateInfo(0).IsName("Sleep_SLeep"))
                StartCoroutine(Wait());
        }

        // Если полоска прогресса - полная - isProgressBarFull = true
        if (progressBar.fillAmount == 1)
            isProgressBarFull = true;
        Save();


    }
    IEnumerator Wait()
    {
        while(true)
        {
            // Gives 0.3 s before saving the wardrobe and switching scene.
            yield return new WaitForSeconds(0.3f);
            // Сохраняем гардероб
            Wardrobe.Instance.Save();
            // Загружаем Сцену - Появление уровня
            SceneManager.LoadScene(SceneNames.LevelUpScene.ToString());
        }
        
    }
    public void Save()
    {
        // Сохраняем в PlayerPrefs под ключом " PROGRESSBAR_LOADING_PROGRESS " - значения полоски загрузки
        PlayerPrefs.SetFloat("PROGRESSBAR_LOADING_PROGRESS", progressBar.fillAmount);
    }
}
