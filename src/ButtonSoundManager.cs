/*
 * Looks up this object's AudioSource once in Start, then plays the assigned clip on each
 * ButtonSoundClick call.
 */
using UnityEngine;

public class ButtonSoundManager : MonoBehaviour
{
    AudioSource audioSource;
    [SerializeField] AudioClip buttonSound;

    private void Start()
    {
        audioSource = GetComponent<AudioSource>();
    }

    public void ButtonSoundClick()
    {
        // GetComponent found no AudioSource, so the click stays silent.
        if (audioSource != null)
        {
            audioSource.PlayOneShot(buttonSound);
        }
    }
}
