using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 配置表: Resources/Config下逗号分隔的文本, 第一行是表头
/// </summary>
public class ConfigList
{
    private static ConfigList _instance;

    public static ConfigList Instance
    {
        get
        {
            if (_instance == null)
            {
                _instance = new ConfigList();
            }
            return _instance;
        }
    }

    public Config<RoleInfo> RoleConfig = new Config<RoleInfo>("Config/Role", RoleInfo.Parse, info => info.Index);
    public Config<ShopItemInfo> ShopItemConfig = new Config<ShopItemInfo>("Config/ShopItem", ShopItemInfo.Parse, info => info.Index);
    public Config<LevelInfo> levelConfig = new Config<LevelInfo>("Config/Level", LevelInfo.Parse, info => info.Index);
    public Config<TimeRewardInfo> TimeRewardConfig = new Config<TimeRewardInfo>("Config/TimeReward", TimeRewardInfo.Parse, info => info.Index);
}

public class Config<T>
{
    private List<T> _infos = new List<T>();
    private Func<T, int> _index;

    public Config(string path, Func<List<string>, T> parse, Func<T, int> index)
    {
        _index = index;
        string[] lines = Resources.Load<TextAsset>(path).text.Split('\n');
        for (int i = 1; i < lines.Length; i++)
        {
            if (lines[i].Trim().Length != 0)
            {
                _infos.Add(parse(new List<string>(lines[i].Trim().Split(','))));
            }
        }
    }

    /// <summary>
    /// 取编号为index的一行
    /// </summary>
    public T GetInfo(int index)
    {
        return _infos.Find(info => _index(info) == index);
    }
}
