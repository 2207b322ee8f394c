/*
 * Builds the level map from the saved LEVEL: each level image gets its number and the default
 * sprite, the current level's image gets the highlight sprite, and the scroll content jumps to a
 * fixed position for the band of ten levels that holds it.
 */
using UnityEngine;
using UnityEngine.UI;

// СМАНАГЕР КАРТЫ УРОВНЕЙ
public class LevelMapManager : MonoBehaviour
{
    // Контент в котором находится картинка
    [SerializeField] GameObject content;
    // Картинки уровней
    [SerializeField] GameObject[] levelImages;
    // Дефолтный ТЕКСТУРА для картинки уровня
    [SerializeField] Sprite spriteDefault;
    // Текстура картинки для Текущего уровня
    [SerializeField] Sprite spriteCurrentLevel;

    public int currentLevel;
    void Start()
    {
        currentLevel = PlayerPrefs.GetInt("LEVEL");

        // На каждую картинку записываем соответствующий уровень - чтобы порядок был (картинка уровня "1", картинка уровня "2"...и т.д.)
        for(int i = 1; i < levelImages.Length+1; i++)
        {
           levelImages[i - 1].GetComponentInChildren<Text>().text = i.ToString();
            levelImages[i - 1].GetComponent<Image>().sprite = spriteDefault;
            // Level n highlights image n - 1, and level 0 (no saved LEVEL) highlights the first
            // image; for example, LEVEL 3 marks index 2. Repeating this on each pass restores the
            // highlight after its own image has been reset to default.
            if (currentLevel>0)
            levelImages[currentLevel - 1].GetComponent<Image>().sprite = spriteCurrentLevel;
            else
                levelImages[currentLevel].GetComponent<Image>().sprite = spriteCurrentLevel;
        }
        // Контент будет опускаться либо подниматься на определенное кол-во уровней (мы таким образом его двигаем).
        if (currentLevel >= 0 && currentLevel <= 10)
        {
            content.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.GetComponent<RectTransform>().anchoredPosition.x, 3623f);
        }
        if (currentLevel >= 11 && currentLevel <= 20)
        {
            content.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.GetComponent<RectTransform>().anchoredPosition.x, 2041f);
        }
        // A level above 30 matches none of these bands, so the content keeps its position.
        if (currentLevel >= 21 && currentLevel <= 30)
        {
            content.GetComponent<RectTransform>().anchoredPosition = new Vector2(content.GetComponent<RectTransform>().anchoredPosition.x, 244f);
        }
    }
}
