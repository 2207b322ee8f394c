/*
 * Wraps the pet's Animator: each public method sets or clears one bool parameter, and other
 * managers call these as the needs change. Eating and tap are one-shot: they start only when the
 * base layer is not already in that state, and a coroutine clears the flag one second later. Start
 * sets the first sleep, hunger and happiness flags from the bedroom mode and the need bars, so the
 * BedroomManager and MainNeedsManager instances must already be assigned.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AnimationsManager : MonoBehaviour
{
    public static AnimationsManager Instance;
    // Аниматор игрока
    public Animator player;
    private void Awake()
    {
        // Assigned in Awake so other managers can call it from their Start or Update.
        Instance = this;
    }

    public void PlayAnimationIdleSleep()
    {
        // Проигрывание анимации сидения на кровати
        player.SetBool("idleSleepAnimation", true);
    }
    public void PlayAnimationSleep()
    {
        // Проигрывание анимации сна
        player.SetBool("sleepAnimation", true);
    }
    public void SetAnimationIdleSleepFalse()
    {
        // Установка этой анимации на False
        player.SetBool("idleSleepAnimation", false);
    }
    public void SetAnimationSleepFalse()
    {
        // Установка этой анимации на False
        player.SetBool("sleepAnimation", false);
    }
    public void PlayAnimationHungry()
    {
        // Проигрывание анимации Голодания
        player.SetBool("hungryAnimation", true);
    }
    public void SetAnimationHungryFalse()
    {
        // Установка этой анимации на False
        player.SetBool("hungryAnimation", false);
    }
    public void SetAnimationHappyFalse()
    {
        // Установка этой анимации на False
        player.SetBool("happyAnimation", false);
    }
    public void PlayAnimationHappy()
    {
        // Проигрывание анимации Довольства
        player.SetBool("happyAnimation", true);
    }
    public void PlayAnimationIdleToilet()
    {
        // Проигрывание анимации Бодрствования
        player.SetBool("idleToiletAnimation", true);
    }
    public void SetAnimationIdleToiletFalse()
    {
        // Установка этой анимации на False
        player.SetBool("idleToiletAnimation", false);
    }
    public void PlayAnimationEating()
    {
        // Проверяем не проигрывается ли уже анимация еды - это нужно для того, чтобы исключить повторный запуск анимации поверх самой себя
        if (!player.GetCurrentAnimatorStateInfo(0).IsName("Eating"))
        {
            // Если анимации еды нет - запускаем одноименную анимацию
            player.SetBool("eatingAnimation", true);
            // Запускаем таймер ожидания, в течение которого анимация будет проигрываться
            StartCoroutine(WaitForSecondEating());
        }
    }
    public void PlayAnimationTap()
    {
        // Проверяем не проигрывается ли уже анимация тапа - это нужно для того, чтобы исключить повторный запуск анимации поверх самой себя
        if (!player.GetCurrentAnimatorStateInfo(0).IsName("Tap") && !player.GetBool("tapAnimation"))
        {
            // Если анимации тапа нет - запускаем одноименную анимацию
            player.SetBool("tapAnimation", true);
            // Воспроизводим звук этой анимации
            SoundsManager.Instance.PlayTapPlayerSound();
            // WaitForSecondTap clears the flag after one second; the state and flag checks above stop
            // a second tap from restarting the animation or the sound while it still plays.
            StartCoroutine(WaitForSecondTap());
        }
    }
    // Время воспроизведения анимации тапа
    private IEnumerator WaitForSecondTap()
    {
        // Waits a fixed second whatever the clip length; until then tapAnimation stays true.
        yield return new WaitForSeconds(1);
        // После окончания воспроизведения анимации - убираем из аниматора переменную для проигрывания этой анимации
        player.SetBool("tapAnimation", false);
    }
    // Время воспроизведения анимации еды
    private IEnumerator WaitForSecondEating()
    {
        yield return new WaitForSeconds(1);
        // После окончания воспроизведения анимации - убираем из аниматора переменную для проигрывания этой анимации
        player.SetBool("eatingAnimation", false);
    }
    /// <summary>
    /// Hunger starts when food is at or below 0.2. Happiness here needs 0.85 on all three bars,
    /// stricter than the 0.7 that MainNeedsManager.Update applies every frame afterwards, so the
    /// first Update may switch happiness on or off again.
    /// </summary>
    private void Start()
    {
        // Если бедрум находится в режиме сна - запускаем анимацию сна
        if(BedroomManager.Instance.isSleepingModeOn == 1)
            player.SetBool("sleepAnimation", true);

        // Если наполненность еды меньше - запускаем анимацию голода
        if (MainNeedsManager.Instance.imageNeedsFood.fillAmount <= 0.2f)
            player.SetBool("hungryAnimation", true);

        // Если наполненности всех потребностей больше % - запускаем анимацию счастья
        if(MainNeedsManager.Instance.imageNeedsFood.fillAmount >= 0.85f && MainNeedsManager.Instance.imageNeedsSleep.fillAmount >= 0.85f && MainNeedsManager.Instance.imageNeedsClear.fillAmount >= 0.85f)
            player.SetBool("happyAnimation", true);
    }
}
