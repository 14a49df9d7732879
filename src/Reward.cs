/*
 * Timed energy reward dialog. After Info loads a TimeRewardConfig entry, Update counts whole
 * seconds while the game is not paused and spins the TimeTiao dial once per reward period. At the
 * end of the period it adds the configured energy and advances the daily counter that selects the
 * next entry. Progress survives closing through the PlayerPrefs keys "NowSecond" and "JiaoDu".
 * Buy1 and Buy2 pause the game and buy energy through PayControl instead. MainComing skips the
 * background sprite swap and the scene changes on close.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Reward : UIDlg
{

    /// <summary>
    /// Set in Awake so SelectWindow can call Info right after mounting the dialog.
    /// </summary>
    public static Reward Instance;
    public GameObject TimeTiao;

    public Text TiLiHave;
    public Text TimeNum;
    public Text TiLiNum;

    public List<Text> TimeRight;


    private float RewardTime;
    private int RewardTiLi;
    int Index = 1;
    int PayCode = 2;
    private float Second = 0;

    int PassSecond = 0;

    public bool zhuan;

    bool reward;

    public int NowSecond;
    public int NowSecond2;

    private float JiaoDu;

    public Image Back;


    public Sprite Img1;
    public Sprite Img2;

    public bool MainComing;

    private void Awake()
    {
        Instance = this;
    }

    private void  OnEnable()
    {
        int tiLi = GameData.Instance.GetInt("TiLi", 0);

        TiLiHave.text = tiLi.ToString();

        if (MainComing== false)
        {
            if (tiLi > 0)
            {
                Debug.LogError("换图标2...");
                Back.sprite = Img1;
            }
            else
            {
                Back.sprite = Img2;
            }
        }
        else
        {

        }


    }




    // Use this for initialization
    void Start()
    {




    }

    // Update is called once per frame
    void Update()
    {


        // Time.deltaTime is scaled, and the timeScale check also stops counting while a purchase
        // has paused the game.
        if (zhuan&&Time.timeScale!=0)
        {
            Second += Time.deltaTime;

            if (Second >= 1)
            {
                PassSecond++;
                NowSecond = PassSecond;
                Second -= 1;
                // NowSecond2 holds the seconds saved from an earlier opening, so only the
                // remainder is waited. With RewardTime 60 and 20 seconds saved, the reward fires
                // after 40 more seconds.
                if (PassSecond == RewardTime- NowSecond2)
                {

                    reward = true;
                    RewardTime = 0;
                    zhuan = false;
                    
                }
            }
            
        }
       
        if (RewardTime!=0)
        {
            // Turns clockwise at 360 / RewardTime degrees per second, one full turn per reward
            // period. Once the reward fires, RewardTime is 0, which stops the dial and avoids
            // dividing by zero.
            TimeTiao.transform.Rotate(0, 0, -(360 / RewardTime) * Time.deltaTime, Space.World);
        }

        if (reward)
        {
            // Bumping DayTimeNum changes the config id passed to Info the next time SelectWindow
            // opens this dialog. The saved angle and seconds are reset for that new period.
            int dayTimeNum = PlayerPrefs.GetInt("DayTimeNum", 0);
            dayTimeNum++;
            PlayerPrefs.SetInt("DayTimeNum", dayTimeNum);
            PlayerPrefs.SetFloat("JiaoDu", 0);
            PlayerPrefs.SetInt("NowSecond", 0);

            UIMount.Instance.MountDlg(DlgId.Tishi);

            if (Tishi.Instance!= null)
            {
                Tishi.Instance.Title.text = "恭喜您获得";

                Tishi.Instance.info.text = RewardTiLi.ToString() + "能量";
            }

            int tiLi = GameData.Instance.GetInt("TiLi", 0);

            tiLi = tiLi + RewardTiLi;

            GameData.Instance.SetInt("TiLi", tiLi);
            GameData.Instance.Save();


            if (GameWindow.Instance!=null)
            {
                GameWindow.Instance.TiLiNumber.text = tiLi.ToString();
            }
          

            TiLiHave.text = tiLi.ToString();

            reward = false;

            PlayerPrefs.Save();


            if (MainComing == false)
            {
                if (tiLi > 0)
                {
                    Debug.LogError("换图标2...");
                    Back.sprite = Img1;
                }
                else
                {
                    Back.sprite = Img2;
                }
            }
            else
            {

            }
        }
       
    }

    public void MainWindow()
    {



        int tili = GameData.Instance.GetInt("TiLi", 0);

        // With energy, the saved timer is cleared. Without it, the elapsed seconds and the dial
        // angle are kept so Info can resume from them.
        if (tili>0)
        {
            PlayerPrefs.SetFloat("JiaoDu", 0);
            PlayerPrefs.SetInt("NowSecond",0);

            if(MainComing==false)
            {
                RunnerControl.Instance.ReStart();
            }
            else
            {
                OnHide();
            }
        }
        else
        {
            PlayerPrefs.SetInt("NowSecond", NowSecond);
            Debug.LogError("要保持的角度..." + TimeTiao.transform.localEulerAngles.z);
            PlayerPrefs.SetFloat("JiaoDu", TimeTiao.transform.localEulerAngles.z);
            if (MainComing == false)
            {
                UIMount.Instance.MountWindow(WindowId.MainWindow, null);

                RunnerControl.Instance.myMainWindow();
            }
            else
            {
                OnHide();
            }
        }
        
        PlayerPrefs.Save();
        OnHide();
        

    }




    public void Info(int id,bool mMainComing)
    {
        MainComing = mMainComing;
        NowSecond2 = PlayerPrefs.GetInt("NowSecond", 0);
        JiaoDu= PlayerPrefs.GetFloat("JiaoDu", 0);
        Debug.LogError("NowSecond2...."+NowSecond2);
        TimeTiao.transform.localEulerAngles = new Vector3(0,0, JiaoDu);
        Second = 0;
        PassSecond = 0;
        zhuan = true;
        TimeRewardInfo mTimeRewardInfo = ConfigList.Instance.TimeRewardConfig.GetInfo(id);
        TimeNum.text = mTimeRewardInfo.Time.ToString();//Id对应的时间列表
        TiLiNum.text = mTimeRewardInfo.Number.ToString();//时间和对应数量显示处理

        RewardTime = mTimeRewardInfo.Time;
        RewardTiLi = mTimeRewardInfo.Number;

        // The dial labels mark quarter steps: RewardTime 60 gives 0, 15, 30 and 45 across four
        // labels.
        float jieduan = RewardTime / 4;

        for (int i = 0; i < TimeRight.Count; i++)
        {
            TimeRight[i].text = (i * jieduan).ToString();
        }
    }



    public void Buy1()
    {
        // Pausing time also freezes the countdown in Update while the purchase is pending.
        Time.timeScale = 0;
        PayCode = 2;
        PayControl.Instance.Pay(PayCode.ToString(), SDKBuy);

    }
    public void Buy2()
    {
        Time.timeScale = 0;
        PayCode = 4;
        PayControl.Instance.Pay(PayCode.ToString(), SDKBuy);

    }

    private void SDKBuy(bool success, string ssid, string pbid)
    {
        if (success)
        {
            // PayCode doubles as the ShopItemConfig id, so Buy1 looks up entry 2 and Buy2 looks up
            // entry 4.
            ShopItemInfo info= ConfigList.Instance.ShopItemConfig.GetInfo(PayCode);


            UIMount.Instance.MountDlg(DlgId.Tishi);
            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "恭喜您获得";

                Tishi.Instance.info.text = info.ItemName;
            }


            int tiLi = GameData.Instance.GetInt("TiLi", 0);



            tiLi = tiLi + info.Number;


            GameData.Instance.SetInt("TiLi", tiLi);
            GameWindow.Instance.TiLiNumber.text = tiLi.ToString();
            TiLiHave.text = tiLi.ToString();
            GameData.Instance.Save();


            int tili = GameData.Instance.GetInt("TiLi", 0);

            if (MainComing == false)
            {
                if (tili > 0)
                {
                    Debug.LogError("换图标1...");
                    Back.sprite = Img1;
                }
                else
                {
                    Back.sprite = Img2;
                }
            }
            else
            {

            }



        }
        else
        {
            UIMount.Instance.MountDlg(DlgId.Tishi);
            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "提示";

                Tishi.Instance.info.text = "购买失败!";
            }




            Debug.LogError("购买失败......");

        }
    }



   
}
