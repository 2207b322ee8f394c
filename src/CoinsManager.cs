/*
 * Holds the coin count, loaded from COINS with 500 when none is saved. Other code changes the
 * public coins field, and Update copies it into whichever coin texts exist in the scene and saves
 * it every frame.
 */
using UnityEngine;
using UnityEngine.UI;

public class CoinsManager : MonoBehaviour
{
    public static CoinsManager Instance;
    [SerializeField] public Text coinsTextMainScene;
    [SerializeField] public Text coinsTextShopFood;
    [HideInInspector] public int coins;
    private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // Получаем информацию о количестве монет из PlayerPrefs
        coins = PlayerPrefs.GetInt("COINS", 500);
    }

    public void Save()
    {
        // Сохраняем количество монет в PlayerPrefs
        PlayerPrefs.SetInt("COINS", coins);
    }
    private void Update()
    {
        // Эти тексты могут отсутствовать на некоторых сценах
        if(coinsTextMainScene != null)
            coinsTextMainScene.text = coins.ToString();
        if(coinsTextShopFood != null)
            coinsTextShopFood.text = coins.ToString();

        Save();
    }
}
