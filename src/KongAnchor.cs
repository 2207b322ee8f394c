/*
 * Times how long a non-primary anchor holds the Kong. After half of five seconds it blinks between
 * red and blue sprites ever faster, and at five seconds it throws the Kong off and stays locked
 * for one second. isBusy is set from outside, and any throw of the Kong resets the timer and the
 * sprite.
 */
using System.Collections;
using UnityEngine;

public class KongAnchor : MonoBehaviour
{
    private const float colorDelay = 0.3f;
    private const float lockedTime = 1f;

    private SpriteRenderer spriteRenderer;

    private float currentTime;
    private float colorSwitchDelay;
    private float colorTime;

    private bool offAnchor;
    private bool blinking;
    private bool colorSwitched;

    [SerializeField] private bool primary;
    public bool isBusy;

    private float blueAnchorTime = 5f;

    private void Start()
    {
        KongPlayerController.Instance.onThrown += onKongThrown;
        spriteRenderer = GetComponent<SpriteRenderer>();
        colorSwitchDelay = colorDelay;
    }

    private void onKongThrown()
    {
        ResetAnchor();
    }

    private void Update()
    {
        // Primary anchors never time out, and the lock period after a throw pauses the timer.
        if (!primary && isBusy && !offAnchor)
        {
            currentTime += Time.deltaTime;

            if (currentTime >= (blueAnchorTime / 2) && !blinking)
            {
                blinking = true;
            }

            if(currentTime >= blueAnchorTime)
            {
                ThrowOffTheKong();
            }

            if(blinking)
            {
                colorTime += Time.deltaTime;

                if (colorTime >= colorSwitchDelay)
                {
                    colorTime = 0f;
                    // Intervals run 0.3, 0.28, 0.26 and so on. After 15 switches, 2.4 seconds in,
                    // the delay reaches zero and the sprite flips every frame until the throw.
                    colorSwitchDelay -= 0.02f;

                    if (!colorSwitched)
                    {
                        spriteRenderer.sprite = KongManager.Instance.redAnchor;
                        MinigamesSoundManager.Instance.PlaySound(MinigameSoundLibrary.Instance.MinigameSound[5]);
                    }
                    else
                    {
                        spriteRenderer.sprite = KongManager.Instance.blueAnchor;
                    }

                    colorSwitched = !colorSwitched;
                }
            }
        }
    }

    private void ThrowOffTheKong()
    {
        ResetAnchor();
        StartCoroutine(LockedAnchor());
        KongPlayerController.Instance.ThrowOff();
    }

    private IEnumerator LockedAnchor()
    {
        // offAnchor keeps Update from restarting the timer while isBusy is still true during the
        // one-second lock.
        offAnchor = true;

        while (offAnchor)
        {
            yield return new WaitForSeconds(lockedTime);
            isBusy = false;
            offAnchor = false;
        }
    }

    private void ResetAnchor()
    {
        currentTime = 0;
        blinking = false;
        colorTime = 0f;
        colorSwitchDelay = colorDelay;
        colorSwitched = false;
        spriteRenderer.sprite = KongManager.Instance.blueAnchor;
    }
}
