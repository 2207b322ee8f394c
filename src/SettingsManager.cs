/*
 * The settings screen's reset: it raises canResetGame and loads the hatching scene, whose
 * BirthSceneManager then wipes every saved value.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class SettingsManager : MonoBehaviour
{
    public static bool canResetGame;

    public void ResetGame()
    {
        canResetGame = true;
        SceneManager.LoadScene(SceneNames.BirthScene.ToString());
    }
}
