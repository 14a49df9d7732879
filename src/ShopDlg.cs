using System.Collections.Generic;
using UnityEngine;

public class ShopDlg : UIDlg
{
    [SerializeField]
    private List<ShopItem> items;

    public override void OnShow(object param = null)
    {
        for (int i = 0; i < items.Count; i++)
        {
            items[i].Info(i);
        }
        base.OnShow(param);
    }
}
