/*
 * Plays a minigame's sounds once each on this object's AudioSource, reached through a static
 * Instance set in Awake.
 */
using UnityEngine;

public class MinigamesSoundManager : MonoBehaviour
{
    public static MinigamesSoundManager Instance { get; set; }

    private AudioSource audioSource;

    private void Awake()
    {
        Instance = this;
        audioSource = GetComponent<AudioSource>();
    }

    public void PlaySound(AudioClip clip)
    {
        audioSource.PlayOneShot(clip);
    }
}
