using UnityEngine;

public class SetDlg : UIDlg
{
    [SerializeField]
    private GameObject musicOff;   //静音标记
    [SerializeField]
    private GameObject lowerQuality;   //低画质标记

    public override void OnShow(object param = null)
    {
        base.OnShow(param);
        ShowState();
    }

    public void BtnHandlerMusic()
    {
        PlayerPrefs.SetInt("MusicSet", 1 - PlayerPrefs.GetInt("MusicSet", 0));
        PlayerPrefs.Save();
        ShowState();
    }

    public void BtnHandlerQuality()
    {
        GameData.Instance.SetInt("LowerQuality", 1 - GameData.Instance.GetInt("LowerQuality", 0));
        GameData.Instance.Save();
        ShowState();
    }

    private void ShowState()
    {
        musicOff.SetActive(PlayerPrefs.GetInt("MusicSet", 0) == 1);
        lowerQuality.SetActive(GameData.Instance.GetInt("LowerQuality", 0) == 1);
    }
}
