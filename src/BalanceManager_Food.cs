/*
 * Holds the inspector-filled FoodInfo table that ShopFood searches by FoodType, exposed through a
 * static Instance that Awake sets.
 */
using UnityEngine;
using UnityEngine.UI;

public class BalanceManager_Food : MonoBehaviour
{
    public static BalanceManager_Food Instance;

    [SerializeField] private FoodInfo[] foods;

    public FoodInfo[] Foods { get => foods; }
    private void Awake()
    {
        Instance = this; 
    }
}

[System.Serializable]
public class FoodInfo
{
    public FoodType foodType;
    public Sprite spriteFood;
    public Sprite spriteFoodShadow;
    public Transform foodPosition;
    public Text priceTextPoint;
    public int price;
    /// <summary>
    /// Owned units of this food; ShopFood raises, lowers and persists it at runtime.
    /// </summary>
    public int count;
    public int points;

}
