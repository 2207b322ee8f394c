/*
 * Swaps the sprite of the Image on this GameObject between an inspector-set active sprite and the
 * sprite it had at Start.
 */
using UnityEngine;
using UnityEngine.UI;

public class ButtonSwap : MonoBehaviour
{
    #region Fields
    [SerializeField] private Sprite activeImg;

    private Sprite defaultImg;
    private Image imageHandler;
    #endregion



    /// <summary>
    /// Both setters depend on this having run, because imageHandler is assigned only here.
    /// </summary>
    void Start()
    {
        imageHandler = GetComponent<Image>();
        defaultImg = imageHandler.sprite;
    }

    #region Public Methods
    public void SetActiveImage()
    {
        imageHandler.sprite = activeImg;
    }

    public void SetDefaultImage()
    {
        imageHandler.sprite = defaultImg;
    }
    #endregion
}
