/*
 * Measures how long the game was closed. Start converts the current clock time to seconds of the
 * day and saves it as TIME_ENTER. It then reads the TIME_EXIT and DAYS_EXIT (the day's number) that
 * SaveExitTime wrote on the last pause or quit and stores the difference in timeIdle, which
 * MainNeedsManager uses to decay the needs. A save without DAYS_EXIT counts as closed today.
 */
using System;
using UnityEngine;

public class TimeManager : MonoBehaviour
{
    public static TimeManager Instance;
    // Эти переменные нужны для запоминания секунд, минут и часов и конвертации в Секунды для их записи в PlayerPrefs
    float secondsEnter, minutesEnter, hoursEnter, daysEnter;
    // Отсчет времени при статичном (неменяющемся) Входе
    public float timeEnter;

    // Эти переменные нужны для запоминания секунд, минут и часов и конвертации в Секунды для их записи в PlayerPrefs
    float secondsExit, minutesExit, hoursExit;
    public float daysExit;
    // Отсчет времени при Выходе
    public float timeExit;
    // Отсчет наполняемости потребностей конвертированное из timeEnter - timeExit, чтобы отнимать часы, проведенные вне игры и наполнить шкалу потребностей пропорционально прошедшему времени.
    public float timeIdle;
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// timeIdle holds the idle gap only after this runs; MainNeedsManager reads it in its own
    /// Start.
    /// </summary>
    void Start()
    {
        // Получаем сохранённое значение времени входа из PlayerPrefs под ключом " TIME_ENTER "
        timeEnter = PlayerPrefs.GetFloat("TIME_ENTER", timeEnter);
        // Здесь берем секунды, минуты, часы, дни из системы и переводим Часы, Минуты и дни в секунды.
        secondsEnter = DateTime.Now.TimeOfDay.Seconds;
        minutesEnter = DateTime.Now.TimeOfDay.Minutes;
        hoursEnter = DateTime.Now.TimeOfDay.Hours;
        daysEnter = (DateTime.Now.Date - DateTime.MinValue).Days;

        // Записываем все эти секунды, минуты, часы converted в секунды и получаем в итоге значение timeEnter
        timeEnter = secondsEnter + minutesEnter * 60f + hoursEnter * 60f * 60f;

        // Получаем сохранённое значение времени выхода из PlayerPrefs под ключом " TIME_EXIT "
        timeExit = PlayerPrefs.GetFloat("TIME_EXIT", timeExit);
        daysExit = PlayerPrefs.GetFloat("DAYS_EXIT", daysEnter);

        // Записываем значение TIME_ENTER в PlayerPrefs под ключом TIME_ENTER
        PlayerPrefs.SetFloat("TIME_ENTER", timeEnter);

        // Получаем время, проведённое вне игры - разница timeEnter - timeExit
        timeIdle = timeEnter - timeExit + (daysEnter - daysExit) * 24f * 60f * 60f;
    }
    // МЕТОД СОХРАНЕНИЯ ВРЕМЕНИ ПРИ ВЫХОДЕ ИЗ ИГРЫ
    public void SaveExitTime()
    {
        secondsExit = DateTime.Now.TimeOfDay.Seconds;
        minutesExit = DateTime.Now.TimeOfDay.Minutes;
        hoursExit = DateTime.Now.TimeOfDay.Hours;
        daysExit = (DateTime.Now.Date - DateTime.MinValue).Days;
        // Uses the same formula as on entry: 14:30:15 gives 15 + 30 × 60 + 14 × 3600 = 52215, a
        // value between 0 and 86399; the day is saved apart, so Start counts whole days as well.
        timeExit = secondsExit + minutesExit * 60f + hoursExit * 60f * 60f;
        // Записываем значение TIME_EXIT в PlayerPrefs под ключом TIME_EXIT
        PlayerPrefs.SetFloat("TIME_EXIT", timeExit);
        PlayerPrefs.SetFloat("DAYS_EXIT", daysExit);
    }
}
