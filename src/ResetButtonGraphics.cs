/*
 * Restores the default sprite on each ButtonSwap found on this GameObject or its active children.
 */
using UnityEngine;

public class ResetButtonGraphics : MonoBehaviour
{
    void Start()
    {
        
    }



    #region Public Methods
    public void SetDefaultImage()
    {
        // The search runs again on every call, so buttons added later are still reset.
        ButtonSwap[] buttons = GetComponentsInChildren<ButtonSwap>();
        foreach (ButtonSwap button in buttons)
        {
            button.SetDefaultImage();
        }
    }
    #endregion
}
