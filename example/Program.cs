// The start: loads the scene, runs the player loop and reads commands, one a line, from standard
// input. After each command it runs a frame and prints the screen.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public static class Program
{
    public static void Main()
    {
        Console.OutputEncoding = System.Text.Encoding.UTF8;
        Scene.Load();
        Host.Frame();
        Console.Write(Screen());
        string line;
        while (!Host.Quitting && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine("> " + line);
            try
            {
                Do(line);
            }
            catch (Exception e)
            {
                Console.WriteLine("error: " + e.Message);
            }
            Console.Write(Screen());
        }
        if (!Host.Quitting)
            Application.Quit();
    }

    // OBJECT METHOD [ARG]: a tap on a button wired to that method; key KEY; hit OBJECT; wait SECONDS.
    public static void Do(string line)
    {
        var w = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (w.Length > 0 && w[0] == "key")
            Host.KeyDown(Enum.Parse<KeyCode>(w[1]));
        else if (w.Length > 0 && w[0] == "hit")
            RunnerControl.Instance.gameObject.SendMessage("OnTriggerEnter", Find(w[1]).GetComponent<Collider>());
        else if (w.Length > 0 && w[0] == "wait")
            Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture));
        else if (w.Length > 1)
            Find(w[0]).SendMessageUpwards(w[1], w.Length < 3 ? null : int.TryParse(w[2], out var n) ? n : w[2]);
        Host.Frame();
    }

    static GameObject Find(string name)
    {
        return GameObject.Find(name) ?? throw new Exception("no active object " + name);
    }

    // Each shown window and dialog with its active texts, then what the world does.
    public static string Screen()
    {
        string s = "";
        var ui = UIMount.Instance.transform;
        for (int i = 0; i < ui.childCount; i++)
        {
            var panel = ui.GetChild(i).gameObject;
            if (panel.activeInHierarchy && (panel.GetComponent<UIWindow>() != null || panel.GetComponent<UIDlg>() != null))
                s += "[" + panel.name + "] " + string.Join(" | ", Tree(panel.transform).Select(t => t.GetComponent<Text>())
                    .Where(t => t != null && t.gameObject.activeInHierarchy).Select(t => t.name + "=" + t.text)) + "\n";
        }
        var exterior = ExteriorMgr.Instance.transform;
        s += "world: exterior=" + (exterior.childCount > 0 ? exterior.GetChild(exterior.childCount - 1).name : "none")
            + " sound=" + string.Join(",", Tree(ui).Concat(Tree(SoundManager.Instance.transform)).Select(t => t.GetComponent<AudioSource>())
                .Where(a => a != null && a.isPlaying).Select(a => a.clip.name))
            + " runner=" + RunnerControl.Instance.transform.position.x.ToString("0.0", CultureInfo.InvariantCulture)
            + " camera=" + GameObject.Find("FollowCamera").transform.position.x.ToString("0.0", CultureInfo.InvariantCulture)
            + " flow=" + GameObject.Find("FlowCamera").transform.position.x.ToString("0.0", CultureInfo.InvariantCulture)
            + " blur=" + (GameObject.Find("EnvironmentCamera").GetComponent<UnityStandardAssets.ImageEffects.Blur>().enabled ? "on" : "off")
            + (Reward.Instance != null && Reward.Instance.gameObject.activeInHierarchy ? " dial=" + Reward.Instance.TimeTiao.transform.localEulerAngles.z.ToString("0", CultureInfo.InvariantCulture) : "")
            + (Time.timeScale == 0 ? " paused" : "") + "\n";
        return s;
    }

    static IEnumerable<Transform> Tree(Transform t)
    {
        return new[] { t }.Concat(Enumerable.Range(0, t.childCount).SelectMany(i => Tree(t.GetChild(i))));
    }
}
