/*
 * Turns clicks on a UI Button into WardrobeManager.Instanse.SetGlass calls with the
 * inspector-chosen GlassType, and unregisters the listener on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class GlassButton : MonoBehaviour
{
    #region Fields
    [SerializeField] private GlassType glassType;
    [SerializeField] private Button button;
    #endregion



    void Awake()
    {
        button.onClick.AddListener(OnButtonClicked);
    }

    void OnDestroy()
    {
        button.onClick.RemoveListener(OnButtonClicked);
    }

    #region Callbacks
    private void OnButtonClicked()
    {
        WardrobeManager.Instanse.SetGlass(glassType);
    }
    #endregion
}
