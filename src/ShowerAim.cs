/*
 * While the shower is dragged, casts a ray straight down from this object each frame. A hit on a
 * Bubble shrinks that bubble away and feeds the Clear need and the progress bar.
 */
using UnityEngine;
using System.Collections;

public class ShowerAim : MonoBehaviour
{
    private IEnumerator DestroyBubble(GameObject bubble)
    {
        bool coroutineStatus = false;

        // Shrinking goes on only while dragging continues. Releasing the shower leaves the bubble
        // at its current size.
        while (ShowerController.Instance.IsDragging && !coroutineStatus)
        {
            // A wait shorter than a frame still resumes on a later frame, so the bubble shrinks
            // about once per frame.
            yield return new WaitForSeconds(0.001f);

            if (bubble != null)
            {
                // Example: a bubble made by SpongeAim at scale 50 reaches -1 after 17 steps of 3
                // and is then destroyed.
                bubble.transform.localScale -= new Vector3(3, 3, 3);

                if (bubble.transform.localScale.x <= 0)
                {
                    Destroy(bubble);
                }
            }
        }
    }

    public void Update()
    {
        if (ShowerController.Instance.IsDragging)
        {
            CreateRaycast();
        }
    }

    private void CreateRaycast()
    {
        Ray ray = new Ray(transform.position, Vector3.down);
        RaycastHit hit;

        if (Physics.Raycast(ray, out hit))
        {
            if (hit.collider.tag == "Bubble")
            {
                // A new coroutine starts on every frame that the ray hits the same bubble, so
                // several can shrink it at once.
                StartCoroutine(DestroyBubble(hit.collider.gameObject));

                // Triggering game progress system
                if (MainNeedsManager.Instance.imageNeedsClear.fillAmount < 1f)
                {
                    MainNeedsManager.Instance.ImageUpdate("Clear", 0.6f);
                    ProgressBarManager.Instance.ProgressBarUpdate(0.3f);
                    ShowerController.Instance.canLevelUp = true;
                }
                else
                {
                    MainNeedsManager.Instance.needsClearIsFull = true;
                }
            }
        }
    }
}
