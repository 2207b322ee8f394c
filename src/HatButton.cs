/*
 * Turns clicks on a UI Button into WardrobeManager.Instanse.SetHat calls with the inspector-chosen
 * HatType, and unregisters the listener on destroy.
 */
using UnityEngine;
using UnityEngine.UI;

public class HatButton : MonoBehaviour
{
    #region Fields
    [SerializeField] private HatType hatType;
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
        WardrobeManager.Instanse.SetHat(hatType);
    }
    #endregion
}
