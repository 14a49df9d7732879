/*
 * Role record built by Parse from three columns: index, name and prefab name. An unparsable index
 * becomes 0.
 */
using System.Collections.Generic;
using System;
[Serializable]
public class RoleInfo
{
    public int Index;
    public string Name;
    public string Prefabname;


    public static RoleInfo Parse(List<string> list)
    {
        var info = new RoleInfo();
        int.TryParse(list[0], out info.Index);
        info.Name = list[1];
        info.Prefabname = list[2];

        return info;
    }
}
