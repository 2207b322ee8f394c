/*
 * The first tap turns on player physics, marks the game started and removes the hint.
 */
using UnityEngine;

public class DoodleTapHint : MonoBehaviour
{
    [SerializeField] private Rigidbody2D playerRigidbody;

    public void OnTap()
    {
        playerRigidbody.simulated = true;
        DoodlePlayerController.gameStarted = true;
        Destroy(gameObject);
    }
}
