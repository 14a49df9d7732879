/*
 * Singleton MonoBehaviour for UI and startup state. Awake indexes shop icons by sprite name, gives
 * a one-time TiLi of 20 guarded by a PlayerPrefs flag, and resets daily values when the stored
 * date string changes. Start keeps the object across scene loads, starts TalkingData with the
 * device id as account, and reads DianXin from PayControl. MountWindow tracks one current window,
 * while Update switches two audio sources from the MusicSet pref every frame.
 */
using UnityEngine;
using System.Collections.Generic;

public class UIMount : MonoBehaviour
{
	public static UIMount Instance;
	[SerializeField]
	public List<UIWindow> windows;

	[SerializeField]
	private List<UIDlg> dlgs;

	[SerializeField]
	public GameObject MainSound;
	
	[Header("商店Item图标")]
	[SerializeField]
	public List<Sprite> L_ShopItemIcom;
	
	public Dictionary<string,Sprite> D_ShopItemIcom=new Dictionary<string, Sprite>();
		
	public 	string DianXin="0";



	public AudioSource MainSound_AS;
	public AudioSource GameWindow_AS;
	public AudioSource UI_AS;
	[SerializeField]
	public bool mainlogo = true;
	 
	
	private UIWindow curWindow;
	private void Awake()
	{
		Instance = this;
		D_ShopItemIcom.Clear();
		for(int i=0;i<L_ShopItemIcom.Count;i++)
		{
			// A later sprite with a duplicate name overwrites the earlier entry.
			D_ShopItemIcom[L_ShopItemIcom[i].name]=L_ShopItemIcom[i];
		}
		GameData.Instance.SetBoolPlayer(RoleId.Default);
		// The StartTiLi flag is set after the grant, so the grant happens only while that pref is
		// unset.
		if(PlayerPrefs.GetInt("StartTiLi",0)==0)
		{
			Debug.LogError("没有送过....");
			
			GameData.Instance.SetInt("TiLi",20);
			
			PlayerPrefs.SetInt("StartTiLi",1);
			
			GameData.Instance.Save();
			PlayerPrefs.Save();
		}
		else
		{
			Debug.LogError("已经送过了....");
			
		}
		TimeInfo();//查询今天登录的信息

	}
	private void Start()
	{
		DontDestroyOnLoad(this.gameObject);
		InitTalkingData();

		DianXin=PayControl.Instance.DianXin();
		
		Debug.LogError("是否是电信..."+DianXin);
		
	}
	private void InitTalkingData()
	{
		
		Debug.LogError("Unity SDK  init begin.... ");
		TalkingDataGA.OnStart("YOUR_TALKINGDATA_APP_ID","TalkingData");
		
		Debug.LogError("Unity SDK  init completed... ");
		TDGAAccount Info = TDGAAccount.SetAccount(TalkingDataGA.GetDeviceId()); //开发者自己保持一个用户唯一ID这里必须传给他

		Info.SetAccountType(AccountType.REGISTERED);
		
	}
	public void MountWindow(WindowId id, object param = null)
	{
		if (curWindow != null)
		{
			// Remounting the current id returns early, so OnShow is not called again and param is
			// ignored.
			if (curWindow.id == id)
			{
				return;
			}
			curWindow.OnHide();
		}
		// If no window matches, the previous one stays hidden and curWindow becomes null.
		curWindow = windows.Find((UIWindow item) => { return item.id == id; });
		if (curWindow != null)
		{
			curWindow.OnShow(param);
		}
	}

	public void MountDlg(DlgId id, object param = null)
	{
		if (dlgs == null)
		{
			return;
		}
		// Dialogs are not tracked, so showing one hides nothing.
		UIDlg dlg = dlgs.Find((UIDlg item) => { return item.id == id; });
		if (dlg != null)
		{
			dlg.OnShow(param);
		}
	}

	void Update()
	{
	
		// Only the value 1 mutes; any other value re-enables both sources.
		if(PlayerPrefs.GetInt("MusicSet",0)==1)
		{
			MainSound_AS.enabled=false;
			GameWindow_AS.enabled=false;

		}
		else
		{
			MainSound_AS.enabled=true;
			GameWindow_AS.enabled=true;
		}
	}
	private void TimeInfo()
	{
		int year = System.DateTime.Now.Year;   //获取当前时间的年份
		int month = System.DateTime.Now.Month;  //获取当前时间的月份
		int day = System.DateTime.Now.Day;   //获取当前时间的天数

		// Month and day are zero-padded, so month 3 gives "03" and the string keeps a fixed width.
		string timeDay=year.ToString()+month.ToString("00")+day.ToString("00");
		
		if(GameData.Instance.GetTime==timeDay)
		{
			Debug.LogError("同一天......");
		}
		else
		{
			Debug.LogError("不同一天......");

			GameData.Instance.SaveTime(timeDay);
			PlayerPrefs.SetInt("DayTimeNum",1);//记录每天登录


			PlayerPrefs.SetFloat("JiaoDu",0);//每天凌晨额外设置 角度为 0 
			

			GameData.Instance.Save();
			PlayerPrefs.Save();
		}
	}
}
