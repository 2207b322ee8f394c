/*
 * Scene data for the tests: the host's part. MainScene comes from the example; the other scenes
 * are built here the way their scene files would wire them.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;
using static MainScene;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public static class Scenes
{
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
    public static void Open(string scene, Action build, params (string key, object value)[] prefs)
    {
        Host.Reset();
        Prefs(prefs);
        Load(scene, build);
    }

    public static void Load(string scene, Action build)
    {
        Host.Load(scene, build);
        Host.Frame();
    }

    /// <summary>Leaves the scene as a scene change does, then loads it anew from the saved data.</summary>
    public static void Reload(string scene, Action build)
    {
        SceneManager.LoadScene(scene);
        Host.Frame();
        Load(scene, build);
    }

    public static float SecondsOfDay => (float)DateTime.Now.TimeOfDay.TotalSeconds;

    public static void Home(params (string key, object value)[] prefs) => Open("MainScene", MainScene.Build, prefs);

    public static int Played(this Component c) => c.GetComponent<AudioSource>().played.Count;
}
