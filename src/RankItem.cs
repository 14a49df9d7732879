using UnityEngine;
using UnityEngine.UI;

public class RankItem : MonoBehaviour
{
    [SerializeField]
    private Text rankNum;
    [SerializeField]
    private Text roleName;

    public void ShowInfo(RankDlg.RankItemInfo info)
    {
        rankNum.text = info.rankNum.ToString();
        roleName.text = info.roleName;
    }
}
