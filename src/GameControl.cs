using UnityEngine;

public class GameControl : MonoBehaviour
{
    public static GameControl Instance;

    void Awake()
    {
        Instance = this;
    }

    void Start()
    {
        UIMount.Instance.MountWindow(WindowId.MainWindow);
    }

    /// <summary>
    /// 暂停: 时间停止
    /// </summary>
    public bool Pause
    {
        get { return Time.timeScale == 0; }
        set { Time.timeScale = value ? 0 : 1; }
    }

    /// <summary>
    /// 开始当前关卡, 消耗1点体力; 没有体力时弹出领体力
    /// </summary>
    public void PlayGame()
    {
        int tili = GameData.Instance.GetInt("TiLi", 0);
        if (tili > 0)
        {
            GameData.Instance.SetInt("TiLi", tili - 1);
            GameData.Instance.Save();

            RoadMgr.Instance.LoadRoad();
            UIMount.Instance.MainSound.SetActive(false);
            UIMount.Instance.MountWindow(WindowId.GameWindow);

            RunnerControl.Instance.trail.SetTrail(true);
            RunnerControl.Instance.runningSmoke.SetActive(true);
            RunnerControl.Instance.SM.ChangeState<RunState>(null);
            SoundManager.Instance.PlayAudio(AudioId.RunAudio, true);
        }
        else
        {
            UIMount.Instance.MountDlg(DlgId.Reward);
            Reward.Instance.Info(PlayerPrefs.GetInt("DayTimeNum", 0), false);
        }
    }

    /// <summary>
    /// 过关: 记录用时, 按目标时间给星
    /// </summary>
    public void LevelPassed()
    {
        LevelInfo info = ConfigList.Instance.levelConfig.GetInfo(RoadMgr.Instance.curLevel + 1);
        float time = GameWindow.Instance.curTime;
        info.Pass = true;
        info.Time = time;
        if (time <= info.PassTime)
        {
            info.Star = 3;
        }
        else if (time <= info.PassTime * 2)
        {
            info.Star = 2;
        }
        else
        {
            info.Star = 1;
        }
        RunnerControl.Instance.SM.ChangeState<IdleState>(null);
        UIMount.Instance.MountWindow(WindowId.ResultWindow, GameWindow.Instance);
    }
}
