/*
 * Runs a dressing screen where the player previews, buys and equips four kinds of items: player
 * textures, glasses, hats and skirts, each with its own parallel fields and methods. Each category
 * keeps a browse index into a list of all its enum values, a previewed value, an equipped value
 * and a list of bought values. Start restores the equipped values and bought lists from
 * PlayerPrefs, shows them and sets up the buttons. Next and Prev move the preview and rerun the
 * button logic. Buying spends CoinsManager coins and equips the item; unequipping resets to
 * Default, saves and reloads the scene.
 */
using DG.Tweening;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Wardrobe : MonoBehaviour
{
    /// <summary>
    /// Assigned in Awake, so it refers to whichever Wardrobe woke last, and it is ready before any
    /// object's Start runs.
    /// </summary>
    public static Wardrobe Instance;

    [Header("Player")]
    [SerializeField] public Renderer player;

    [Header("Colors")]
    [SerializeField] public Text textPriceColor;
    [SerializeField] public Button buyButtonColor;
    [SerializeField] public Button equipButtonColor;
    [SerializeField] public Button unEquipButtonColor;
    [SerializeField] public Button prevColorButton;
    [SerializeField] public Button nextColorButton;
    public GameObject panelColors;

    /// <summary>
    /// The color being previewed. Every SetColor call changes it, including plain browsing, and the
    /// price text and button checks read it.
    /// </summary>
    private ColorType currentColorType;
    /// <summary>
    /// The color actually equipped. Only Start, EquipColor and UnEquipColor assign it, and Save
    /// persists this value rather than the preview.
    /// </summary>
    private ColorType colorType;
    /// <summary>
    /// Position of the preview in colors. It is restored from ID_COLOR and written back on equip,
    /// so it must match the enum order that colors is filled in.
    /// </summary>
    private int idColor;

    [Header("Glasses")]
    [SerializeField] public Text textPriceGlass;
    [SerializeField] public Button buyButtonGlass;
    [SerializeField] public Button equipButtonGlass;
    [SerializeField] public Button unEquipButtonGlass;
    [SerializeField] public Button prevGlassButton;
    [SerializeField] public Button nextGlassButton;
    public GameObject panelGlasses;

    /// <summary>
    /// These three fields play the same preview, equipped and index roles as the color fields.
    /// </summary>
    private GlassType currentGlassType;
    private GlassType glassType;
    private int idGlass;

    /// <summary>
    /// SetGlass destroys every child of this holder, so any other object parented here disappears
    /// on the next glass change.
    /// </summary>
    [SerializeField] private GameObject parentGlass;

    [Header("Hats")]
    [SerializeField] public Text textPriceHats;
    [SerializeField] public Button buyButtonHats;
    [SerializeField] public Button equipButtonHats;
    [SerializeField] public Button unEquipButtonHats;
    [SerializeField] public Button prevHatButton;
    [SerializeField] public Button nextHatButton;
    public GameObject panelHats;

    private HatType currentHatType;
    private HatType hatType;
    private int idHat;

    /// <summary>
    /// SetHat clears this holder's children the same way.
    /// </summary>
    [SerializeField] private GameObject parentHats;

    [Header("Skirts")]
    [SerializeField] public Text textPriceSkirts;
    [SerializeField] public Button buyButtonSkirts;
    [SerializeField] public Button equipButtonSkirts;
    [SerializeField] public Button unEquipButtonSkirts;
    [SerializeField] public Button prevSkirtButton;
    [SerializeField] public Button nextSkirtButton;
    public GameObject panelSkirts;

    private SkirtType currentSkirtType;
    private SkirtType skirtType;
    private int idSkirt;

    /// <summary>
    /// Colors the player owns. Start fills it from PlayerPrefs and only BuyColor adds to it;
    /// BuyColor refuses duplicates and Default.
    /// </summary>
    List<ColorType> boughtColors = new List<ColorType>();
    /// <summary>
    /// Every ColorType value, filled in Start. idColor indexes into this list, and its first and
    /// last positions decide when the arrow buttons are disabled.
    /// </summary>
    private List<ColorType> colors = new List<ColorType>();

    /// <summary>
    /// The glass, hat and skirt lists mirror the two color lists.
    /// </summary>
    List<GlassType> boughtGlasses = new List<GlassType>();
    private List<GlassType> glasses = new List<GlassType>();

    List<HatType> boughtHats = new List<HatType>();
    private List<HatType> hats = new List<HatType>();

    List<SkirtType> boughtSkirts = new List<SkirtType>();
    private List<SkirtType> skirts = new List<SkirtType>();

    /// <summary>
    /// SetSkirt switches these objects on and off. Element N-1 must be the model for Outwear_N, so
    /// showing Outwear_20 needs at least twenty entries.
    /// </summary>
    public List<GameObject> skirtPrefabs = new List<GameObject>();

    private void Awake()
    {
        Instance = this;
    }

    // Start is called before the first frame update
    void Start()
    {
        // PlayerPrefs.GetInt returns 0 for a missing key. On a first run every equipped value is
        // therefore the enum value 0 and every index starts at 0.
        colorType = (ColorType)PlayerPrefs.GetInt("WARDROBE_COLOR");
        idColor = PlayerPrefs.GetInt("ID_COLOR");

        glassType = (GlassType)PlayerPrefs.GetInt("WARDROBE_GLASS");
        idGlass = PlayerPrefs.GetInt("ID_GLASS");

        hatType = (HatType)PlayerPrefs.GetInt("WARDROBE_HAT");
        idHat = PlayerPrefs.GetInt("ID_HAT");

        skirtType = (SkirtType)PlayerPrefs.GetInt("WARDROBE_SKIRT");
        idSkirt = PlayerPrefs.GetInt("ID_SKIRT");

        // Previews the equipped items first. These calls only use the UI references and
        // BalanceManager, not the lists filled further down.
        SetColor(colorType);
        SetGlass(glassType);
        SetHat(hatType);
        SetSkirt(skirtType);

        // Each bought list is stored as a count plus one key per entry, suffixed with its
        // position, matching what Save writes. For example, a color count of 2 reads
        // WARDROBE_BOUGHT_COLOR0 and WARDROBE_BOUGHT_COLOR1.
        int boughtColorsCount = PlayerPrefs.GetInt("WARDROBE_BOUGHT_COLORS_COUNT");
        int boughtGlassesCount = PlayerPrefs.GetInt("WARDROBE_BOUGHT_GLASSES_COUNT");
        int boughtHatsCount = PlayerPrefs.GetInt("WARDROBE_BOUGHT_HATS_COUNT");
        int boughtSkirtsCount = PlayerPrefs.GetInt("WARDROBE_BOUGHT_SKIRTS_COUNT");

        for (int i = 0; i < boughtColorsCount; i++)
        {
            ColorType newColor = (ColorType)PlayerPrefs.GetInt("WARDROBE_BOUGHT_COLOR" + i);

            boughtColors.Add(newColor);
        }

        for (int i = 0; i < boughtGlassesCount; i++)
        {
            GlassType newGlass = (GlassType)PlayerPrefs.GetInt("WARDROBE_BOUGHT_GLASS" + i);

            boughtGlasses.Add(newGlass);
        }

        for (int i = 0; i < boughtHatsCount; i++)
        {
            HatType newHat = (HatType)PlayerPrefs.GetInt("WARDROBE_BOUGHT_HAT" + i);

            boughtHats.Add(newHat);
        }

        for (int i = 0; i < boughtSkirtsCount; i++)
        {
            SkirtType newSkirt = (SkirtType)PlayerPrefs.GetInt("WARDROBE_BOUGHT_SKIRT" + i);

            boughtSkirts.Add(newSkirt);
        }

        // Enum.GetValues returns the values sorted by their numeric value, so list positions
        // follow the enum numbering. The saved ID_ indices depend on that order staying stable.
        colors.AddRange(System.Enum.GetValues(typeof(ColorType)).Cast<ColorType>());
        glasses.AddRange(System.Enum.GetValues(typeof(GlassType)).Cast<GlassType>());
        hats.AddRange(System.Enum.GetValues(typeof(HatType)).Cast<HatType>());
        skirts.AddRange(System.Enum.GetValues(typeof(SkirtType)).Cast<SkirtType>());

        // These calls must come after both the bought lists and the full lists are filled, because
        // the checks read boughtX and the length of colors, glasses, hats and skirts.
        CheckBoughtedColor();
        CheckButtonsSwitchColors();

        CheckBoughtedGlasses();
        CheckButtonsSwitchGlasses();

        CheckBoughtedHats();
        CheckButtonsSwitchHats();

        CheckBoughtedSkirts();
        CheckButtonsSwitchSkirts();
    }

    private void OnDestroy()
    {
    }

    /// <summary>
    /// Only disables the arrows at the ends of the list and never re-enables them, so each arrow
    /// otherwise keeps the state set in the scene. With 5 colors, idColor 0 disables prev and
    /// idColor 4 disables next.
    /// </summary>
    private void CheckButtonsSwitchColors()
    {
        if (idColor == 0)
        {
            prevColorButton.interactable = false;
        }
        if (idColor == colors.Count - 1)
        {
            nextColorButton.interactable = false;
        }
    }

    /// <summary>
    /// Same end-of-list check as for colors, applied to the glass index.
    /// </summary>
    private void CheckButtonsSwitchGlasses()
    {
        if (idGlass == 0)
        {
            prevGlassButton.interactable = false;
        }
        if (idGlass == glasses.Count - 1)
        {
            nextGlassButton.interactable = false;
        }
    }

    /// <summary>
    /// Same end-of-list check, applied to the hat index.
    /// </summary>
    private void CheckButtonsSwitchHats()
    {
        if (idHat == 0)
        {
            prevHatButton.interactable = false;
        }
        if (idHat == hats.Count - 1)
        {
            nextHatButton.interactable = false;
        }
    }

    /// <summary>
    /// Same end-of-list check, applied to the skirt index.
    /// </summary>
    private void CheckButtonsSwitchSkirts()
    {
        if (idSkirt == 0)
        {
            prevSkirtButton.interactable = false;
        }
        if (idSkirt == skirts.Count - 1)
        {
            nextSkirtButton.interactable = false;
        }
    }

    /// <summary>
    /// Disables next one step early, because at Count-2 the increment below lands on the last
    /// entry. With 5 colors, idColor 3 turns next off and moves to 4. A further call at 4 skips the
    /// increment and reapplies the same color. Re-enabling prev here is the counterpart of
    /// PrevColor re-enabling next.
    /// </summary>
    public void NextColor()
    {
        if (idColor == colors.Count - 2)
        {
            nextColorButton.interactable = false;
        }
        if (idColor < colors.Count - 1)
        {
            idColor++;
            prevColorButton.interactable = true;
        }
        SetColor(colors[idColor]);
        CheckBoughtedColor();
    }
    /// <summary>
    /// Same stepping as NextColor, over glasses.
    /// </summary>
    public void NextGlass()
    {
        if (idGlass == glasses.Count - 2)
        {
            nextGlassButton.interactable = false;
        }
        if (idGlass < glasses.Count - 1)
        {
            idGlass++;
            prevGlassButton.interactable = true;
        }
        SetGlass(glasses[idGlass]);
        CheckBoughtedGlasses();
    }
    /// <summary>
    /// Same stepping as NextColor, over hats.
    /// </summary>
    public void NextHat()
    {
        if (idHat == hats.Count - 2)
        {
            nextHatButton.interactable = false;
        }
        if (idHat < hats.Count - 1)
        {
            idHat++;
            prevHatButton.interactable = true;
        }
        SetHat(hats[idHat]);
        CheckBoughtedHats();
    }
    /// <summary>
    /// Same stepping as NextColor, over skirts.
    /// </summary>
    public void NextSkirt()
    {
        if (idSkirt == skirts.Count - 2)
        {
            nextSkirtButton.interactable = false;
        }
        if (idSkirt < skirts.Count - 1)
        {
            idSkirt++;
            prevSkirtButton.interactable = true;
        }
        SetSkirt(skirts[idSkirt]);
        CheckBoughtedSkirts();
    }

    /// <summary>
    /// Unlike NextColor, this disables the prev arrow based on the previewed value rather than the
    /// index: it turns off once the preview is Default, wherever Default sits in the list. At index
    /// 0 the decrement is skipped and the same entry is reapplied.
    /// </summary>
    public void PrevColor()
    {
        if (idColor > 0)
        {
            idColor--;
            nextColorButton.interactable = true;
        }
        SetColor(colors[idColor]);
        CheckBoughtedColor();
        if (currentColorType == ColorType.Default)
        {
            prevColorButton.interactable = false;
        }
    }
    /// <summary>
    /// Same as PrevColor, for glasses.
    /// </summary>
    public void PrevGlass()
    {
        if (idGlass > 0)
        {
            idGlass--;
            nextGlassButton.interactable = true;
        }
        SetGlass(glasses[idGlass]);
        CheckBoughtedGlasses();
        if (currentGlassType == GlassType.Default)
        {
            prevGlassButton.interactable = false;
        }
    }
    /// <summary>
    /// Same as PrevColor, for hats.
    /// </summary>
    public void PrevHat()
    {
        if (idHat > 0)
        {
            idHat--;
            nextHatButton.interactable = true;
        }
        SetHat(hats[idHat]);
        CheckBoughtedHats();
        if (currentHatType == HatType.Default)
        {
            prevHatButton.interactable = false;
        }
    }
    /// <summary>
    /// Same as PrevColor, for skirts.
    /// </summary>
    public void PrevSkirt()
    {
        if (idSkirt > 0)
        {
            idSkirt--;
            nextSkirtButton.interactable = true;
        }
        SetSkirt(skirts[idSkirt]);
        CheckBoughtedSkirts();
        if (currentSkirtType == SkirtType.Default)
        {
            prevSkirtButton.interactable = false;
        }
    }

    public void SetColor(ColorType colorType)
    {
        // The texture is looked up by the enum name under Resources/Wardrobe/Colors.
        // Resources.Load returns null when no such asset exists, which clears the texture.
        var texture = (Texture)Resources.Load($"Wardrobe/Colors/{colorType.ToString()}");

        player.material.mainTexture = texture;

        currentColorType = colorType;
        
        // First throws when BalanceManager has no entry for this color, so every ColorType needs a
        // balance entry.
        var currentColor = BalanceManager.Instanse.Colors.First(c => c.colorType == currentColorType);

        textPriceColor.text = currentColor.price.ToString();

        // Only applies the layout for Default versus non-Default. Callers that need ownership
        // taken into account call CheckBoughtedColor afterwards.
        CheckDefaultStateColor();
    }

    public void SetGlass(GlassType glassType)
    {
        // Destroy takes effect at the end of the frame, so the old model briefly exists alongside
        // the new one.
        foreach (Transform child in parentGlass.transform)
        {
            Destroy(child.gameObject);
        }

        // The prefab path is built from the enum name, so each GlassType needs a matching asset
        // under Resources/Wardrobe/Glasses.
        GameObject glass = Instantiate(Resources.Load($"Wardrobe/Glasses/{glassType.ToString()}")) as GameObject;
        // SetParent keeps the world position by default, so the local position, rotation and scale
        // are overwritten afterwards to seat the model at a fixed offset on the holder.
        glass.transform.SetParent(parentGlass.transform);
        glass.GetComponent<Transform>().localPosition = new Vector3(0, -0.054f, -0.202f);
        glass.GetComponent<Transform>().localRotation = Quaternion.identity;
        glass.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);

        currentGlassType = glassType;

        var currentGlass = BalanceManager.Instanse.Glasses.First(g => g.glassType == currentGlassType);

        textPriceGlass.text = currentGlass.price.ToString();

        CheckDefaultStateGlass();
    }

    public void SetHat(HatType hatType)
    {
        foreach (Transform child in parentHats.transform)
        {
            Destroy(child.gameObject);
        }

        // Same replace-and-place steps as SetGlass, from Resources/Wardrobe/Hats with its own
        // fixed offset.
        GameObject hat = Instantiate(Resources.Load($"Wardrobe/Hats/{hatType.ToString()}")) as GameObject;
        hat.transform.SetParent(parentHats.transform);
        hat.GetComponent<Transform>().localPosition = new Vector3(0, -0.039f, 0.108f);
        hat.GetComponent<Transform>().localRotation = Quaternion.identity;
        hat.GetComponent<Transform>().localScale = new Vector3(1, 1, 1);

        currentHatType = hatType;

        var currentHat = BalanceManager.Instanse.Hats.First(h => h.hatType == currentHatType);

        textPriceHats.text = currentHat.price.ToString();

        CheckDefaultStateHat();
    }

    public void SetSkirt(SkirtType skirtType)
    {
        // Skirts are existing scene objects toggled on and off rather than instantiated, so every
        // one is hidden before the match is shown.
        foreach (GameObject skirt in skirtPrefabs)
        {
            skirt.SetActive(false);
        }

        currentSkirtType = skirtType;

        // Each check maps Outwear_N to skirtPrefabs[N-1]; for example, Outwear_3 activates
        // skirtPrefabs[2]. Default, or any value without a check, leaves every skirt hidden.
        if (currentSkirtType.ToString() == SkirtType.Outwear_1.ToString())
        {
            skirtPrefabs[0].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_2.ToString())
        {
            skirtPrefabs[1].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_3.ToString())
        {
            skirtPrefabs[2].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_4.ToString())
        {
            skirtPrefabs[3].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_5.ToString())
        {
            skirtPrefabs[4].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_6.ToString())
        {
            skirtPrefabs[5].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_7.ToString())
        {
            skirtPrefabs[6].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_8.ToString())
        {
            skirtPrefabs[7].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_9.ToString())
        {
            skirtPrefabs[8].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_10.ToString())
        {
            skirtPrefabs[9].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_11.ToString())
        {
            skirtPrefabs[10].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_12.ToString())
        {
            skirtPrefabs[11].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_13.ToString())
        {
            skirtPrefabs[12].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_14.ToString())
        {
            skirtPrefabs[13].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_15.ToString())
        {
            skirtPrefabs[14].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_16.ToString())
        {
            skirtPrefabs[15].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_17.ToString())
        {
            skirtPrefabs[16].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_18.ToString())
        {
            skirtPrefabs[17].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_19.ToString())
        {
            skirtPrefabs[18].SetActive(true);
        }
        if (currentSkirtType.ToString() == SkirtType.Outwear_20.ToString())
        {
            skirtPrefabs[19].SetActive(true);
        }

        // Same BalanceManager lookup as the other categories, and First throws when no skirt entry
        // matches.
        var currentSkirt = BalanceManager.Instanse.Skirts.First(s => s.skirtType == currentSkirtType);

        textPriceSkirts.text = currentSkirt.price.ToString();

        CheckDefaultStateSkirt();
    }

    public void Save()
    {
        // Writes the equipped values, not the previews. The ID_ indices are not written here
        // because the equip and unequip methods write them directly.
        PlayerPrefs.SetInt("WARDROBE_COLOR", (int)colorType);
        PlayerPrefs.SetInt("WARDROBE_BOUGHT_COLORS_COUNT", boughtColors.Count);

        PlayerPrefs.SetInt("WARDROBE_GLASS", (int)glassType);
        PlayerPrefs.SetInt("WARDROBE_BOUGHT_GLASSES_COUNT", boughtGlasses.Count);

        PlayerPrefs.SetInt("WARDROBE_HAT", (int)hatType);
        PlayerPrefs.SetInt("WARDROBE_BOUGHT_HATS_COUNT", boughtHats.Count);

        PlayerPrefs.SetInt("WARDROBE_SKIRT", (int)skirtType);
        PlayerPrefs.SetInt("WARDROBE_BOUGHT_SKIRTS_COUNT", boughtSkirts.Count);

        // Keys left over from a longer earlier list stay in PlayerPrefs, but Start never reads
        // past the saved count.
        for (int i = 0; i < boughtColors.Count; i++)
        {
            PlayerPrefs.SetInt("WARDROBE_BOUGHT_COLOR" + i, (int)boughtColors[i]);
        }

        for (int i = 0; i < boughtGlasses.Count; i++)
        {
            PlayerPrefs.SetInt("WARDROBE_BOUGHT_GLASS" + i, (int)boughtGlasses[i]);
        }

        for (int i = 0; i < boughtHats.Count; i++)
        {
            PlayerPrefs.SetInt("WARDROBE_BOUGHT_HAT" + i, (int)boughtHats[i]);
        }
        for (int i = 0; i < boughtSkirts.Count; i++)
        {
            PlayerPrefs.SetInt("WARDROBE_BOUGHT_SKIRT" + i, (int)boughtSkirts[i]);
        }
    }

    /// <summary>
    /// Starts from the default layout and then adjusts it by ownership. Owned and equipped: buy
    /// shown but inert, equip hidden, unequip shown. Owned but not equipped: equip usable, unequip
    /// hidden. Not owned: buy usable, equip and unequip hidden. The checks run one after another,
    /// so later blocks override earlier ones.
    /// </summary>
    public void CheckBoughtedColor()
    {
        CheckDefaultStateColor();

        if (boughtColors.Contains(currentColorType))
        {
            buyButtonColor.interactable = false;
            
            // Equip is offered only when the owned preview differs from the equipped color.
            equipButtonColor.gameObject.SetActive(currentColorType != colorType);
            equipButtonColor.interactable = true;

            unEquipButtonColor.gameObject.SetActive(true);
        }

        // Hides the unequip button shown just above, because unequip is offered only for the
        // equipped color.
        if (boughtColors.Contains(currentColorType) && currentColorType != colorType)
        {
            unEquipButtonColor.gameObject.SetActive(false);
        }

        if (!boughtColors.Contains(currentColorType))
        {
            buyButtonColor.interactable = true;

            equipButtonColor.gameObject.SetActive(false);
            equipButtonColor.interactable = true;
            
            unEquipButtonColor.gameObject.SetActive(false);

            if (currentColorType == ColorType.Default)
            {
                equipButtonColor.gameObject.SetActive(true);
            }
        }

        // Default needs no purchase: its equip button is always shown, but it stays disabled
        // unless another color is equipped (the next check). That gives a way back to Default.
        if (currentColorType == ColorType.Default)
        {
            equipButtonColor.gameObject.SetActive(true);
            equipButtonColor.interactable = false;
        }

        if (currentColorType == ColorType.Default && colorType != ColorType.Default)
        {
            equipButtonColor.interactable = true;
        }
    }

    /// <summary>
    /// Same ownership rules as CheckBoughtedColor, for glasses.
    /// </summary>
    public void CheckBoughtedGlasses()
    {
        CheckDefaultStateGlass();

        if (boughtGlasses.Contains(currentGlassType))
        {
            buyButtonGlass.interactable = false;
            
            equipButtonGlass.gameObject.SetActive(currentGlassType != glassType);
            equipButtonGlass.interactable = true;

            unEquipButtonGlass.gameObject.SetActive(true);
        }

        if (boughtGlasses.Contains(currentGlassType) && currentGlassType != glassType)
        {
            unEquipButtonGlass.gameObject.SetActive(false);
        }

        if (!boughtGlasses.Contains(currentGlassType))
        {
            buyButtonGlass.interactable = true;
            
            equipButtonGlass.gameObject.SetActive(false);
            equipButtonGlass.interactable = true;
            
            unEquipButtonGlass.gameObject.SetActive(false);

            if (currentGlassType == GlassType.Default)
            {
                equipButtonGlass.gameObject.SetActive(true);
            }
        }

        if (currentGlassType == GlassType.Default)
        {
            equipButtonGlass.gameObject.SetActive(true);
            equipButtonGlass.interactable = false;
        }

        if (currentGlassType == GlassType.Default && glassType != GlassType.Default)
        {
            equipButtonGlass.interactable = true;
        }
    }

    /// <summary>
    /// Same ownership rules as CheckBoughtedColor, for hats.
    /// </summary>
    public void CheckBoughtedHats()
    {
        CheckDefaultStateHat();

        if (boughtHats.Contains(currentHatType))
        {
            buyButtonHats.interactable = false;
            
            equipButtonHats.gameObject.SetActive(currentHatType != hatType);
            equipButtonHats.interactable = true;
            
            unEquipButtonHats.gameObject.SetActive(true);
        }

        if (boughtHats.Contains(currentHatType) && currentHatType != hatType)
        {
            unEquipButtonHats.gameObject.SetActive(false);
        }

        if (!boughtHats.Contains(currentHatType))
        {
            buyButtonHats.interactable = true;
            
            equipButtonHats.gameObject.SetActive(false);
            equipButtonHats.interactable = true;

            unEquipButtonHats.gameObject.SetActive(false);

            if (currentHatType == HatType.Default)
            {
                equipButtonHats.gameObject.SetActive(true);
            }
        }

        if (currentHatType == HatType.Default)
        {
            equipButtonHats.gameObject.SetActive(true);
            equipButtonHats.interactable = false;
        }

        if (currentHatType == HatType.Default && hatType != HatType.Default)
        {
            equipButtonHats.interactable = true;
        }
    }

    /// <summary>
    /// Same ownership rules as CheckBoughtedColor, for skirts.
    /// </summary>
    public void CheckBoughtedSkirts()
    {
        CheckDefaultStateSkirt();

        if (boughtSkirts.Contains(currentSkirtType))
        {
            buyButtonSkirts.interactable = false;
            
            equipButtonSkirts.gameObject.SetActive(currentSkirtType != skirtType);
            equipButtonSkirts.interactable = true;

            unEquipButtonSkirts.gameObject.SetActive(true);
        }

        if (boughtSkirts.Contains(currentSkirtType) && currentSkirtType != skirtType)
        {
            unEquipButtonSkirts.gameObject.SetActive(false);
        }

        if (!boughtSkirts.Contains(currentSkirtType))
        {
            buyButtonSkirts.interactable = true;
            
            equipButtonSkirts.gameObject.SetActive(false);
            equipButtonSkirts.interactable = true;
            
            unEquipButtonSkirts.gameObject.SetActive(false);

            if (currentSkirtType == SkirtType.Default)
            {
                equipButtonSkirts.gameObject.SetActive(true);
            }
        }

        if (currentSkirtType == SkirtType.Default)
        {
            equipButtonSkirts.gameObject.SetActive(true);
            equipButtonSkirts.interactable = false;
        }

        if (currentSkirtType == SkirtType.Default && skirtType != SkirtType.Default)
        {
            equipButtonSkirts.interactable = true;
        }
    }

    public void EquipColor()
    {
        // Makes the preview the equipped color. Its index goes to ID_COLOR immediately, but the
        // color value itself reaches PlayerPrefs only when Save runs.
        colorType = currentColorType;

        equipButtonColor.gameObject.SetActive(false);
        unEquipButtonColor.gameObject.SetActive(true);

        PlayerPrefs.SetInt("ID_COLOR", idColor);

        // When Default is equipped, the equip button is hidden and disabled so it cannot be
        // pressed again.
        if (colorType == ColorType.Default)
        {
            unEquipButtonColor.gameObject.SetActive(true);
            equipButtonColor.gameObject.SetActive(false);
            equipButtonColor.interactable = false;
        }
    }

    /// <summary>
    /// Same as EquipColor, for glasses.
    /// </summary>
    public void EquipGlass()
    {
        glassType = currentGlassType;

        equipButtonGlass.gameObject.SetActive(false);
        unEquipButtonGlass.gameObject.SetActive(true);

        PlayerPrefs.SetInt("ID_GLASS", idGlass);

        if (glassType == GlassType.Default)
        {
            unEquipButtonGlass.gameObject.SetActive(true);
            equipButtonGlass.gameObject.SetActive(false);
            equipButtonGlass.interactable = false;
        }
    }

    /// <summary>
    /// Same as EquipColor, for hats.
    /// </summary>
    public void EquipHat()
    {
        hatType = currentHatType;

        equipButtonHats.gameObject.SetActive(false);
        unEquipButtonHats.gameObject.SetActive(true);

        PlayerPrefs.SetInt("ID_HAT", idHat);

        if (hatType == HatType.Default)
        {
            unEquipButtonHats.gameObject.SetActive(true);
            equipButtonHats.gameObject.SetActive(false);
            equipButtonHats.interactable = false;
        }
    }

    /// <summary>
    /// Same as EquipColor, for skirts.
    /// </summary>
    public void EquipSkirt()
    {
        skirtType = currentSkirtType;

        equipButtonSkirts.gameObject.SetActive(false);
        unEquipButtonSkirts.gameObject.SetActive(true);

        PlayerPrefs.SetInt("ID_SKIRT", idSkirt);

        if (skirtType == SkirtType.Default)
        {
            unEquipButtonSkirts.gameObject.SetActive(true);
            equipButtonSkirts.gameObject.SetActive(false);
            equipButtonSkirts.interactable = false;
        }
    }

    public void UnEquipColor()
    {
        // Previews Default and then equips it by copying the preview into colorType.
        SetColor(ColorType.Default);

        colorType = currentColorType;

        // idColor itself is not reset. The reload below rebuilds it from the 0 written here.
        PlayerPrefs.SetInt("ID_COLOR", 0);

        // Save must run before the scene loads, because the new instance's Start reads everything
        // back from PlayerPrefs. Saving all categories also stores any other category equipped
        // since the last save.
        Save();

        panelColors.SetActive(false);

        SceneManager.LoadScene(SceneNames.WardrobeScene.ToString());
    }

    /// <summary>
    /// Same reset, save and reload as UnEquipColor, for glasses.
    /// </summary>
    public void UnEquipGlass()
    {
        SetGlass(GlassType.Default);

        glassType = currentGlassType;

        PlayerPrefs.SetInt("ID_GLASS", 0);

        Save();

        panelGlasses.SetActive(false);

        SceneManager.LoadScene(SceneNames.WardrobeScene.ToString());
    }

    /// <summary>
    /// Same reset, save and reload as UnEquipColor, for hats.
    /// </summary>
    public void UnEquipHat()
    {
        SetHat(HatType.Default);

        hatType = currentHatType;

        PlayerPrefs.SetInt("ID_HAT", 0);

        Save();

        panelHats.SetActive(false);

        SceneManager.LoadScene(SceneNames.WardrobeScene.ToString());
    }

    /// <summary>
    /// Same reset, save and reload as UnEquipColor, for skirts.
    /// </summary>
    public void UnEquipSkirt()
    {
        SetSkirt(SkirtType.Default);

        skirtType = currentSkirtType;

        PlayerPrefs.SetInt("ID_SKIRT", 0);

        Save();

        panelSkirts.SetActive(false);

        SceneManager.LoadScene(SceneNames.WardrobeScene.ToString());
    }

    /// <summary>
    /// Base layout that ignores ownership. For Default, buy and unequip are hidden and equip is
    /// shown but disabled. For anything else, buy is shown and equip and unequip are hidden. On its
    /// own, as called from SetColor, this shows buy even for an owned color.
    /// </summary>
    private void CheckDefaultStateColor()
    {
        if (currentColorType == ColorType.Default)
        {
            buyButtonColor.gameObject.SetActive(false);
            unEquipButtonColor.gameObject.SetActive(false);

            equipButtonColor.gameObject.SetActive(true);
            equipButtonColor.interactable = false;
        }
        else
        {
            buyButtonColor.gameObject.SetActive(true);
            unEquipButtonColor.gameObject.SetActive(false);

            equipButtonColor.gameObject.SetActive(false);
            equipButtonColor.interactable = true;
        }
    }

    /// <summary>
    /// Same base layout as for colors, for glasses.
    /// </summary>
    private void CheckDefaultStateGlass()
    {
        if (currentGlassType == GlassType.Default)
        {
            buyButtonGlass.gameObject.SetActive(false);
            unEquipButtonGlass.gameObject.SetActive(false);

            equipButtonGlass.gameObject.SetActive(true);
            equipButtonGlass.interactable = false;
        }
        else
        {
            buyButtonGlass.gameObject.SetActive(true);
            unEquipButtonGlass.gameObject.SetActive(false);

            equipButtonGlass.gameObject.SetActive(false);
            equipButtonGlass.interactable = true;
        }
    }

    /// <summary>
    /// Same base layout as for colors, for hats.
    /// </summary>
    private void CheckDefaultStateHat()
    {
        if (currentHatType == HatType.Default)
        {
            buyButtonHats.gameObject.SetActive(false);
            unEquipButtonHats.gameObject.SetActive(false);

            equipButtonHats.gameObject.SetActive(true);
            equipButtonHats.interactable = false;
        }
        else
        {
            buyButtonHats.gameObject.SetActive(true);
            unEquipButtonHats.gameObject.SetActive(false);

            equipButtonHats.gameObject.SetActive(false);
            equipButtonHats.interactable = true;
        }
    }

    /// <summary>
    /// Same base layout as for colors, for skirts.
    /// </summary>
    private void CheckDefaultStateSkirt()
    {
        if (currentSkirtType == SkirtType.Default)
        {
            buyButtonSkirts.gameObject.SetActive(false);
            unEquipButtonSkirts.gameObject.SetActive(false);

            equipButtonSkirts.gameObject.SetActive(true);
            equipButtonSkirts.interactable = false;
        }
        else
        {
            buyButtonSkirts.gameObject.SetActive(true);
            unEquipButtonSkirts.gameObject.SetActive(false);

            equipButtonSkirts.gameObject.SetActive(false);
            equipButtonSkirts.interactable = true;
        }
    }

    public void BuyColor()
    {
        // Default cannot be bought, so the call does nothing while it is previewed.
        if (currentColorType != ColorType.Default)
        {
            // First throws when BalanceManager has no entry for the previewed color.
            var colorInfo = BalanceManager.Instanse.Colors.First(c => c.colorType == currentColorType);

            // For example, 150 coins against a price of 100 leaves 50. With 90 coins, or when the
            // color is already owned, the call does nothing and gives no feedback, which is also
            // what stops a second press.
            if (CoinsManager.Instance.coins >= colorInfo.price && !boughtColors.Contains(currentColorType))
            {
                CoinsManager.Instance.coins -= colorInfo.price;

                // The new entry reaches PlayerPrefs only when Save runs, because this method does
                // not call it.
                boughtColors.Add(currentColorType);

                // The purchase is equipped at once. The equip and unequip swap inside EquipColor
                // is the only button update here, because CheckBoughtedColor is not rerun.
                EquipColor();

                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }

    /// <summary>
    /// Same purchase rules as BuyColor, for glasses.
    /// </summary>
    public void BuyGlass()
    {
        if (currentGlassType != GlassType.Default)
        {
            var glassInfo = BalanceManager.Instanse.Glasses.First(g => g.glassType == currentGlassType);

            if (CoinsManager.Instance.coins >= glassInfo.price && !boughtGlasses.Contains(currentGlassType))
            {
                CoinsManager.Instance.coins -= glassInfo.price;
                boughtGlasses.Add(currentGlassType);
                EquipGlass();
                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }

    /// <summary>
    /// Same purchase rules as BuyColor, for hats.
    /// </summary>
    public void BuyHat()
    {
        if (currentHatType != HatType.Default)
        {
            var hatInfo = BalanceManager.Instanse.Hats.First(h => h.hatType == currentHatType);

            if (CoinsManager.Instance.coins >= hatInfo.price && !boughtHats.Contains(currentHatType))
            {
                CoinsManager.Instance.coins -= hatInfo.price;

                boughtHats.Add(currentHatType);

                EquipHat();

                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }

    /// <summary>
    /// Same purchase rules as BuyColor, for skirts.
    /// </summary>
    public void BuySkirt()
    {
        if (currentSkirtType != SkirtType.Default)
        {
            var skirtInfo = BalanceManager.Instanse.Skirts.First(c => c.skirtType == currentSkirtType);

            if (CoinsManager.Instance.coins >= skirtInfo.price && !boughtSkirts.Contains(currentSkirtType))
            {
                CoinsManager.Instance.coins -= skirtInfo.price;

                boughtSkirts.Add(currentSkirtType);

                EquipSkirt();

                SoundsManager.Instance.PlayPurchaseSound();
            }
        }
    }
}
