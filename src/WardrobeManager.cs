/*
 * Scene-level entry point for the wardrobe UI. Awake stores this object in the static Instanse so
 * other objects can reach it, and each Buy and Set method forwards directly to the serialized
 * Wardrobe. It also starts the player's wardrobe animation in the wardrobe scene and switches
 * which of four scroll views is visible.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class WardrobeManager : MonoBehaviour {

    /// <summary>
    /// Each Awake overwrites this, so it refers to the most recently awakened instance.
    /// </summary>
    public static WardrobeManager Instanse;

    public GameObject[] scrollView;
    [SerializeField] private Wardrobe wardrobe;
    [SerializeField] private Animator player;

    private void Awake()
    {
        Instanse = this;
    }
    private void Start()
    {
        // The active scene name is compared with the enum member's text, so the animation starts
        // only in a scene named exactly WardrobeScene and not in the room scenes.
        if (SceneManager.GetActiveScene().name == SceneNames.WardrobeScene.ToString())
        {
            player.SetBool("wardrobeAnimation", true);
        }
    }

    public void Save()
    {
        wardrobe.Save();
    }
    public void BuyColor()
    {
        wardrobe.BuyColor();
    }
    public void BuyGlass()
    {
        wardrobe.BuyGlass();
    }
    public void BuyHat()
    {
        wardrobe.BuyHat();
    }
    public void BuySkirt()
    {
        wardrobe.BuySkirt();
    }

    public void SetColor(ColorType colorType)
    {
        wardrobe.SetColor(colorType);
    }
    public void SetGlass(GlassType glassType)
    {
        wardrobe.SetGlass(glassType);
    }
    public void SetHat(HatType hatType)
    {
        wardrobe.SetHat(hatType);
    }
    public void SetSkirt(SkirtType skirtType)
    {
        wardrobe.SetSkirt(skirtType);
    }

    /// <summary>
    /// Shows scrollView[id] and hides the other three. scrollView needs at least four entries, and
    /// an id outside 0 to 3 changes nothing.
    /// </summary>
    public void OpenNameScrollView(int id)
    {
        if (id == 0)
        {
            scrollView[0].gameObject.SetActive(true);
            scrollView[1].gameObject.SetActive(false);
            scrollView[2].gameObject.SetActive(false);
            scrollView[3].gameObject.SetActive(false);
        }
        if (id == 1)
        {
            scrollView[1].gameObject.SetActive(true);
            scrollView[0].gameObject.SetActive(false);
            scrollView[2].gameObject.SetActive(false);
            scrollView[3].gameObject.SetActive(false);
        }

        if (id == 2)
        {
            scrollView[2].gameObject.SetActive(true);
            scrollView[0].gameObject.SetActive(false);
            scrollView[1].gameObject.SetActive(false);
            scrollView[3].gameObject.SetActive(false);
        }

        if (id == 3)
        {
            scrollView[3].gameObject.SetActive(true);
            scrollView[0].gameObject.SetActive(false);
            scrollView[1].gameObject.SetActive(false);
            scrollView[2].gameObject.SetActive(false);
        }
    }
}
