using UnityEngine;

public enum DlgId
{
    GiftBag,
    Tishi,
    SetDlg,
    RankDlg,
    ShopDlg,
    ExitGame,
    Reward,
    PauseDlg
}

public class UIDlg : MonoBehaviour
{
    public DlgId id;

    public virtual void OnShow(object param = null)
    {
        gameObject.SetActive(true);
    }

    public virtual void OnHide()
    {
        gameObject.SetActive(false);
    }
}
