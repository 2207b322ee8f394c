/*
 * Drives the hatching scene: a tapped egg plays its break animation, then a name form appears, and
 * submitting a name seeds every saved value the later scenes read. Awake may wipe all saved data
 * first. Start leaves for the main scene at once when a name is already stored, so only a new or
 * reset game stays here. Update keeps the play button enabled only while the name field has text.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

// Управление сценой-Рождение
public class BirthSceneManager : MonoBehaviour
{
    public static BirthSceneManager Instance;

    [Header("Objects")]
    // Начальное яйцо
    [SerializeField] private GameObject eggObject;
    // Яйцо после открывания
    [SerializeField] private GameObject eggObject_2;
    // Аниматор для яйца
    [SerializeField] private Animator eggAnim;

    [Header("After Egg Tapping")]
    // Регистрация имени
    [SerializeField] private GameObject canvasInputName;

    [Header("Objects on Overlay Canvas")]
    // Поле ввода имени
    [SerializeField] InputField nameInputField;
    // Кнопка "Играть"
    [SerializeField] Button playButton;

    private void Awake()
    {
        // Set in Awake so EggBehavior can reach EggOpen through Instance once the egg is tapped.
        Instance = this;
        // Если в SettingsManager установлен флаг canResetGame - удаляем все сохранённые данные из PlayerPrefs
        if (SettingsManager.canResetGame)
        {
            // Runs before Start, so after a wipe NAME reads as empty and the scene stays here
            // instead of loading the main scene.
            PlayerPrefs.DeleteAll();
        }
    }
    private void Start()
    {
        // Если имя пользователя is empty - ничего не происходит, иначе - грузим 1 сцену
        if(PlayerPrefs.GetString("NAME") == string.Empty)
        {}else
        SceneManager.LoadScene(SceneNames.MainScene.ToString());
    }
    public void EggOpen()
    {
        // Запускаем анимацию раскрывания яйца
        eggAnim.SetBool("eggBreak", true);
    }
    public void SetPlayerName()
    {
        // Записываем введеное имя в PlayerPrefs под ключом " NAME "
        PlayerPrefs.SetString("NAME", nameInputField.text);

        // Устанавливаем стартовое значение для потребностей после регистрации имени в Зеленый
        PlayerPrefs.SetFloat("IMAGE_FOOD_PROGRESS", 0.5f);
        PlayerPrefs.SetFloat("IMAGE_CLEAR_PROGRESS", 0.5f);
        PlayerPrefs.SetFloat("IMAGE_SLEEP_PROGRESS", 0.5f);

        // Устанавливаем стартовое значение для ProgressBar после регистрации имени
        PlayerPrefs.SetFloat("PROGRESSBAR_LOADING_PROGRESS", 0);

        // Устанавливаем стартовое значение для монет после регистрации имени
        PlayerPrefs.SetFloat("COINS", 500f);

        // Устанавливаем стартовое значение для времени после регистрации имени
        PlayerPrefs.SetFloat("TIME_ENTER", 0);
        // Needs TimeManager.Instance in this scene; using the current entry time as the exit time
        // makes the next idle gap count from the moment the name was set.
        PlayerPrefs.SetFloat("TIME_EXIT", TimeManager.Instance.timeEnter);
    }
    private void Update()
    {
        // В зависимости от того введено ли имя Пользователя в поле ввода - кнопка Играть становится интерактивной или нет
        if (nameInputField.text != string.Empty)
            playButton.interactable = true;
        else
            playButton.interactable = false;

        // Когда анимация раскрывания яйца закончена - запускаем регистрацию имени
        if (eggAnim.GetCurrentAnimatorStateInfo(0).IsName("Idle_Moy"))
        {
            // Runs every frame while the animator stays in that state, so these objects are set
            // repeatedly to the same values.
            canvasInputName.SetActive(true);
            eggObject.SetActive(false);
            eggObject_2.SetActive(false);
        }
    }
}
