/*
 * Runs the bedroom sleep cycle. Turning the light off starts sleep when the Sleep need is not
 * full. While sleeping, each frame adds to the Sleep need and the progress bar until Sleep fills,
 * which turns the light on and ends sleep. The flag is restored from PlayerPrefs at Start and
 * written back only by Save. Each light toggle raises the switch animator's clickSwitcher flag and
 * lowers it half a second later.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class BedroomManager : MonoBehaviour
{
    public static BedroomManager Instance;

    [SerializeField] private GameObject panelNight;
    [SerializeField] private Button disableLight;
    [SerializeField] private Button enableLight;
    public int isSleepingModeOn;
    [SerializeField] private GameObject zzzObjects;
    [SerializeField] private Animator switcher;

	[SerializeField] private GameObject sleepSound;

	private void Awake()
    {
        Instance = this;
    }

    private void Start()
    {
        // An absent key reads as 0, so a first run starts in the day bedroom.
        isSleepingModeOn = PlayerPrefs.GetInt("IS_SLEEPING_MODE");
        if (isSleepingModeOn == 1)
        {
           RoomTransitionManager.Instance.TransitionRoom((int)BedroomGO.NightBedroom);
            AnimationsManager.Instance.PlayAnimationSleep();
            zzzObjects.SetActive(true);
            // DisableLight sets the flag again and replays the sleep animation when Sleep is not
            // full.
            DisableLight();
			sleepSound.SetActive(true);
		}
        else
        {
            RoomTransitionManager.Instance.TransitionRoom((int)BedroomGO.DayBedroom);
            zzzObjects.SetActive(false);
			sleepSound.SetActive(false);
		}
    }

    IEnumerator WaitForSecondTap()
    {
        yield return new WaitForSeconds(0.5f);
        switcher.SetBool("clickSwitcher", false);
    }

    public void DisableLight()
    {
        panelNight.SetActive(true);
        disableLight.gameObject.SetActive(false);
        enableLight.gameObject.SetActive(true);

        // With Sleep already full the room still goes dark, but sleep mode, the zzz objects and
        // the sound stay off.
        if (MainNeedsManager.Instance.imageNeedsSleep.fillAmount < 1f)
        {
            isSleepingModeOn = 1;
            zzzObjects.SetActive(true);
            AnimationsManager.Instance.PlayAnimationSleep();
			sleepSound.SetActive(true);
		}
        switcher.SetBool("clickSwitcher", true);
        StartCoroutine(WaitForSecondTap());
    }

    public void EnableLight()
    {
        panelNight.SetActive(false);
        disableLight.gameObject.SetActive(true);
        enableLight.gameObject.SetActive(false);
        zzzObjects.SetActive(false);
        AnimationsManager.Instance.SetAnimationSleepFalse();
        isSleepingModeOn = 0;
        switcher.SetBool("clickSwitcher", true);
        StartCoroutine(WaitForSecondTap());
		sleepSound.SetActive(false);
	}

    private void Update()
    {
        // While not sleeping, DestroyParticles is called on every frame.
        if (isSleepingModeOn == 1)
        {
            SleepingMode();
        }
        else
            BedroomZzzManager.Instance.DestroyParticles();

    }

    private void SleepingMode()
    {
        if (MainNeedsManager.Instance.imageNeedsSleep.fillAmount < 1f)
        {
            // Steps are per frame and not scaled by Time.deltaTime. At 60 frames per second that
            // means 0.18 passed to Sleep and 0.06 to progress each second.
            MainNeedsManager.Instance.ImageUpdate("Sleep", 0.003f);
            ProgressBarManager.Instance.ProgressBarUpdate(0.001f);
        }
        else
            EnableLight();
    }

    public void Save()
    {
        // Stores 1 or 0. Start reads this key to resume sleep, so it must be saved before the
        // scene is left.
        PlayerPrefs.SetInt("IS_SLEEPING_MODE", isSleepingModeOn);
    }
}
