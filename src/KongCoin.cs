/*
 * Coin pickup for the Kong game, worth five coins when touched by the player or its aim.
 */
using UnityEngine;

public class KongCoin : MonoBehaviour
{
    private const int chance = 80;

    [SerializeField] private bool fixedState;

    private void Start()
    {
        if (!fixedState)
        {
            RandomizeState();
        }
    }

    private void RandomizeState()
    {
        int statePossibility = Random.Range(0, 101);

        // Values 81 to 100 hide the coin, which is 20 of the 101 possible rolls.
        if(statePossibility > chance)
        {
            gameObject.SetActive(false);
        }
    }

    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "Player" || other.tag == "PlayerAim")
        {
            MinigamesCoinsManager.Instance.CurrentCoins += 5;
            MinigamesSoundManager.Instance.PlaySound(MinigameSoundLibrary.Instance.MinigameSound[3]);
            Destroy(gameObject);
        }
    }
}
