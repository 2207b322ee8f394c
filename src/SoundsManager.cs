/*
 * Plays the pet's and the rooms' sounds: each method plays its own clip once on this object's
 * AudioSource.
 */
using UnityEngine;

public class SoundsManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so callers reach the SoundsManager that woke most recently.
    /// </summary>
    public static SoundsManager Instance;

    /// <summary>
    /// Each clip is a serialized field set on the scene object, and each one is played by exactly
    /// one of the methods below.
    /// </summary>
    [SerializeField] private AudioClip tapPlayerSound;
    [SerializeField] private AudioClip foodButtonSound;
    [SerializeField] private AudioClip eatingSound;
    [SerializeField] private AudioClip purchaseSound;
    [SerializeField] private AudioClip spongeSound;
    [SerializeField] private AudioClip tapEggSound;
    [SerializeField] private AudioClip crashEggSound;

    private AudioSource audioSource;

    private void Awake()
    {
        Instance = this;
        // This object must carry an AudioSource by the time Awake runs. Every play method uses
        // this cached reference, and with no AudioSource present they would all fail.
        audioSource = GetComponent<AudioSource>();
    }

    public void PlayTapPlayerSound()
    {
        audioSource.PlayOneShot(tapPlayerSound);
    }

    public void PlayFoodButtonSound()
    {
        audioSource.PlayOneShot(foodButtonSound);
    }

    public void PlayEastingSound()
    {
        audioSource.PlayOneShot(eatingSound);
    }

    public void PlayPurchaseSound()
    {
        audioSource.PlayOneShot(purchaseSound);
    }

    public void PlaySpongeSound()
    {
        audioSource.PlayOneShot(spongeSound);
    }

    public void PlaySoundTapEgg()
    {
        audioSource.PlayOneShot(tapEggSound);
    }

    public void PlaySoundCrashEgg()
    {
        audioSource.PlayOneShot(crashEggSound);
    }
}
