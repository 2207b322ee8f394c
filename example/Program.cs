/*
 * The start: does Unity's part for MainScene. Usage: Example SECONDS [BUTTON ...]
 * It loads MainScene with the saved game (PET_SAVE, or pet.prefs in the working directory),
 * presses the buttons in order (a button object's name, or a scene button's call
 * Component.Method[:argument]), runs the frames for SECONDS, quits as the app does and prints
 * the state.
 */
using System;
using System.Globalization;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        if (args.Length == 0 || !float.TryParse(args[0], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Console.Error.WriteLine("usage: Example SECONDS [BUTTON ...]   e.g. Example 5 ShopManager.OpenShopFood Food_apple");
            return 2;
        }
        Host.Reset(Environment.GetEnvironmentVariable("PET_SAVE") ?? "pet.prefs");
        Host.Load("MainScene", MainScene.Build);
        Host.Frame();
        for (int i = 1; i < args.Length; i++)
        {
            try
            {
                Host.Press(args[i]);
            }
            catch (ArgumentException e)
            {
                Console.Error.WriteLine(e.Message);
                return 2;
            }
            Host.Frame();
        }
        Host.Run(seconds);
        Host.Quit();

        ShopFood shop = ShopFood.Instance;
        var table = (UnityEngine.UI.Image)shop.Get("foodImageTable");
        var count = (UnityEngine.UI.Text)shop.Get("foodCountTextTable");
        Console.WriteLine(FormattableString.Invariant(
            $"food {MainNeedsManager.Instance.imageNeedsFood.fillAmount:F4}  clear {MainNeedsManager.Instance.imageNeedsClear.fillAmount:F4}  sleep {MainNeedsManager.Instance.imageNeedsSleep.fillAmount:F4}"));
        Console.WriteLine($"coins {CoinsManager.Instance.coins}  level {PlayerInfoManager.Instance.levelPlayer}  progress {ProgressBarManager.Instance.progressBar.fillAmount.ToString("F4", CultureInfo.InvariantCulture)}  sleeping {BedroomManager.Instance.isSleepingModeOn == 1}");
        Console.WriteLine(table.gameObject.activeSelf ? $"table {table.sprite.name} x{count.text}" : "table empty");
        Console.WriteLine($"scene {Host.Scene}");
        return 0;
    }
}
