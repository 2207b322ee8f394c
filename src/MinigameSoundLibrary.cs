/*
 * Holds the minigame audio clips set in the Inspector and exposes them through a getter-only
 * property on a static Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class MinigameSoundLibrary : MonoBehaviour
{
    [SerializeField]
    List<AudioClip> minigameSound;
    public static MinigameSoundLibrary Instance { get; set; }
    public List<AudioClip> MinigameSound { get => minigameSound; }

    private void Awake()
    {
        Instance = this;
    }
}
