/*
 * Turns clicks on a UI Button into WardrobeManager.Instanse.SetColor calls with the
 * inspector-chosen ColorType, and unregisters the listener on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColorButton : MonoBehaviour
{
    #region Fields
    [SerializeField] private ColorType colorType;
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
        WardrobeManager.Instanse.SetColor(colorType);
    }
    #endregion
}
