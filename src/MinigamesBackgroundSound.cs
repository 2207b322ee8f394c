/*
 * Plays minigame background music that stays alive across scene loads, fades it in from silence,
 * and removes itself once the main scene is active. Music starts only when the stored MUTE value
 * is 0, which is also what an absent key reads as.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.SceneManagement;

public class MinigamesBackgroundSound : MonoBehaviour
{
	private const float startVolume = 0f;
	private const float targetVolume = 0.3f;
	private const float growthUnit = 0.05f;

	private AudioSource audioSource;
    [SerializeField] private AudioClip backgroundMusic;

    // Update is called once per frame
    private void Update()
    {
		if (SceneManager.GetActiveScene().name == SceneNames.MainScene.ToString())
		{
			Destroy(gameObject);
		}
	}

	private void Start()
    {
		DontDestroyOnLoad(gameObject);

		// An instance already alive from an earlier scene makes this one a duplicate, so this one
		// is destroyed.
		if (FindObjectsOfType(GetType()).Length > 1)
		{
			Destroy(gameObject);
		}

		if (PlayerPrefs.GetInt("MUTE") == 0)
		{
			audioSource = GetComponent<AudioSource>();

			if (audioSource != null)
			{
				audioSource.volume = startVolume;
				audioSource.clip = backgroundMusic;
				audioSource.Play();
				StartCoroutine(MusicGrowth());
			}
		}
	}

	private IEnumerator MusicGrowth()
	{
		// Adds 0.05 each frame, so the fade reaches the 0.3 target after about six frames.
		while (audioSource.volume < targetVolume)
		{
			audioSource.volume += growthUnit;

			yield return null;
		}
	}
}
