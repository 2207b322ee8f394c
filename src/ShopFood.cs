/*
 * Runs the food shop and the kitchen table. Buying adds units to a FoodInfo count and adds the
 * FoodType to boughtFoods; the table shows one bought food at a time, chosen by idFoodTable; each
 * feeding from FoodBehavior takes a unit away through CheckFoodAfterEating. The shop lists foods
 * in sections of six, creating FoodButton objects that call back into BuyFood. State is restored
 * from PlayerPrefs in Start and written back by Save, which Update calls every frame. Start
 * depends on BalanceManager_Food.Instance, which its Awake sets before any Start runs.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class ShopFood : MonoBehaviour
{
    public static ShopFood Instance;

    /// <summary>
    /// Distinct food types owned, in order of first purchase; idFoodTable indexes this list.
    /// </summary>
    public List<FoodType> boughtFoods = new List<FoodType>();

    [SerializeField] private GameObject foodTableKitchen;
    [SerializeField] private GameObject panelShopFood;
    [SerializeField] private GameObject panelBoughtFoods;
    [SerializeField] private GameObject foodPrefab;
    [SerializeField] private GameObject foodButton;
    [SerializeField] private Image foodImageShadow;
    [SerializeField] private Image foodImage;
    [SerializeField] private Image foodTableWithDishShadow;
    [SerializeField] private Image currentFoodSectionImage;
    [SerializeField] private Sprite[] foodSectionImages;
    [SerializeField] private Image foodImageTable;
    [SerializeField] private Text foodCountTextTable;
    public GameObject basket;
    [SerializeField] private GameObject dishes;
    [SerializeField] private GameObject foodTablePanelWithDish;
    [SerializeField] private GameObject table;
    [SerializeField] private Text foodPrice;
    [SerializeField] private Text foodName;
    [SerializeField] private Text coins;
    /// <summary>
    /// Food shown on the table, set by LoadBoughtFoodInTable each time the table changes;
    /// CheckCountBoughtFoods decrements this type but removes boughtFoods[idFoodTable], so both
    /// point at the same food.
    /// </summary>
    private FoodType currentFoodType;
    /// <summary>
    /// Stored under SHOP_FOOD and used as the base enum value in the count key loops of Start and
    /// Save; nothing in this class changes it after Start.
    /// </summary>
    private FoodType foodType;
    private int idFood;
    public int idFoodTable;
    public int idSection;
    public int countBoughtFoods;
    private GameObject foodBtn;
    private GameObject food;
    [SerializeField] public Button prevFoodTableButton;
    [SerializeField] public Button nextFoodTableButton;
    [SerializeField] public Button prevFoodShopButton;
    [SerializeField] public Button nextFoodShopButton;

    /// <summary>
    /// Every FoodType value in declaration order, filled in Start; LoadFoods indexes it by
    /// position.
    /// </summary>
    private List<FoodType> foods = new List<FoodType>();

    void Awake()
    {
        Instance = this;
    }
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key, so a first run starts with nothing
        // bought and the table at index 0.
        foodType = (FoodType)PlayerPrefs.GetInt("SHOP_FOOD");
        idFood = PlayerPrefs.GetInt("ID_FOOD");
        idFoodTable = PlayerPrefs.GetInt("ID_FOOD_TABLE");
        countBoughtFoods = PlayerPrefs.GetInt("COUNT_BOUGHT_FOODS");

        foods.AddRange(System.Enum.GetValues(typeof(FoodType)).Cast<FoodType>());

        for (int i = 0; i < foods.Count; i++)
        {
            // Key index i is paired with the enum value foodType + i, the same pairing Save writes
            // with; with foodType 0, key 3 holds the count of fish.
            var foodInfo = BalanceManager_Food.Instance.Foods.First(f => (int)f.foodType == ((int)foodType + i));

            foodInfo.count = PlayerPrefs.GetInt("FOOD_INFO_COUNT_BOUGHT_FOOD" + i);
        }

        // Rebuilds boughtFoods in saved order from SHOP_BOUGHT_FOOD0 up to the saved count; keys
        // beyond that count are ignored.
        for (int j = 0; j < countBoughtFoods; j++)
        {
            boughtFoods.Add((FoodType)PlayerPrefs.GetInt("SHOP_BOUGHT_FOOD" + j));
        }

        if (countBoughtFoods != 0)
        {
            for (int i = 0; i < boughtFoods.Count; i++)
            {
                // Shows the first bought food on the table and reveals the dish panel.
                LoadBoughtFoodInTable(boughtFoods[0]);
                foodTablePanelWithDish.gameObject.SetActive(true);
            }
        }
        else
        {
            // With nothing bought, the table image, its paging buttons and the dish panel start
            // hidden.
            SetInActiveFoodsElements();
        }

        // Builds the buttons of the current section (0 unless set in the inspector), then
        // refreshes the table paging buttons.
        LoadFoods();
        CheckButtonsSwitchFoodsTable();

        if (countBoughtFoods != 0)
        {
            // Matches the table, which shows boughtFoods[0] after loading.
            currentFoodType = boughtFoods[0];
        }
        CheckButtonsShop();
    }

    void Update()
    {
        // Persists all shop state every frame, so changes made outside BuyFood are stored without
        // an explicit Save call.
        Save();
    }

    private void CheckFoodsForClear()
    {
        if (boughtFoods.Count == 0)
        {
            SetInActiveFoodsElements();
        }
    }

    /// <summary>
    /// Checking for idFoodTable and setting nextFoodTable,prevFoodTable buttons interctivity trur or false
    /// </summary>
    private void CheckButtonsSwitchFoodsTable()
    {
        if (idFoodTable == 0)
        {
            prevFoodTableButton.interactable = false;
        }
        else
        {
            prevFoodTableButton.interactable = true;
        }
        
        // With three bought foods, index 2 disables next; with none, Count - 1 is -1, so next
        // stays enabled at index 0.
        if (idFoodTable == boughtFoods.Count - 1)
        {
            nextFoodTableButton.interactable = false;
        }
        else
        {
            nextFoodTableButton.interactable = true;
        }
    }

    /// <summary>
    /// Get food from shop list and moves right
    /// </summary>
    public void NextFoodTable()
    {
        if (idFoodTable < boughtFoods.Count - 1)
        {
            idFoodTable++;
            // LoadBoughtFoodInTable overwrites currentFoodType with the food it shows on the next
            // line.
            currentFoodType = foodType;
            LoadBoughtFoodInTable(boughtFoods[idFoodTable]);
            prevFoodTableButton.interactable = true;
        }

        CheckButtonsSwitchFoodsTable();
    }

    /// <summary>
    /// Get food from shop list and moves left
    /// </summary>
    public void PrevFoodTable()
    {
        // Steps back only from a valid index above 0; at 0 nothing changes apart from the button
        // refresh.
        if (idFoodTable < boughtFoods.Count && idFoodTable > 0)
        {
            idFoodTable--;
            currentFoodType = foodType;
            LoadBoughtFoodInTable(boughtFoods[idFoodTable]);
        }

        if (idFoodTable >= boughtFoods.Count)
        {
            prevFoodTableButton.interactable = false;
        }

        CheckButtonsSwitchFoodsTable();
    }

    /// <summary>
    /// Check foodTableCount for zero, decreases with absolutely each feeding
    /// </summary>
    private void CheckCountBoughtFoods()
    {
        // First throws InvalidOperationException if no FoodInfo has this type, as does every such
        // lookup in this class.
        var foodInfo = BalanceManager_Food.Instance.Foods.First(f => f.foodType == currentFoodType);

        if (foodInfo.count > 0)
        {
            foodInfo.count--;
            foodCountTextTable.text = foodInfo.count.ToString();
        }
        // When the last unit goes, for example count 1 dropping to 0, the type leaves boughtFoods,
        // the table jumps back to index 0 and shows the first remaining food, if any.
        if (foodInfo.count == 0)
        {
            boughtFoods.RemoveAt(idFoodTable);
            idFoodTable = 0;

            if (boughtFoods.Count != 0)
            {
                LoadBoughtFoodInTable(boughtFoods[idFoodTable]);
            }
        }

        CheckFoodsForClear();
        // Points go to the food need and the progress bar on every feeding, whether or not the
        // type ran out.
        MainNeedsManager.Instance.ImageUpdate("Food", foodInfo.points);
        ProgressBarManager.Instance.ProgressBarUpdate(foodInfo.points);
    }

    /// <summary>
    /// Check availability of foods in boughtFoods list
    /// After feeding food Info items must be deactivated if boughtFoods count = 0
    /// </summary>
    public void CheckFoodAfterEating()
    {
        // With an empty list only the table elements are hidden; no count changes and no points
        // are given.
        if (boughtFoods.Count > 0)
        {
            CheckCountBoughtFoods();
        }
        else
        {
            SetInActiveFoodsElements();
            boughtFoods.Clear();
        }
    }

    /// <summary>
    /// Set inActive food UI elements
    /// </summary>
    private void SetInActiveFoodsElements()
    {
        foodImageTable.gameObject.SetActive(false);
        nextFoodTableButton.gameObject.SetActive(false);
        prevFoodTableButton.gameObject.SetActive(false);
        foodTablePanelWithDish.gameObject.SetActive(false);
    }

    /// <summary>
    /// Set active food UI elements
    /// </summary>
    private void SetActiveFoodsElements()
    {
        foodImageTable.gameObject.SetActive(true);
        nextFoodTableButton.gameObject.SetActive(true);
        prevFoodTableButton.gameObject.SetActive(true);
        foodTablePanelWithDish.gameObject.SetActive(true);
    }

    /// <summary>
    /// Display on the table the food that has been bought
    /// </summary>
    public void LoadBoughtFoodInTable(FoodType foodType)
    {
        // Also updates currentFoodType, which CheckCountBoughtFoods and the table paging rely on.
        currentFoodType = foodType;

        var foodInfo = BalanceManager_Food.Instance.Foods.First(f => f.foodType == currentFoodType);

        var foodTable = Resources.Load("Foods/" + foodType.ToString());

        foodImageTable.sprite = foodInfo.spriteFood;
        foodTableWithDishShadow.sprite = foodInfo.spriteFoodShadow;
        // SetNativeSize makes each image match its new sprite's pixel size.
        foodImageTable.SetNativeSize();
        foodTableWithDishShadow.SetNativeSize();

        // Shows the owned unit count of this type, not the number of distinct foods.
        foodCountTextTable.text = foodInfo.count.ToString();

        CheckButtonsSwitchFoodsTable();
    }

    /// <summary>
    /// Load foods in Shop
    /// </summary>
    public void LoadFoods()
    {
        // Each section shows six consecutive foods: section s covers foods[6s] to foods[6s+5], so
        // section 3 is foods[18] to foods[23]. Sections 0 and 1 hide the dishes object, and
        // sections 2 to 4 show it. Any other idSection creates nothing. Existing buttons are not
        // removed here; callers that switch sections run DeleteFoods first.
        if (idSection == 0)
        {
            for (int i = 0; i < 6; i++)
            {
                currentFoodSectionImage.sprite = foodSectionImages[0];
                dishes.gameObject.SetActive(false);
                LoadFoodInfo(foods[i]);
            }
        }
        if (idSection == 1)
        {
            for (int i = 6; i < 12; i++)
            {
                currentFoodSectionImage.sprite = foodSectionImages[1];
                dishes.gameObject.SetActive(false);
                LoadFoodInfo(foods[i]);
            }
        }
        if (idSection == 2)
        {
            for (int i = 12; i < 18; i++)
            {
                currentFoodSectionImage.sprite = foodSectionImages[2];
                dishes.gameObject.SetActive(true);
                LoadFoodInfo(foods[i]);
            }
        }
        if (idSection == 3)
        {
            for (int i = 18; i < 24; i++)
            {
                currentFoodSectionImage.sprite = foodSectionImages[3];
                dishes.gameObject.SetActive(true);
                LoadFoodInfo(foods[i]);
            }
        }
        if (idSection == 4)
        {
            for (int i = 24; i < 30; i++)
            {
                currentFoodSectionImage.sprite = foodSectionImages[4];
                dishes.gameObject.SetActive(true);
                LoadFoodInfo(foods[i]);
            }
        }
    }

    /// <summary>
    /// Check shop buttons for section
    /// </summary>
    public void CheckButtonsShop()
    {
        if (idSection == 0)
        {
            prevFoodShopButton.interactable = false;
        }
        else
        {
            prevFoodShopButton.interactable = true;
        }

        if (idSection == 4)
        {
            nextFoodShopButton.interactable = false;
        }
        else
        {
            nextFoodShopButton.interactable = true;
        }
    }

    public void PrevSection()
    {
        // Moves one section back, clearing the old buttons before loading the new ones; at section
        // 0 it only keeps prev disabled.
        if (idSection > 0)
        {
            DeleteFoods();
            idSection--;
            LoadFoods();
            nextFoodShopButton.interactable = true;
        }
        if(idSection == 0)
        {
            prevFoodShopButton.interactable = false;
        }

    }
    public void NextSection()
    {
        // Moves one section forward, up to section 4, the last one LoadFoods handles, clearing old
        // buttons first.
        if (idSection < 4)
        {
            DeleteFoods();
            idSection++;
            LoadFoods();
            prevFoodShopButton.interactable = true;
        }
        if (idSection == 4)
        {
            nextFoodShopButton.interactable = false;
        }
    }

    /// <summary>
    /// Destroy Foods from shop
    /// </summary>
    public void DeleteFoods()
    {
        // Destroy takes effect at the end of the frame, so the old buttons are still children
        // while LoadFoods adds new ones in the same call.
        foreach (Transform child in panelShopFood.transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Destroy Foods from basket
    /// </summary>
    public void DeleteFoodsFromBasket()
    {
        foreach(Transform child in basket.transform)
        {
            Destroy(child.gameObject);
        }
    }

    /// <summary>
    /// Buys the food
    /// </summary>
    public void BuyFood(FoodType foodType)
    {
        // Example: with 50 coins and a price of 20, coins drop to 30, the count rises by one, and
        // the type is appended to boughtFoods only if it was not already there. With fewer coins
        // than the price nothing is bought and only the table buttons are refreshed.
        var foodInfo = BalanceManager_Food.Instance.Foods.First(food => food.foodType == foodType);
        // The clicked FoodButton is the selected object, so the basket image starts where that
        // button sits.
        GameObject selectedButton = EventSystem.current.currentSelectedGameObject;
        if (CoinsManager.Instance.coins >= foodInfo.price)
        {
            CoinsManager.Instance.coins -= foodInfo.price;
            if (!boughtFoods.Contains(foodType))
            {
                foodInfo.count++;
                boughtFoods.Add(foodType);
            }
            else
            {
                foodInfo.count++;
            }
            SoundsManager.Instance.PlayFoodButtonSound();
            // Copies foodImage into the basket with the food's shadow sprite as a visual record of
            // the purchase; ShopManager empties the basket when it closes a scroll view.
            var foodImageInBasket = Instantiate(foodImage);
            foodImageInBasket.transform.SetParent(basket.transform);
            foodImageInBasket.transform.position = selectedButton.transform.position;
            foodImageInBasket.GetComponent<Image>().sprite = foodInfo.spriteFoodShadow;
            foodImageInBasket.transform.localScale = new Vector3(1f, 1f, 1f);
            foodImageInBasket.GetComponent<Image>().SetNativeSize();
            foodImageInBasket.name = "Image_" + foodInfo.foodType.ToString();

            // Points the table at the bought food, whether it is new or already owned.
            idFoodTable = boughtFoods.IndexOf(foodType);
            LoadBoughtFoodInTable(foodType);
            Save();
            // Reveals the table elements that stay hidden while nothing is bought.
            SetActiveFoodsElements();
        }
        CheckButtonsSwitchFoodsTable();
    }

    public void Save()
    {
        // Keys mirror Start: SHOP_BOUGHT_FOOD0 to n-1 hold boughtFoods in order, and
        // FOOD_INFO_COUNT_BOUGHT_FOOD plus i holds the count of enum value foodType + i. Entries
        // left from a longer list stay stored, but Start reads only COUNT_BOUGHT_FOODS of them.
        PlayerPrefs.SetInt("SHOP_FOOD", (int)foodType);
        PlayerPrefs.SetInt("COUNT_BOUGHT_FOODS", boughtFoods.Count);

        for (int i = 0; i < boughtFoods.Count; i++)
        {
            PlayerPrefs.SetInt("SHOP_BOUGHT_FOOD" + i, (int)boughtFoods[i]);
        }

        for (int i = 0; i < foods.Count; i++)
        {
            var foodInfo = BalanceManager_Food.Instance.Foods.First(f => (int)f.foodType == ((int)foodType + i));

            PlayerPrefs.SetInt("FOOD_INFO_COUNT_BOUGHT_FOOD" + i, foodInfo.count);
        }
    }

    /// <summary>
    /// Loads the food info
    /// </summary>
    public void LoadFoodInfo(FoodType foodType)
    {
        var foodInfo = BalanceManager_Food.Instance.Foods.First(food => food.foodType == foodType);

        // The shared foodImageShadow takes each loaded food's shadow in turn, so after a section
        // loads it holds the last food's shadow.
        foodImageShadow.GetComponent<Image>().sprite = foodInfo.spriteFoodShadow;
        foodImageShadow.GetComponent<Image>().SetNativeSize();
        foodBtn = Instantiate(foodButton);
        foodBtn.transform.SetParent(panelShopFood.transform);
        // The button goes to the world position of the food's inspector-set slot, and the slot's
        // price text is filled in as well.
        foodBtn.transform.position = foodInfo.foodPosition.position;
        foodInfo.priceTextPoint.text = foodInfo.price.ToString();
        foodBtn.transform.localScale = new Vector3(1f, 1f, 1f);
        // Lets the button's click call BuyFood with this type.
        foodBtn.GetComponent<FoodButton>().foodType = foodType;
        foodBtn.GetComponent<Image>().sprite = foodInfo.spriteFood;
        foodBtn.GetComponent<Image>().SetNativeSize();
        foodBtn.name = "Food_" + foodInfo.foodType.ToString();
    }
}
public enum FoodType
{
    apple, pie, banana, fish, donut, dish1, cheese, honey, eggs, watermelon, coke, candy, steak, meat, potato, litovsk, croissant, tomato, olive, juice, sandwiches,
    milk, panpake, breadStick, caviar, sushi, pasta, salad, dish2, pizza, sugarPack  
}
