/*
 * Test helpers: saved values, and the scenes opened through the example's builders.
 */
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scenes
{
    static Scenes() => World.Register();

    public static void Prefs(params (string key, object value)[] prefs)
    {
        foreach (var (key, value) in prefs)
            switch (value)
            {
                case int i: PlayerPrefs.SetInt(key, i); break;
                case float f: PlayerPrefs.SetFloat(key, f); break;
                default: PlayerPrefs.SetString(key, (string)value); break;
            }
    }

    /// <summary>A new world with these saved values, and the scene loaded and started.</summary>
    public static void Open(string scene, params (string key, object value)[] prefs)
    {
        Host.Reset();
        Prefs(prefs);
        Host.Load(scene);
        Host.Frame();
    }

    /// <summary>Loads a scene as the code does: built at the end of the frame, started on the next.</summary>
    public static void Reload(string scene)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
        Host.Frame();
    }

    public static float SecondsOfDay => (float)DateTime.Now.TimeOfDay.TotalSeconds;

    public static void Home(params (string key, object value)[] prefs) => Open("MainScene", prefs);

    public static int Played(this Component c) => c.GetComponent<AudioSource>().played.Count;

    public static T Component<T>(string name) => Host.Find(name).GetComponent<T>();
}
