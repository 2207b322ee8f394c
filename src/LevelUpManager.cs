/*
 * Plays the level-up scene: Start raises the saved player level by one unless it has reached 1000,
 * then a coroutine reveals the continue button after three seconds while Update fades the overlay
 * image.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Сцена - Появление уровня.
public class LevelUpManager : MonoBehaviour
{
    // Объект-панель для затемнения
    [SerializeField] Image fadeImage;
    // Кнопка для Завершения этой сцены
    [SerializeField] Button buttonContinue;
    float alpha = 0.05f;

    private void Update()
    {
        // В этой функции будет постепенное затемнение панели для затемнения
        fadeImage.color = fadeImage.color - new Color(0f, 0f, 0f, alpha);

    }
    void Start()
    {
        // Если уровень пользователя не равен 1000 (Конечный максимальный уровень), то прибавляем ему + 1. 
        if (PlayerInfoManager.Instance.levelPlayer < 1000)
        {
            PlayerInfoManager.Instance.levelPlayer += 1;
            PlayerInfoManager.Instance.Save();
        }
        // Даем 3 секунды отображения этой сцены
        StartCoroutine(WaitForSeconds());
    }

    private IEnumerator WaitForSeconds()
    {
        // Ждем 3 сек
        yield return new WaitForSeconds(3f);
        // Отображаем кнопку для Выхода
        buttonContinue.gameObject.SetActive(true);
    }
}
