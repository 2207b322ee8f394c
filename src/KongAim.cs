/*
 * Kills the Kong when this trigger touches a dead_end-tagged collider.
 */
using UnityEngine;

public class KongAim : MonoBehaviour
{
    private void OnTriggerEnter2D(Collider2D other)
    {
        if(other.tag == "dead_end")
        {
            KongPlayerController.Instance.KillKong();
        }
    }
}
