/*
 * Turns clicks on a UI Button into WardrobeManager.Instanse.SetSkirt calls with the
 * inspector-chosen SkirtType, and unregisters the listener on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class SkirtButton : MonoBehaviour
{
    #region Fields
    [SerializeField] private SkirtType skirtType;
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
        WardrobeManager.Instanse.SetSkirt(skirtType);
    }
    #endregion
}
