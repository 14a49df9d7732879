/*
 * Parses a gift configuration string from PayControl at Start into four gift-node lists and a
 * button-type value, then filters one list on request into mGiftNode. GiftNodeInfo rebuilds
 * mGiftNode from the chosen list and drops ids "1" and "2" once the matching GameData flags are
 * set. MainWindow calls GiftNodeInfo in OnShow and reads mGiftNode right after, so that call has
 * to come first.
 */
using System.Collections.Generic;
using UnityEngine;


//网络接口主界面礼包的相关操作
public class Net : MonoBehaviour
{
    public static Net Instance;
    [Header("主界面礼包节点")]
    public List<string> mGiftNode_Main= new List<string>();
    [Header("体力不足礼包节点")]
    public List<string> mGiftNode_LackEnergy = new List<string>();
    [Header("游戏副本中体力不足时礼包节点")]
    public List<string> mGiftNode_GameTiLiNo = new List<string>();
    [Header("按钮类型0：购买 1：领取")]
    public string Ok_Have ="0";
    [Header("退出游戏礼包节点")]
    public List<string> mGiftNode_Exit = new List<string>();
    /// <summary>
    /// Set by GiftNodeInfo to the enum value's name.
    /// </summary>
    public string NowNode = string.Empty;

    void Awake()
    {
        Instance = this;
    }    
    void Start()
    {
        GiftInfo();
    }
   
    /// <summary>
    /// Replaced with a new list on each GiftNodeInfo call rather than cleared, so references taken
    /// earlier keep the old contents.
    /// </summary>
    public  List<string> mGiftNode = new List<string>();
    
    void GiftInfo()
    {
        List<string>  giftIds = new List<string>();
        string str = PayControl.Instance.GiftInfo();
        // When PayControl returns null or "NO", a built-in default in the same format is parsed
        // instead; its only value is "0" in the fourth section.
        if (str == null || str == "NO")
        {
            str = "Id:1,GiftId:;Id:2,GiftId:;Id:3,GiftId:;Id:4,GiftId:0;Id:5,GiftId:";
        }


        Debug.LogError("返回来的数据..." + str);

        if (str != null)
        {
            // Expects at least five ';'-separated sections, read in order as main, lack-energy,
            // in-game, Ok_Have and exit. Each part containing "GiftId" has that key and every
            // colon removed, so "Id:1,GiftId:1-2" yields "1-2".
            for (int i = 0; i < 5; i++)
            {
                string section = str.Split(';')[i];
                string[] parts = section.Split(',');
                foreach (string part in parts)
                {
                    if (part.Contains("GiftId"))
                    {
                        string withoutKey = part.Replace("GiftId", string.Empty);
                        string giftId = withoutKey.Replace(":", string.Empty);
                        giftIds.Add(giftId);
                    } 
                }
            }
            // The position in giftIds matches the section only while each section holds exactly
            // one GiftId part. The Length checks matter because splitting "" on '-' yields one
            // empty id. Parsed ids are appended after any list entries set in the Inspector.
            for (int i = 0; i < giftIds.Count; i++)
            {
                string[] nodeIds = giftIds[i].Split('-');
                if (i == 0)
                {
                    if (giftIds[i].Length != 0)
                    {
                        for (int k = 0; k < nodeIds.Length; k++)
                        {
                            mGiftNode_Main.Add(nodeIds[k]);
                        }
                    }                                   
                }
                if (i == 1)
                {
                    if (giftIds[i].Length != 0)
                    {
                        for (int k = 0; k < nodeIds.Length; k++)
                        {
                            mGiftNode_LackEnergy.Add(nodeIds[k]);
                        }
                    }
                    
                }
                if (i == 2)
                {
                    if (giftIds[i].Length != 0)
                    {
                        for (int k = 0; k < nodeIds.Length; k++)
                        {
                            mGiftNode_GameTiLiNo.Add(nodeIds[k]);
                        }
                    }
                    
                }
                if (i == 3)
                {
                    // The fourth section is stored whole, without splitting on '-'.
                    Ok_Have = giftIds[i];
                }
                if (i == 4)
                {
                    if (giftIds[i].Length != 0)
                    {  
                        Debug.LogError(giftIds[i]);
                        for (int k = 0; k < nodeIds.Length; k++)
                        {
                            Debug.LogError(nodeIds[k]);
                            mGiftNode_Exit.Add(nodeIds[k]);
                        }
                    }

                }

            }
        }
    
        
    }
    /// <summary>
    /// Each character of splits becomes its own entry, so "12" adds "1" and "2".
    /// </summary>
    public void AddInfo(List<string> Node, string splits)
    {
        for(int i = 0;i< splits.Length;i++)
        {
            Node.Add(splits[i].ToString());
        }
    }
    /// <summary>
    /// Id "1" is skipped when "Axxlb" is 1 and id "2" when "Bfdlb" is 1; all other ids pass. A Main
    /// list of ["1","2","3"] with only Bfdlb set gives ["1","3"]. An enum value matching none of
    /// the four branches leaves mGiftNode empty.
    /// </summary>
    public void GiftNodeInfo(GiftNode Node)
    {
        NowNode = Node.ToString();
        mGiftNode = new List<string>();
        if (Node == GiftNode.GiftNode_Main)
        {
            for (int i = 0; i < mGiftNode_Main.Count; i++)
            {
                if (mGiftNode_Main[i] == "1")
                {

                    if (GameData.Instance.GetInt("Axxlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_Main[i]);
                    }

                }
                else if (mGiftNode_Main[i] == "2")
                {
                    if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_Main[i]);
                    }
                }
                else
                {
                    mGiftNode.Add(mGiftNode_Main[i]);
                }
            }
        }
        if (Node == GiftNode.GiftNode_LackEnergy)
        {
            for (int i = 0; i < mGiftNode_LackEnergy.Count; i++)
            {
                if (mGiftNode_LackEnergy[i] == "1")
                {

                    if (GameData.Instance.GetInt("Axxlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_LackEnergy[i]);
                    }

                }
                else if (mGiftNode_LackEnergy[i] == "2")
                {
                    if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_LackEnergy[i]);
                    }
                }
                else
                {
                    mGiftNode.Add(mGiftNode_LackEnergy[i]);
                }
            }
        }
        if (Node == GiftNode.mGiftNode_GameTiLiNo)
        {
            for (int i = 0; i < mGiftNode_GameTiLiNo.Count; i++)
            {
                if (mGiftNode_GameTiLiNo[i] == "1")
                {

                    if (GameData.Instance.GetInt("Axxlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_GameTiLiNo[i]);
                    }
                }
                else if (mGiftNode_GameTiLiNo[i] == "2")
                {
                    if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_GameTiLiNo[i]);
                    }
                }
                else
                {
                    mGiftNode.Add(mGiftNode_GameTiLiNo[i]);
                }
            }
        }
        if (Node == GiftNode.mGiftNode_Exit)
        {
            for (int i = 0; i < mGiftNode_Exit.Count; i++)
            {
                if (mGiftNode_Exit[i] == "1")
                {
                    if (GameData.Instance.GetInt("Axxlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_Exit[i]);
                    }

                }
                else if (mGiftNode_Exit[i] == "2")
                {
                    if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
                    {
                        Debug.LogError("已经购买过...");
                    }
                    else
                    {
                        mGiftNode.Add(mGiftNode_Exit[i]);
                    }
                }
                else
                {
                    mGiftNode.Add(mGiftNode_Exit[i]);
                }
            }
        }    
    }


}


public class ModelTest
{
    public string GiftNode_Main;
    public string GiftNode_LackEnergy;
}
