/*
 * Level select screen. OnShow builds one card per road from the level config, lays the cards out
 * side by side in a pager and jumps to the saved "CurLevel". Page changes hide the previous card
 * and show the new one, and OnHide undoes this and unsubscribes. With no energy left, it opens the
 * timed reward dialog.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectWindow : UIWindow
{
    [SerializeField]
    private GameObject levelItem;
    [SerializeField]
    private PageView page;
    [SerializeField]
    private RectTransform content;
	[SerializeField]
	private Text TiLiNumber;

    private LevelItem _curItem;

    private List<LevelItem> _items = new List<LevelItem>();

    public override void OnShow(object param = null)
    {
        levelItem.SetActive(false);
        base.OnShow(null);
        InitLevelInfo();
        page.OnPageChanged += OnPageChanged;
        page.pageTo(GameData.Instance.GetInt("CurLevel",0)-1);

        int tili = GameData.Instance.GetInt("TiLi", 0);

        if (tili>0)
        {
        }
        else
        {

            int dayTimeNum = PlayerPrefs.GetInt("DayTimeNum", 0);
            // The daily counter picks the TimeRewardConfig entry, and true marks the dialog as
            // opened from here.
            UIMount.Instance.MountDlg(DlgId.Reward);
            Reward.Instance.Info(dayTimeNum,true);
        }
    }


    private void Update()
    {
		// Refreshed every frame so energy added by the reward dialog or the shop shows at once.
		TiLiNumber.text=GameData.Instance.GetInt("TiLi", 0).ToString();
    }

    public void InitLevelInfo()
    {
        if (_items != null)
        {
            foreach (LevelItem item in _items)
            {
                Destroy(item.gameObject);
            }
            _items.Clear();
        }

        int roadCount = RoadMgr.Instance.RoadCount;
        float posx = 255f;
        
        float posy = -384;
        // Cards sit 455 units apart on one row, starting at x 255. Three roads give x 255, 710 and
        // 1165 and a content width of 1365.
        for (int i = 0; i < roadCount; i++)
        {
            GameObject go = GameObject.Instantiate(levelItem);
            _items.Add(go.GetComponent<LevelItem>());

            go.GetComponent<LevelItem>().SetInfo(ConfigList.Instance.levelConfig.GetInfo(i + 1));
            
            go.transform.SetParent(content);
            go.transform.localScale = new Vector3(0.9f, 0.9f, 0.9f);
            go.transform.localPosition = new Vector3(posx,posy,0);
            go.SetActive(true);

            posx += 455f;
        }
        content.sizeDelta = new Vector2(455 * roadCount, 768);
        page.ResetPos(roadCount);

    }

    public void OnPageChanged(int index)
    {
        if (_curItem != null)
        {
            _curItem.OnHide();
        }
        // Page index i maps to card i + 1 in _items.
        _items[index + 1].OnShow();
     

        _curItem = _items[index + 1];
    }

    public override void OnHide()
    {
        if (_curItem != null)
        {
            _curItem.OnHide();
            _curItem = null;
        }
        base.OnHide();
        // Unsubscribing here keeps repeated OnShow calls from stacking handlers.
        page.OnPageChanged -= OnPageChanged;
    }

    public void BtnHandlerReturnHome()
    {

        UIMount.Instance.MountWindow(WindowId.MainWindow, null);

        UIMount.Instance.MainSound.SetActive(true);

        if (RunnerControl.Instance != null)
        {
            RunnerControl.Instance.myMainWindow();
        }



    }



	public void BtnHandlerShop()
	{
		UIMount.Instance.MountDlg(DlgId.ShopDlg);
	}







}
