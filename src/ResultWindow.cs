/*
 * Shows the end-of-level result: level name, pass condition, times and stars. It grants energy
 * (the "TiLi" value) when the player beats their stored star count for that level. OnShow stops
 * the running sound and fills everything from the finished GameWindow and the level config entry
 * at curLevel + 1. The best stars per level and a payout counter per level live in PlayerPrefs.
 * The buttons either return to level select with the next level chosen or restart the level when
 * energy remains.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class ResultWindow : UIWindow
{
    [SerializeField]
    private Text levelName;
    [SerializeField]
    private GameObject newRecordObj;
    [SerializeField]
    private ScoreItem newRecordInfo;
    [SerializeField]
    private ScoreItem curScoreInfo;

    [SerializeField]
    private Text taskLabel;

    [SerializeField]
    private Text passCondition;

    [SerializeField]
    private Text passTime;

    public GameObject Reward;
    public Text RewardNum;
    public List<GameObject> StarsObj;
    public List<GameObject> NengLiang;

    public override void OnShow(object param)
    {
        SoundManager.Instance.StopAudio(AudioId.RunAudio);
        GameWindow win = param as GameWindow;
        InitCurLevelInfo(win);
        base.OnShow(null);
    }


    public void BtnHanderPlay()
    {
       
        // Stores curLevel + 1, the same id used for the config lookup, which SelectWindow.OnShow
        // reads back to choose its starting page.
        GameData.Instance.SetInt("CurLevel", RoadMgr.Instance.curLevel+1);
        UIMount.Instance.MountWindow(WindowId.SelectWindow, null);
    }

    /// <summary>
    /// 初始化当前关卡数据
    /// </summary>
    public void InitCurLevelInfo(GameWindow window)
    {

        Reward.SetActive(false);
        newRecordObj.SetActive(false);

        LevelInfo _info = ConfigList.Instance.levelConfig.GetInfo(RoadMgr.Instance.curLevel+1);
        int star = _info.Star;

        bool newRecord = false;

        // A record is flagged when this run's time is at or under the stored shortest time, so an
        // equal time also counts.
        if (_info.Time<=_info.ShortestTime)
        {
            newRecord = true;
        }

        if (newRecord)
        {
            newRecordObj.SetActive(true);
        }

        passCondition.text= string.Format(LocalizationText.GetText("PassCondition"), RoadMgr.Instance.curRoad.GetComponent<Road>().CollectCount);
        int min = (int)(_info.PassTime / 60);
        // Splits seconds into whole minutes and a zero-padded remainder; for example, 75.5 gives
        // min 1 and "15.500".
        passTime.text = string.Format(LocalizationText.GetText("PassTime"),string.Format(LocalizationText.GetText("TimeFormat"),min, (_info.PassTime - min * 60).ToString("00.000")));
        taskLabel.text = string.Format(LocalizationText.GetText("Task0"), window.eatPropCount,RoadMgr.Instance.curRoad.GetComponent<Road>().CollectCount);
        levelName.text = string.Format(LocalizationText.GetText("LevelName"), _info.Index-1, _info.Name);
        newRecordInfo.SetScoreInfo(_info.ShortestTime, _info.Star);

        Debug.LogError("星星个数..."+star);


        // Only the star object at index star - 1 is shown, so one image stands for the whole
        // rating. Every energy marker is hidden here and re-enabled only if a reward is granted.
        // NengLiang needs at least as many entries as StarsObj.
        for (int i = 0; i < StarsObj.Count;i++)
        {
            NengLiang[i].SetActive(false);
            if(star-1==i)
            {
                StarsObj[i].SetActive(true);
            }
            else
            {
                StarsObj[i].SetActive(false);
            }
        }

        //当前星星个数>之前个数

        string key = "mLeveName" + (_info.Index - 1).ToString();

        Debug.LogError("之前获得的星星..."+PlayerPrefs.GetInt(key,0));
        Debug.LogError("当前获得的星星..." + star);


        // Only improvements are rewarded: replaying for the same or fewer stars grants nothing.
        // The new best is saved before the payout check.
        if (star>PlayerPrefs.GetInt(key,0))
        {
            //执行奖励

            //存储星星个数
            PlayerPrefs.SetInt(key, star);

            string rewardKey = "RewardTiLiLeve_" + (_info.Index-1).ToString();
            Debug.LogError("已经奖励的次数1..." + PlayerPrefs.GetInt(rewardKey, 0));
            // The check runs before the increment, so counts 0 through 3 pass and a level pays out
            // at most four times.
            if (PlayerPrefs.GetInt(rewardKey, 0) <=3)
            {

                Reward.SetActive(true);
                // The payout equals the star count for 1 to 3 stars and stays 1 for any other
                // value.
                int jiangli = 1;
                if (star == 1)
                {
                    jiangli = 1;
                }
                if (star == 2)
                {
                    jiangli = 2;
                }
                if (star == 3)
                {
                    jiangli = 3;
                }


                for (int i = 0; i < NengLiang.Count; i++)
                {
                    if (star - 1 == i)
                    {
                        NengLiang[i].SetActive(true);
                    }
                 
                    else
                    {
                        NengLiang[i].SetActive(false);
                    }
                }

                RewardNum.text = jiangli.ToString();

                int tiliNum = GameData.Instance.GetInt("TiLi", 0);

                tiliNum = tiliNum + jiangli;

                GameData.Instance.SetInt("TiLi", tiliNum);
                GameData.Instance.Save();

                int rewardTimes = PlayerPrefs.GetInt(rewardKey, 0);
                rewardTimes++;
                PlayerPrefs.SetInt(rewardKey, rewardTimes);
                Debug.LogError("已经奖励的次数2..." + rewardTimes);
            }
           


        }

        // Filled after the reward branch with this run's time and stars, while newRecordInfo above
        // shows the stored best.
        curScoreInfo.SetScoreInfo(_info.Time, star);
    }

    public void AgainGame()
    {
        // With energy left the level restarts directly. With none, play returns to level select,
        // where SelectWindow opens the timed reward dialog.
        int tili = GameData.Instance.GetInt("TiLi", 0);

        if (tili>0)
        {
            Debug.LogError("重新开始.....");
            GameControl.Instance.PlayGame();
        }
        else
        {
            BtnHanderPlay();
        }
       
    }


    [System.Serializable]
    public class ScoreItem
    {
        public Text time;
        public StarItem[] stars;

        public void SetScoreInfo(float _time, int _starNum)
        {
            // Used for both the best row and the current row. Each star slot i is lit when i <
            // _starNum; for example, 2 stars lights slots 0 and 1.
            int min = (int)(_time / 60);
            time.text = string.Format(LocalizationText.GetText("TimeFormat"), min, (_time - min * 60).ToString("00.000"));
            for (int i = 0; i < stars.Length; i++)
            {
                stars[i].show = (i < _starNum);
            }
        }
    }

    [System.Serializable]
    public class StarItem
    {
        public GameObject top;
        public GameObject bottom;
        /// <summary>
        /// A write-only switch between the two child objects: true shows top and hides bottom, and
        /// false does the reverse.
        /// </summary>
        public bool show
        {
            set
            {
                if (value)
                {
                    top.SetActive(true);
                    bottom.SetActive(false);
                }
                else
                {
                    top.SetActive(false);
                    bottom.SetActive(true);
                }
            }
        }
    }
}
