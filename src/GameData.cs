using System.Collections.Generic;
using System.IO;
using LitJson;
using UnityEngine;

/// <summary>
/// 游戏存档: 一个json文件, 放在Application.persistentDataPath下
/// </summary>
public class GameData
{
    public class Record
    {
        public Dictionary<string, int> Ints = new Dictionary<string, int>();
        public List<int> Players = new List<int>();   //拥有的角色
        public string Day = "";
    }

    private static GameData _instance;

    public static GameData Instance
    {
        get
        {
            string path = Path.Combine(Application.persistentDataPath, "GameData.json");
            if (_instance == null || _instance._path != path)
            {
                _instance = new GameData();
                _instance._path = path;
                if (File.Exists(path))
                {
                    _instance._record = JsonMapper.ToObject<Record>(File.ReadAllText(path));
                }
            }
            return _instance;
        }
    }

    private string _path;
    private Record _record = new Record();

    public int GetInt(string key, int defaultValue)
    {
        int value;
        return _record.Ints.TryGetValue(key, out value) ? value : defaultValue;
    }

    public void SetInt(string key, int value)
    {
        _record.Ints[key] = value;
    }

    public bool GetBoolPlayer(int roleId)
    {
        return _record.Players.Contains(roleId);
    }

    public void SetBoolPlayer(int roleId)
    {
        if (!_record.Players.Contains(roleId))
        {
            _record.Players.Add(roleId);
        }
    }

    /// <summary>
    /// 存档的日期
    /// </summary>
    public string GetTime
    {
        get { return _record.Day; }
    }

    public void SaveTime(string day)
    {
        _record.Day = day;
    }

    public void Save()
    {
        Directory.CreateDirectory(Path.GetDirectoryName(_path));
        File.WriteAllText(_path, JsonMapper.ToJson(_record));
    }
}
