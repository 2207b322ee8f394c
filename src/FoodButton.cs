/*
 * Routes a shop button click to ShopFood.BuyFood with the foodType that ShopFood.LoadFoodInfo
 * assigns; the listener is removed on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class FoodButton : MonoBehaviour
{
    public FoodType foodType;

    [SerializeField] private Button button;

    private void Awake()
    {
        button.onClick.AddListener(OnButtonClicked);
    }

    private void OnDestroy()
    {
        button.onClick.RemoveListener(OnButtonClicked);
    }

    private void OnButtonClicked()
    {
        ShopFood.Instance.BuyFood(foodType);
    }
}
