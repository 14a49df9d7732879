/*
 * Shop item record parsed from six columns: index, pay code, price text, name, count and icon.
 */
using System.Collections.Generic;

[System.Serializable]
public class ShopItemInfo
{
    public int Index;

    /// <summary>
    /// 对应SDK给的支付商品编号
    /// </summary>
    public int PayCode;

    /// <summary>
    /// 商品的价格
    /// </summary>
    public string Price;

    /// <summary>
    /// 商品的名称
    /// </summary>
    public string ItemName;

    /// <summary>
    /// 商品的数量
    /// </summary>
    public int Number;

    /// <summary>
    /// 商品的图标
    /// </summary>
    public string Icon;

    public static ShopItemInfo Parse(List<string> list)
    {
        var info = new ShopItemInfo();
        // Numeric columns that fail to parse become 0, while Price stays as text.
        int.TryParse(list[0], out info.Index);
        int.TryParse(list[1], out info.PayCode);
        info.Price = list[2];
        info.ItemName = list[3];
        int.TryParse(list[4], out info.Number);
        info.Icon = list[5];

        // The literal text "null" in the icon column means no icon.
        if (list[5] == "null")
            info.Icon = null;
        return info;
    }
}
