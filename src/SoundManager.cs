/*
 * Plays every game sound through one AudioSource, so starting any sound replaces whatever that
 * source was playing. Most calls set the volume to 0.7 before playing. The dead and landing sounds
 * keep the volume that was last set. The looping grow sound plays at 0.1 until StopGrowSound stops
 * it.
 */
using UnityEngine;

public class SoundManager : Singleton<SoundManager> {

    public AudioClip clickSound;
    public AudioClip gameOverSound;
    public AudioClip fallSound;
    public AudioClip deadSound;
    public AudioClip scoreSound;
    public AudioClip growSound;
    public AudioClip landingSound;

    public AudioSource mySources;

    public void EnableSound()
    {
        // MakeClickSound sets the volume to 0.7 and starts playing; the next line then raises the
        // volume to 1 while the click is still playing.
        MakeClickSound();
        mySources.volume = 1;
        GameManager.GetInstance().soundOn = true;
    }

    public void DisableSound()
    {
        mySources.volume = 0;
        GameManager.GetInstance().soundOn = false;
    }

    public void MakeClickSound()
    {
        mySources.clip = clickSound;
        mySources.volume = 0.7f;
        MakeSound();
    }

    public void MakeGameOverSound()
    {
        mySources.clip = gameOverSound;
        mySources.volume = 0.7f;
        MakeSound();
    }

    public void MakeFallSound()
    {
        mySources.clip = fallSound;
        mySources.volume = 0.7f;
        MakeSound();
    }

    public void MakeDeadSound()
    {
        mySources.clip = deadSound;
        MakeSound();
    }

    public void MakeScoreSound()
    {
        mySources.clip = scoreSound;
        mySources.volume = 0.7f;
        MakeSound();
    }

    public void MakeLandingSound()
    {
        mySources.clip = landingSound;
        MakeSound();
    }

    public void MakeGrowSound()
    {
        mySources.clip = growSound;
        mySources.volume = 0.1f;
        mySources.loop = true;
        mySources.Play();
    }

    public void StopGrowSound()
    {
        StopSound();
        // Clearing loop after stopping prevents later one-shot sounds from repeating, since every
        // sound shares this source.
        mySources.loop = false;
    }

    void MakeSound()
    {
        mySources.Play();
    }
    void StopSound()
    {
        mySources.Stop();
    }
}
