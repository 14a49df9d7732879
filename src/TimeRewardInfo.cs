/*
 * Record of three integers, index, time and number, parsed from the first three columns. Any
 * column that fails to parse becomes 0.
 */
using System.Collections.Generic;

[System.Serializable]
public class TimeRewardInfo
{
    public int Index;
    public int Time;
    public int Number;

    public static TimeRewardInfo Parse(List<string> list)
    {
        TimeRewardInfo info = new TimeRewardInfo();
        int.TryParse(list[0], out info.Index);
        int.TryParse(list[1], out info.Time);
        int.TryParse(list[2], out info.Number);
        return info;
    }
}
