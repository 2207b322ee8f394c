/*
 * Owns the three need bars (food, cleanliness, sleep), whose fill amounts are the saved state.
 * Start loads them, applies the decay for the time the game was closed, and sets the first dirt
 * and animation state. Update then maps thresholds to dirt and animations and saves the bars every
 * frame. Other code raises a bar through ImageUpdate, which stops adding once that bar has reached
 * exactly full.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainNeedsManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; AnimationsManager reads the bars through it and Launcher saves through it.
    /// </summary>
    public static MainNeedsManager Instance;
    [SerializeField] GameObject happySound;
    bool canPlayingHappySound;
    // Полоски потребностей
    public Image imageNeedsFood, imageNeedsClear, imageNeedsSleep;
    // Проверка на то, надо ли приливать или отливать наполненность полоски потребности
    public bool needsFoodIsFull, needsClearIsFull, needsSleepIsFull;
    // Идет постоянное убывание наполненности потребности еды каждую секунду.
    float countPointForSecondIdleFood = 0.017f;
    // Идет постоянное убывание наполненности потребности чистоты каждую секунду.
    float countPointForSecondIdleClear = 0.01f;
    // Идет постоянное убывание наполненности потребности сна каждую секунду.
    float countPointForSecondIdleSleep = 0.017f;
    private void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// Thresholds come in pairs with a gap: dirt appears at or below 0.15 and goes at 0.25 or more,
    /// and hunger starts at or below 0.2 and stops at 0.35 or more, so between those values the
    /// last state holds. Happiness is decided afresh every frame at 0.7.
    /// </summary>
    private void Update()
    {
        // Если наполненность всех потребностей больше - запускаем анимацию счастья, иначе - выключаем её
        if (imageNeedsFood.fillAmount >= 0.7f && imageNeedsSleep.fillAmount >= 0.7f && imageNeedsClear.fillAmount >= 0.7f)
            AnimationsManager.Instance.PlayAnimationHappy();
        else
            AnimationsManager.Instance.SetAnimationHappyFalse();

        // Если наполненность больше - скручиваем грязь у ног
        if (imageNeedsClear.fillAmount >= 0.25f)
            RoomTransitionManager.Instance.FadeOutDirt();

        // Если наполненность больше - не проигрываем анимацию страдания
        if (imageNeedsFood.fillAmount >= 0.35f)
            AnimationsManager.Instance.SetAnimationHungryFalse();

        // Если наполненность меньше - закручиваем грязь у ног
        if (imageNeedsClear.fillAmount <= 0.15f)
            RoomTransitionManager.Instance.FadeInDirt();

        // Если наполненность меньше - включаем анимацию страдания
        if (imageNeedsFood.fillAmount <= 0.2f)
            AnimationsManager.Instance.PlayAnimationHungry();
        // Writes the bars to PlayerPrefs every frame, not only when Launcher saves on pause or
        // quit.
        Save();
    }
    /// <summary>
    /// Start decays the bars by timeIdle seconds times the per-second rate, divided by 100. After
    /// 3600 s away, food loses 3600 × 0.017 / 100 = 0.612, cleanliness loses 0.36, and sleep loses
    /// 0.612, or gains 1.224 in sleeping mode. A bar already at 0 is left alone, except sleep in
    /// sleeping mode, and Image clamps the result to 0..1.
    /// </summary>
    void Start()
    {
        // Загружаем из PlayerPrefs(важно - должны быть названия (IMAGE_FOOD_PROGRESS,IMAGE_CLEAR_PROGRESS, IMAGE_SLEEP_PROGRESS) зарезервированные!!!) 
        imageNeedsFood.fillAmount = PlayerPrefs.GetFloat("IMAGE_FOOD_PROGRESS");
        imageNeedsClear.fillAmount = PlayerPrefs.GetFloat("IMAGE_CLEAR_PROGRESS");
        imageNeedsSleep.fillAmount = PlayerPrefs.GetFloat("IMAGE_SLEEP_PROGRESS");
        // Image clamps fillAmount to 0..1, so a bar that was topped up reads back as exactly 1 and
        // is marked full here.
        if (imageNeedsFood.fillAmount == 1)
        {
            needsFoodIsFull = true;
            // Чтобы в счетчике есть наполненность не было 90-91-92 и тп - если наполненность = 1, то счетчик тоже = 1 и счетчик больше не бегает туда-обратно.
            imageNeedsFood.fillAmount = 1f;
        }
        if (imageNeedsClear.fillAmount == 1f)
        {
            needsClearIsFull = true;
            imageNeedsClear.fillAmount = 1f;
        }
        if(imageNeedsSleep.fillAmount == 1f)
        {
            needsSleepIsFull = true;
            imageNeedsSleep.fillAmount = 1f;
        }
        // Проверяем наполненность чистоты и решаем нужен ли мусор или нет
        if (imageNeedsClear.fillAmount <= 0.15f)
            RoomTransitionManager.Instance.dirtObjects.SetActive(true);

        // Если наполненность меньше - включаем анимацию страдания
        if (imageNeedsFood.fillAmount <= 0.2f)
            AnimationsManager.Instance.PlayAnimationHungry();

        // Если наполненность больше - включаем анимацию счастья
        if(imageNeedsFood.fillAmount >= 0.85f && imageNeedsSleep.fillAmount >= 0.85f && imageNeedsClear.fillAmount >= 0.85f)
            AnimationsManager.Instance.PlayAnimationHappy();

        // Метод СнижениеНаполнения потребностей при запуске сцены и считывании всех данных берем из PlayerPrefs
        CheckTimeIdle();
    }

    // МЕТОД СнижениеНаполнения потребностей при запуске сцены и считывании всех данных берем из PlayerPrefs:
    void CheckTimeIdle()
    {
        // Если наполненность больше нуля - отнимаем от неё снижение за время отсутствия: секунды простоя умножаем на 0.017f (countPointForSecondIdleFood)
        if (imageNeedsFood.fillAmount > 0)
            imageNeedsFood.fillAmount -= TimeManager.Instance.timeIdle * countPointForSecondIdleFood / 100f;

        // Если наполненность больше нуля - отнимаем от неё снижение за время отсутствия: секунды простоя умножаем на 0.01f (countPointForSecondIdleClear)
        if (imageNeedsClear.fillAmount > 0)
            imageNeedsClear.fillAmount -= TimeManager.Instance.timeIdle * countPointForSecondIdleClear / 100f;

        // Если не режим сна и наполненность больше нуля - отнимаем от неё СНИЖЕНИЕ за время отсутствия: секунды простоя умножаем на 0.017f (countPointForSecondIdleSleep)
        if (BedroomManager.Instance.isSleepingModeOn == 0 && imageNeedsSleep.fillAmount > 0)
            imageNeedsSleep.fillAmount -= TimeManager.Instance.timeIdle * countPointForSecondIdleSleep / 100f;

        // Если режим сна - прибавляем к ней ПОВЫШЕНИЕ за время отсутствия: секунды простоя умножаем на 0.017f (countPointForSecondIdleSleep) * 2
        if (BedroomManager.Instance.isSleepingModeOn == 1)
            imageNeedsSleep.fillAmount += TimeManager.Instance.timeIdle * 2f * countPointForSecondIdleSleep / 100f;
    }
    // Метод Обновления (Наполняемости) шкал потребностей:
    public void ImageUpdate(string nameImage, float pointAdded)
    {
        // The flags latch once a bar is exactly 1 and nothing here clears them, so later calls for
        // that bar add nothing. Only the names Food, Clear and Sleep are handled; pointAdded is in
        // percent, so 10 adds 0.1.
        if (imageNeedsFood.fillAmount == 1)
            needsFoodIsFull = true;
        if (imageNeedsClear.fillAmount == 1)
            needsClearIsFull = true;
        if (imageNeedsSleep.fillAmount == 1)
            needsSleepIsFull = true;

        if (!needsFoodIsFull && nameImage == "Food")
            imageNeedsFood.fillAmount += pointAdded / 100f;
        if (!needsClearIsFull && nameImage == "Clear")
        {
            imageNeedsClear.fillAmount += pointAdded / 100f;
        }
        if (!needsSleepIsFull && nameImage == "Sleep")
        {
            imageNeedsSleep.fillAmount += pointAdded / 100f;
        }
    }

    /// <summary>
    /// Also called by Launcher on pause and quit.
    /// </summary>
    public void Save()
    {
        // Сохраняем значения наполненности потребностей еды, чистоты и сна в PlayerPrefs соответственно
        PlayerPrefs.SetFloat("IMAGE_FOOD_PROGRESS", imageNeedsFood.fillAmount);
        PlayerPrefs.SetFloat("IMAGE_CLEAR_PROGRESS", imageNeedsClear.fillAmount);
        PlayerPrefs.SetFloat("IMAGE_SLEEP_PROGRESS", imageNeedsSleep.fillAmount);
    }
}
