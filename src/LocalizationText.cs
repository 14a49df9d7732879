using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 文本表: Resources/Localization.txt, 每行 key=文本
/// </summary>
public static class LocalizationText
{
    private static Dictionary<string, string> _texts;

    public static string GetText(string key)
    {
        if (_texts == null)
        {
            _texts = new Dictionary<string, string>();
            foreach (string line in Resources.Load<TextAsset>("Localization").text.Split('\n'))
            {
                int i = line.IndexOf('=');
                if (i > 0)
                {
                    _texts[line.Substring(0, i)] = line.Substring(i + 1).TrimEnd('\r');
                }
            }
        }
        return _texts[key];
    }
}
