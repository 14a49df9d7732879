using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Starts the game as the start does, from fresh saves, and drives it with the start's commands.
static class Game
{
    public static string Start(string giftInfo = null)
    {
        Environment.SetEnvironmentVariable("SAVE_DIR", Path.Combine(Path.GetTempPath(), "runner-tests", Guid.NewGuid().ToString()));
        Environment.SetEnvironmentVariable("GIFT_INFO", giftInfo);
        com.unity.util.AndroidUtil.Paid = false;
        return Restart();
    }

    // Quits and starts again on the same saves.
    public static string Restart()
    {
        Application.Quit();
        Host.Reset();
        Scene.Load();
        Host.Frame();
        return Program.Screen();
    }

    public static string Do(params string[] lines)
    {
        foreach (var line in lines)
            Program.Do(line);
        return Program.Screen();
    }

    public static int Energy
    {
        get { return GameData.Instance.GetInt("TiLi", 0); }
        set { GameData.Instance.SetInt("TiLi", value); }
    }
}
