/*
 * Indexed text entry parsed from two columns, index then text; an unparsable index becomes 0.
 */
using System.Collections.Generic;

[System.Serializable]
public class TeachingInfo
{
    public int Index;
    public string Text;

    public static TeachingInfo Parse(List<string> list)
    {
        TeachingInfo info = new TeachingInfo();
        int.TryParse(list[0], out info.Index);
        info.Text = list[1];

        return info;
    }
}
