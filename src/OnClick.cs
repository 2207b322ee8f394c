/*
 * Turns press and release on the tap panel into stick growth, only while the game is running and
 * growth is allowed. The first frame with the panel held starts the stick and its sound; the first
 * frame after release stops both and starts the stick's rotation.
 */
using UnityEngine;

public class OnClick : MonoBehaviour
{

    public StickController stick;
    public Rotator rotator;
    public PlayerController player;

    Transform nextStand;

    /// <summary>
    /// isClicked holds the last handled state, so each press triggers start and stop exactly once.
    /// </summary>
    bool pressed, isClicked = false;

    void Update()
    {
        if (!GameManager.GetInstance().isGameOver && GameManager.GetInstance().isGrowable)
        {
            if (pressed && !isClicked)
            {
                isClicked = true;
                SoundManager.GetInstance().MakeGrowSound();
                stick.ToScale();
            }
            if (!pressed && isClicked)
            {
                isClicked = false;
                SoundManager.GetInstance().StopGrowSound();
                stick.StopScale();
            }
        }
    }

    public void OnTapPanelDown()
    {
        pressed = true;
    }

    public void OnTapPanelUp()
    {
        pressed = false;
    }
}
