/*
 * Stores one level's record and progress. Parse builds it from a row of strings, and the Time
 * setter keeps the previous time and the best time.
 */
using System.Collections.Generic;

[System.Serializable]
public class LevelInfo
{
    /// <summary>
    /// 关卡的编号
    /// </summary>
    public int Index;

    public string Name;

    /// <summary>
    /// 通过状态
    /// </summary>
    public bool Pass;

    /// <summary>
    /// 获得的星星的数量
    /// </summary>
    public int Star;
    private float _time;

    /// <summary>
    /// 通过关卡的时间
    /// </summary>
    public float PassTime;
    /// <summary>
    /// 最短的时间
    /// </summary>
    public float ShortestTime = float.MaxValue;

    /// <summary>
    /// 历史最高分
    /// </summary>
    public float HistoryTime;

    /// <summary>
    /// 最大收集数量
    /// </summary>
    public int CollectNum;

    public List<ItemColor> collectColors;

    public LevelInfo(int index, string name)
    {
        this.Index = index;
        Name = name;
    }

    public LevelInfo()
    {

    }


    /// <summary>
    /// Reads five columns in order. A column that fails to parse leaves 0 or false, and
    /// ShortestTime keeps float.MaxValue.
    /// </summary>
    public static LevelInfo Parse(List<string> list)
    {
        var info = new LevelInfo();
        int.TryParse(list[0], out info.Index);
        info.Name = list[1];
        bool.TryParse(list[2], out info.Pass);
        int.TryParse(list[3], out info.Star);
        float.TryParse(list[4], out info.PassTime);

        return info;
    }

    public float Time
    {
        get { return _time; }
        set
        {
            // Example: setting 30 then 25 leaves HistoryTime 30 and ShortestTime 25; on the first
            // set, HistoryTime becomes 0.
            HistoryTime = _time;

            _time = value;

            if (ShortestTime > _time)
                ShortestTime = _time;
        }
    }


}
