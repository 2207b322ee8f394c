/*
 * The start: does Unity's part for the game. Usage: Example [SCENE] SECONDS [ACTION ...]
 * It loads SCENE (BirthScene, where the game starts, when none is named) with the saved game
 * (PET_SAVE, or pet.prefs in the working directory), gives the actions in order with one frame
 * after each, runs the frames for SECONDS, quits as the app does and prints the state: in
 * MainScene the need bars, coins, level, progress and the table's food; then the active scene and
 * every saved value. The scenes that the code loads are built as it loads them.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    /// <summary>The actions other than a button press, by their first word.</summary>
    static readonly Dictionary<string, string> Forms = new Dictionary<string, string>
    {
        ["tap"] = "tap:OBJECT", ["drag"] = "drag:OBJECT:X,Y", ["drop"] = "drop:OBJECT",
        ["touch"] = "touch:A:B", ["leave"] = "leave:A:B", ["hit"] = "hit:A:B", ["type"] = "type:FIELD:TEXT",
        ["hold"] = "hold", ["release"] = "release", ["tilt"] = "tilt:X", ["wait"] = "wait:SECONDS", ["show"] = "show:OBJECT",
    };

    public static int Main(string[] args)
    {
        int first = args.Length > 0 && !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out _) ? 1 : 0;
        if (args.Length <= first || !float.TryParse(args[first], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Console.Error.WriteLine("usage: Example [SCENE] SECONDS [ACTION ...]   e.g. Example MainScene 5 ShopManager.OpenShopFood Food_apple");
            Console.Error.WriteLine("actions: BUTTON, Component.Method[:argument], " + string.Join(", ", Forms.Values));
            return 2;
        }
        World.Register();
        Host.Reset(Environment.GetEnvironmentVariable("PET_SAVE") ?? "pet.prefs");
        try
        {
            Host.Load(first == 1 ? args[0] : "BirthScene");
            Host.Frame();
            foreach (string action in args.Skip(first + 1))
            {
                Act(action);
                Host.Frame();
            }
        }
        catch (ArgumentException e)
        {
            Console.Error.WriteLine(e.Message);
            return 2;
        }
        Host.Run(seconds);
        Host.Quit();

        if (Host.Scene == "MainScene")
        {
            ShopFood shop = ShopFood.Instance;
            var table = (Image)shop.Get("foodImageTable");
            var count = (Text)shop.Get("foodCountTextTable");
            Console.WriteLine(FormattableString.Invariant(
                $"food {MainNeedsManager.Instance.imageNeedsFood.fillAmount:F4}  clear {MainNeedsManager.Instance.imageNeedsClear.fillAmount:F4}  sleep {MainNeedsManager.Instance.imageNeedsSleep.fillAmount:F4}"));
            Console.WriteLine($"coins {CoinsManager.Instance.coins}  level {PlayerInfoManager.Instance.levelPlayer}  progress {ProgressBarManager.Instance.progressBar.fillAmount.ToString("F4", CultureInfo.InvariantCulture)}  sleeping {BedroomManager.Instance.isSleepingModeOn == 1}");
            Console.WriteLine(table.gameObject.activeSelf ? $"table {table.sprite.name} x{count.text}" : "table empty");
        }
        Console.WriteLine($"scene {Host.Scene}");
        foreach (string line in Host.Saved)
            Console.WriteLine(line);
        return 0;
    }

    static float Number(string text) =>
        float.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out float value) ? value : throw new ArgumentException("not a number: " + text);

    /// <summary>Gives one action: a button press, or one of the forms above.</summary>
    static void Act(string action)
    {
        string verb = action.Split(':')[0];
        if (!Forms.TryGetValue(verb, out string form))
        {
            Host.Press(action);
            return;
        }
        string[] part = action.Split(':', form.Count(c => c == ':') + 1);
        if (part.Length != form.Count(c => c == ':') + 1)
            throw new ArgumentException($"malformed action {action}: the form is {form}");
        switch (verb)
        {
            case "tap": Host.Click(Host.Find(part[1])); break;
            case "drag":
                string[] point = part[2].Split(',');
                if (point.Length != 2)
                    throw new ArgumentException($"malformed action {action}: the form is {form}");
                Host.Drag(Host.Find(part[1]), new Vector3(Number(point[0]), Number(point[1])));
                break;
            case "drop": Host.Drop(Host.Find(part[1])); break;
            case "touch": Host.Touch(Host.Find(part[1]), Host.Find(part[2])); break;
            case "leave": Host.Leave(Host.Find(part[1]), Host.Find(part[2])); break;
            case "hit": Host.Hit(Host.Find(part[1]), Host.Find(part[2])); break;
            case "type":
                (Host.Find(part[1]).GetComponent<InputField>() ?? throw new ArgumentException(part[1] + " is not an InputField")).text = part[2];
                break;
            case "hold": Host.Pointer(Input.mousePosition, true); break;
            case "release": Host.Pointer(Input.mousePosition, false); break;
            case "tilt": Host.Tilt(Number(part[1])); break;
            case "wait": Host.Run(Number(part[1])); break;
            case "show": Console.WriteLine(Host.Show(Host.Find(part[1]))); break;
        }
    }
}
