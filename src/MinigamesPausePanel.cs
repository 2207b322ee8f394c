/*
 * Holds the pause panel's home, continue and restart buttons, reached through a static Instance
 * set in Awake.
 */
using UnityEngine.UI;
using UnityEngine;

public class MinigamesPausePanel : MonoBehaviour
{
    public Button homeButton;
    public Button continueButton;
    public Button restartButton;

    public static MinigamesPausePanel Instance
    {
        get; set;

    }

    private void Awake()
    {
        Instance = this;
    }
}
