/*
 * Coin pickup that adds 10 coins, plays a sound and removes itself on contact with the player.
 */
using UnityEngine;

public class StickCoin : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D other) {
        if (other.tag == "Player") {
            MinigamesCoinsManager.Instance.CurrentCoins += 10;
            SoundsManager.Instance.PlayFoodButtonSound();

            Destroy(this.gameObject);
        }
    }
}
