/*
 * Coin pickup: when the player touches it while a run is active, it spawns the next coin, adds 2
 * coins, plays a sound and removes itself.
 */
using UnityEngine;

public class SpikesCoin : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player" && SpikesManager.Instance.GameStatus) {
            
            // The replacement is spawned before this coin is destroyed, so one coin is always on
            // the field during a run.
            SpikesCoinsGenerator.Instance.GenerateNewCoin();

            MinigamesCoinsManager.Instance.CurrentCoins += 2;
            MinigamesSoundManager.Instance.PlaySound(MinigameSoundLibrary.Instance.MinigameSound[0]);

            Destroy(this.gameObject);
        }
    }
}
