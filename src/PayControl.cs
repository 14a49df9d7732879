/*
 * Bridges in-app purchases between Unity and Java. Awake gets the Java class and a Java object
 * created with this GameObject's name, and asks SDK_Util which route to use. Pay records a charge
 * request under an order id, then calls pay on SDKControl when that route value is 0, or on the
 * Java class otherwise. PayListener parses the JSON result, passes it to the stored callback and
 * reports success under the same order id. Exit, gift and carrier queries pass straight through to
 * static Java methods.
 */
using UnityEngine;
using LitJson;
using System;

public class PayControl : MonoBehaviour
{
    public delegate void OnReceiverHandler(bool success, string ssid, string pbid);

    /// <summary>
    /// Only the latest callback given to Pay is kept, and PayListener reads it.
    /// </summary>
    private OnReceiverHandler onReciver;

    public AndroidJavaClass instance_JClass = null;
    public AndroidJavaObject instance_JObject = null;

    

    /// <summary>
    /// Set by TDGAV on each Pay and reused by PayListener to mark success.
    /// </summary>
    private string orderId = string.Empty;




    private static PayControl s_Instance;
    public static PayControl Instance
    {
        get
        {
            // AddComponent runs Awake at once, which sets s_Instance, so the new component is
            // returned.
            if (s_Instance == null)
            {
                GameObject gameObj = new GameObject("PayControl");
                gameObj.AddComponent<PayControl>();

            }
            return s_Instance;
        }
    }
	private bool mExitAndroid;
	private int Go;


    void Awake()
    {
        s_Instance = this;

		Debugger.Log("awake.....");

        instance_JClass = new AndroidJavaClass("com.unity.util.AndroidUtil");
		instance_JObject = instance_JClass.CallStatic<AndroidJavaObject>("Instance", gameObject.name);


		// A value of 0 sends Pay through SDKControl; any other value sends it through this class's
		// pay.
		Go =instance_JClass.CallStatic<int>("SDK_Util");

	}
    void OnDestroy()
    {
        s_Instance = null;
    }

    // Use this for initialization
    void Start()
    {
        

	}

    /// <summary>
    /// 购买
    /// </summary>
	public void Pay(string propId, OnReceiverHandler reciver)
	{
		
        onReciver = reciver;																																																																																								

        TDGAV(propId);

        Debug.LogError("调用安卓的购买....");

		if(Go==0){
			SDKControl.CallStatic("pay",propId,string.Empty);

		}else{

			instance_JClass.CallStatic("pay", propId,string.Empty);
		}



    }

    void TDGAV(string propId)
    {
        // Maps propId to a shop item and amounts; an unlisted propId keeps item 1 and zero
        // amounts.
        int id = 1;
        double OrginPrice = 0;
        double price = 0;

        if (propId == "1")
        {
            id = 1;
            OrginPrice = 0.1;
            price = 10;
        }

        if (propId == "3")
        {
            id = 2;
            OrginPrice = 6f;
            price = 60;
        }

        if (propId == "4")
        {
            id = 3;
            OrginPrice = 12;
            price = 140;
        }

        if (propId == "5")
        {
            id = 4;
            OrginPrice = 18;
            price = 260;
        }

        if (propId == "2")
        {
            id = 5;
            OrginPrice = 29;
            price = 388;
        }

        Debug.LogError("时间戳...");
        // A long plus a string concatenates, so seconds 1000 and propId "3" give "10003".
        orderId = GetTimeStamp() + propId;

        ShopItemInfo info = ConfigList.Instance.ShopItemConfig.GetInfo(id);
        Debug.LogError(info.Price);
        TDGAVirtualCurrency.OnChargeRequest(
        orderId,
        info.ItemName,
        OrginPrice,
        "CNY",
        price,
        "花费支付");

    }


    public long GetTimeStamp(bool bflag = true)
    {
        // Counts seconds by default, or milliseconds when bflag is false, from the Unix epoch in
        // UTC, rounded by Convert.ToInt64.
        System.TimeSpan ts = System.DateTime.UtcNow - new System.DateTime(1970, 1, 1, 0, 0, 0, 0);
        long ret;

        if (bflag)
            ret = Convert.ToInt64(ts.TotalSeconds); 
        else
            ret = Convert.ToInt64(ts.TotalMilliseconds);

        return ret;
    }





    /// <summary>
    /// 购买监听
    /// </summary>
    public void PayListener(string json)
    {


        PayResult info = LitJson.JsonMapper.ToObject<PayResult>(json);
        if (onReciver != null)
        {
            Debugger.Log("onReciver," + json);
            onReciver(info.Result, info.SSID, info.PBID);

            // Success is reported only when a callback was set and Result is true.
            if (info.Result)
            {
                TDGAVirtualCurrency.OnChargeSuccess(orderId);
            }
        }
        else
        {
            Debugger.Log("onReciver == null");
        }
    }
  


   

    public string OnExit()
    {
        string Name = "0";
			
		Name = instance_JClass.CallStatic<string>("ExitGame");

        return Name;
    }

    public void DianXinExit()
    {
        Debug.LogError("电信");
        instance_JClass.CallStatic("DianXinExit");
    }
    public void MoreGame()
    {
        instance_JClass.CallStatic("MoreGame");
    }
    public void ShowAD(int Num)
    {
    }

	public void ExitGame_Unity(){


		Debug.LogError ("安卓调unity退出...");
		Application.Quit ();


	}





	public string GiftInfo(){
		string Num = "0";

		Num = instance_JClass.CallStatic<string>("GiftInfo");
		return Num;
	}

    public string DianXin()
    {
        string str = "1";

        str = instance_JClass.CallStatic<string>("DianXin");

        return str;
    }
   

    private class PayResult
    {
        public int Code;
        public bool Result;
        public string SSID;
        public string PBID;
    }
}
