using UnityEngine;
using UnityEngine.UI;

public class GameWindow : UIWindow
{
    public static GameWindow Instance;

    public Text TiLiNumber;

    public int eatPropCount;   //吃到的道具数
    public float curTime;   //本局用时

    void Awake()
    {
        Instance = this;
    }

    public override void OnShow(object param = null)
    {
        eatPropCount = 0;
        curTime = 0;
        TiLiNumber.text = GameData.Instance.GetInt("TiLi", 0).ToString();
        base.OnShow(param);
    }

    void Update()
    {
        curTime += Time.deltaTime;
    }

    public void BtnHandlerPause()
    {
        GameControl.Instance.Pause = true;
        UIMount.Instance.MountDlg(DlgId.PauseDlg, this);
    }
}
