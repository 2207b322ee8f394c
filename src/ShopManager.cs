/*
 * Opens and closes the shop panels and drives ShopFood's section paging and table reset through
 * ShopFood.Instance.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public static ShopManager Instanse;

    [SerializeField] private ShopFood shopFood;
    [SerializeField] GameObject shopFoodPanel;
    [SerializeField] GameObject buttonsFoods;
    [SerializeField] GameObject sectionBasketCoins;

    private void Awake()
    {
        Instanse = this;
    }

    public void Save()
    {
        shopFood.Save();
    }

    public void CloseScrollView(GameObject canvas)
    {
        canvas.SetActive(false);
        // LoadBoughtFoodInTable updates the table buttons using the old idFoodTable, so the index
        // is reset afterwards and the previous button is disabled by hand.
        if (ShopFood.Instance.boughtFoods.Count != 0)
        {
            ShopFood.Instance.LoadBoughtFoodInTable(ShopFood.Instance.boughtFoods[0]);
            ShopFood.Instance.idFoodTable = 0;
            ShopFood.Instance.prevFoodTableButton.interactable = false;
        }
        ShopFood.Instance.DeleteFoodsFromBasket();
    }

    public void OpenSomeScrollView(GameObject gameObject)
    {
        gameObject.SetActive(true);
    }

    public void OpenShopFood()
    {
        shopFoodPanel.gameObject.SetActive(true);
        sectionBasketCoins.gameObject.SetActive(false);
        buttonsFoods.gameObject.SetActive(true);
        // Always starts at the first section; LoadFoods is called here without DeleteFoods.
        ShopFood.Instance.idSection = 0;
        ShopFood.Instance.LoadFoods();
    }

    public void OpenFoodSectionScrollView(int id)
    {
        sectionBasketCoins.gameObject.SetActive(true);
        buttonsFoods.gameObject.SetActive(false);
        ShopFood.Instance.idSection = id;
        // Updates the paging buttons for the chosen section, then clears the old buttons before
        // loading its six foods.
        ShopFood.Instance.CheckButtonsShop();
        ShopFood.Instance.DeleteFoods();
        ShopFood.Instance.LoadFoods();
    }

}
