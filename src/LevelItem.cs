using UnityEngine;
using UnityEngine.UI;

public class LevelItem : MonoBehaviour
{
    [SerializeField]
    private Text levelName;
    [SerializeField]
    private GameObject playBtn;

    private LevelInfo _info;

    public void SetInfo(LevelInfo info)
    {
        _info = info;
        levelName.text = string.Format(LocalizationText.GetText("LevelName"), info.Index - 1, info.Name);
    }

    public void OnShow()
    {
        playBtn.SetActive(true);
    }

    public void OnHide()
    {
        playBtn.SetActive(false);
    }

    public void BtnHandlerPlay()
    {
        RoadMgr.Instance.curLevel = _info.Index - 1;
        GameControl.Instance.PlayGame();
    }
}
