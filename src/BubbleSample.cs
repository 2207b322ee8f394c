/*
 * Lowers the sponge's live bubble count whenever a bubble object is destroyed.
 */
using UnityEngine;

public class BubbleSample : MonoBehaviour
{
    private void OnDestroy()
    {
        SpongeController.Instance.CurrentBubblesCount--;
    }
}
