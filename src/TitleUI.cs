/*
 * Title screen: it shows whichever sound button matches GameManager.soundOn, wires each button to
 * switch sound, and loads the Game scene from the play button.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class TitleUI : MonoBehaviour {
    public Button playButton;
    public Button soundOn;
    public Button soundOff;

	// Use this for initialization
	void Start () {
        soundOn.gameObject.SetActive(GameManager.GetInstance().soundOn);
        soundOff.gameObject.SetActive(!GameManager.GetInstance().soundOn);
        soundOn.onClick.AddListener(SoundManager.GetInstance().DisableSound);
        soundOff.onClick.AddListener(SoundManager.GetInstance().EnableSound);
        playButton.onClick.AddListener(PlayGame);
    }

    void PlayGame()
    {
        SoundManager.GetInstance().MakeClickSound();
        // Growth is enabled before loading, so the first press in the game grows the stick.
        GameManager.GetInstance().isGrowable = true;
        Application.LoadLevel("Game");
    }

}
