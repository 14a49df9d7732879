/*
 * One shop entry: Info copies a ShopItemConfig row into its fields and labels, and Buy sends its
 * PayCode to PayControl with SDKBuy as the callback. A successful purchase adds Number to the
 * stored energy. Entries 1 and 5 are one-time packs whose flags swap the buy button for an owned
 * marker.
 */
using UnityEngine;
using UnityEngine.UI;

public class ShopItem : MonoBehaviour
{

    public int Index;

    public int PayCode;

    public string Price;

    public string ItemName;

    public int Number;

    public string Icon;


    [SerializeField]
    private Text TextName;

    [SerializeField]
    private Text TextPrice;

    [SerializeField]
    private Image ImageIcon;

    [SerializeField]
    private GameObject BuyBtn_Have;

    [SerializeField]
    private GameObject BuyBtn;




    // Use this for initialization
    void Start()
    {

    }



    public void Info(int i)
    {
        // The slot index is zero-based while config ids start at 1, so slot 0 shows entry 1.
        ShopItemInfo mShopItemInfo= ConfigList.Instance.ShopItemConfig.GetInfo(i + 1);

        Index = mShopItemInfo.Index;
        PayCode = mShopItemInfo.PayCode;
        Price = mShopItemInfo.Price;
        ItemName = mShopItemInfo.ItemName;
        Number = mShopItemInfo.Number;

        // A null config icon keeps whatever Icon already held. The sprite is only replaced when
        // UIMount's icon dictionary has that key.
        if (mShopItemInfo.Icon!=null)
        {
            Icon = mShopItemInfo.Icon;
        }
       

        TextName.text = ItemName;
        TextPrice.text = Price.ToString();


        if (Icon!=null&& UIMount.Instance.D_ShopItemIcom.Count!=0)
        {
            if (Icon != null && UIMount.Instance.D_ShopItemIcom.Count != 0)
            {
                if (UIMount.Instance.D_ShopItemIcom.ContainsKey(Icon))
                {
                    ImageIcon.sprite = UIMount.Instance.D_ShopItemIcom[Icon];
                }
              
            }



        }

        // Entries 1 to 4 use the sprite's own size, and entry 1 is enlarged by half again.
        if (Index == 1 || Index == 2 || Index == 3 || Index == 4)
        {
            ImageIcon.SetNativeSize();
            if (Index==1)
            {
               ImageIcon.gameObject.transform.localScale= new Vector3(1.5f,1.5f,1.5f);
            }
        }
       
        ShowOrHide();



        
    }

    private void ShowOrHide()
    {
        // Entry 5 is tracked by "Bfdlb" and entry 1 by "Axxlb". A stored 1 shows BuyBtn_Have in
        // place of BuyBtn, and other entries leave both buttons untouched.
        if (Index==5)
        {
            int a = GameData.Instance.GetInt("Bfdlb", 0);

            if (a == 1)
            {
                BuyBtn.SetActive(false);
                BuyBtn_Have.SetActive(true);
            }
            else
            {
                BuyBtn.SetActive(true);
                BuyBtn_Have.SetActive(false);
            }

           
        }
        if (Index == 1)
        {
            int a = GameData.Instance.GetInt("Axxlb", 0);
            if (a == 1)
            {
                BuyBtn.SetActive(false);
                BuyBtn_Have.SetActive(true);
            }
            else
            {
                BuyBtn.SetActive(true);
                BuyBtn_Have.SetActive(false);
            }


        }
    }











    public void Buy()
    {
        PayControl.Instance.Pay(PayCode.ToString(), SDKBuy);
    }


    private void SDKBuy(bool success, string ssid, string pbid)
    {
        if (success)
        {

            Debug.LogError("购买成功.....");
			// The notice dialog is mounted before its text is set; the null check below covers a
			// Tishi.Instance that is still unset.
			UIMount.Instance.MountDlg(DlgId.Tishi);
            if(Index >= 1&& Index <=4)
            {
                int tiLi = GameData.Instance.GetInt("TiLi", 0);
                tiLi = tiLi + Number;
                GameData.Instance.SetInt("TiLi", tiLi);
                if (Index == 1)
                {
                    GameData.Instance.SetInt("Axxlb", 1);
                }
                GameData.Instance.Save();

            }
            // Entry 5 also calls SetBoolPlayer for ids 1 through 5 before adding its energy and
            // setting its owned flag.
            if (Index == 5)
            {
                for (int i = 1; i < 6; i++)
                {
                    GameData.Instance.SetBoolPlayer(i);
                }
				int tiLi = GameData.Instance.GetInt("TiLi", 0);
				tiLi = tiLi+Number;
				GameData.Instance.SetInt("TiLi", tiLi);
				GameData.Instance.SetInt("Bfdlb", 1);
				GameData.Instance.Save();
            }
            Debug.LogError("这里...");
            if (Tishi.Instance!=null)
            {
                Tishi.Instance.Title.text = "恭喜您获得";

                Tishi.Instance.info.text = ItemName;
            }
            GameData.Instance.Save();

            // Refreshing the buttons right away hides the buy button of a one-time pack that was
            // just bought.
            ShowOrHide();


        }
        else
        {
            UIMount.Instance.MountDlg(DlgId.Tishi);
			if (Tishi.Instance!=null)
			{
				Tishi.Instance.Title.text="提示";

				Tishi.Instance.info.text = "购买失败!";
			}



            Debug.LogError("购买失败......");

        }
    }





}
