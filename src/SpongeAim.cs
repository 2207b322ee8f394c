/*
 * Creates soap bubbles where the sponge tip touches the player while the sponge is dragged.
 * Touching the player gives the first bubble, and after that a new bubble appears each time the
 * tip leaves the last bubble it overlapped. Creation stops at 50 live bubbles or once the Clear
 * need is full. Leaving a bubble also raises the Clear need while it is under half.
 */
using UnityEngine;

public class SpongeAim : MonoBehaviour
{
    public static SpongeAim Instance;

    private const int bubbleSize = 50;
    private const int maxBubblesCount = 50;

    [SerializeField] private Transform bubbleContainer;
    [SerializeField] private GameObject[] bubblePrefabs;

    private bool firstBubble;
    /// <summary>
    /// Number of Bubble triggers the tip overlaps right now.
    /// </summary>
    private int collisions;

    private void Awake()
    {
        Instance = this;
    }

    private void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player" && SpongeController.Instance.IsDragging)
        {
            SpongeController.Instance.OnPlayer = true;
            
            // Makes only one bubble per entry onto the player. The flag is cleared on exit so the
            // next entry makes another.
            if (!firstBubble)
            {
                firstBubble = true;
                InstantiateBubble(transform.position);
            }
        }

        if (other.tag == "Bubble")
        {
            collisions++;
        }
    }

    private void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player" && SpongeController.Instance.IsDragging)
        {
            SpongeController.Instance.OnPlayer = false;
            firstBubble = false;
        }

        if (other.tag == "Bubble")
        {
            collisions--;

            // Example: the tip sits in two bubbles. Leaving one drops collisions to 1; leaving the
            // second drops it to 0 and places a bubble at the tip.
            if (SpongeController.Instance.OnPlayer && collisions == 0)
            {
                InstantiateBubble(transform.position);
            }

            // Triggering game progress system
            if (MainNeedsManager.Instance.imageNeedsClear.fillAmount < 0.5f)
            {
                MainNeedsManager.Instance.ImageUpdate("Clear", 0.5f);
                ProgressBarManager.Instance.ProgressBarUpdate(0.15f);
            }
        }
    }

    private void InstantiateBubble(Vector3 position)
    {
        if (!MainNeedsManager.Instance.needsClearIsFull &&
            SpongeController.Instance.CurrentBubblesCount < maxBubblesCount)
        {
            // The count rises here and BubbleSample lowers it in OnDestroy, so it follows the
            // number of live bubbles against the limit of 50.
            SpongeController.Instance.CurrentBubblesCount++;

            GameObject bubbleGO = Instantiate(bubblePrefabs[Random.Range(0, bubblePrefabs.Length)]);
            bubbleGO.transform.SetParent(bubbleContainer);
            bubbleGO.transform.position = position;
            bubbleGO.transform.localScale = new Vector3(bubbleSize, bubbleSize, bubbleSize);
            SoundsManager.Instance.PlaySpongeSound();
        }
    }

    public void DestroyBubbles()
    {
        // Destroy is deferred to the end of the frame, so the container still holds every child
        // during this loop.
        foreach (Transform child in bubbleContainer.transform)
        {
            Destroy(child.gameObject);
        }
    }
}
