/*
 * Drives the main menu screen as a singleton window. On show it puts the shared runner into an
 * idle pose, rebuilds the role buttons, recolors the role models and checks whether a gift bag
 * should pop up. While the window is visible, Update runs every frame: it keeps the camera depths,
 * the "TiLi" counter, the role name and the buy buttons in sync, handles Escape/Back, and clears
 * leftover road pieces. The selected role lives in PlayerId, which PlayerInfo buttons write and
 * which ChangeMaterials, ShowPlayerInfo and BtnHanderPlay read.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;
public class MainWindow : UIWindow
{
    public static MainWindow Instance;
    Camera mainRoleCamera;
    [System.Serializable]
    public class ContentObj
    {
        public GameObject mainUI;
        public GameObject backUI;
    }
    [SerializeField]
    ContentObj[] contents;
    [SerializeField]
    public Animator Logo;//Logo动画
    [SerializeField]
    Camera MainAnimation;//动画相机
    [SerializeField]
    Camera Camer_Player; // 显示玩家相机
    public List<GameObject> ShowPlayerBtn;//不同角色的属性
    public GameObject ShowBtn;
    public List<GameObject> PlayerObj;
    /// <summary>
    /// Index of the selected role, counted from 0. It indexes idleingSmokes, materials and
    /// RoleConfig directly, while ownership checks use PlayerId + 1.
    /// </summary>
    public int PlayerId=2;
    public List<GameObject> materials;
    public Material Material_Bule;//活着的小人
    public Material  CubeMan_01; //在主界面的小人
    public Text PlayerName;
    int curContent;
    [SerializeField]
    Text Price;
    [SerializeField]
    GameObject BuyBtn_Have;//拥有这个角色后显示的
    [SerializeField]
    GameObject BuyBtn;
    [SerializeField]
    Text TiLiNumber;

    public GameObject RoadMgr;
    void Awake()
    {
        Instance = this;
    } 
    public override void OnShow(object param = null)
    {
        curContent = 0;

        RunnerControl.Instance.trail.SetTrail(false);

        // The camera is cached only here, and OnHide uses it, so OnShow must run before OnHide.
        if (mainRoleCamera == null)
        {
            mainRoleCamera = BackCamera.Instance.GetComponent<Camera>();
        }
        mainRoleCamera.gameObject.SetActive(true);


        RunnerControl.Instance.SM.ChangeState<IdleState>(null);
        RunnerControl.Instance.runningSmoke.SetActive(false);
        RunnerControl.Instance.idleingSmoke.SetActive(true);
        // Only the smoke at PlayerId stays on; with PlayerId 2 and four smokes, entries 0, 1 and 3
        // are switched off.
        for(int i = 0;i< RunnerControl.Instance.idleingSmokes.Count;i++)
        {
            if (PlayerId == i)
            {
                RunnerControl.Instance.idleingSmokes[i].SetActive(true);
            }
            else
            {
                RunnerControl.Instance.idleingSmokes[i].SetActive(false);
            }

        }
        base.OnShow(param);
        // mainlogo works as a one-shot flag. Clearing it here stops later shows from replaying the
        // logo animation while the flag stays false.
        if (UIMount.Instance.mainlogo)
        {
            UIMount.Instance.mainlogo = false;
            StartCoroutine(LogoMove());
        }
        // Rebuilt in hierarchy order, so child i receives role config i through PlayerInfo.Info.
        ShowPlayerBtn.Clear();
        for (int i = 0; i < ShowBtn.transform.childCount; i++)
        {
            ShowPlayerBtn.Add(ShowBtn.transform.GetChild(i).gameObject);
        }
        for (int i = 0; i < ShowPlayerBtn.Count; i++)
        {
            ShowPlayerBtn[i].GetComponent<PlayerInfo>().Info(i);
        }
        ChangeMaterials();
        // GiftNodeInfo must run first: it refills Net.mGiftNode with the main-screen ids that
        // survive its purchase filters, and the gift bag opens only if any remain.
        Net.Instance.GiftNodeInfo(GiftNode.GiftNode_Main);
        if (Net.Instance.mGiftNode.Count != 0)
        {
            UIMount.Instance.MountDlg(DlgId.GiftBag);
        }
    }
    public void BtnHanderPlay()
    {
        // Ownership ids are offset by one, so PlayerId 2 asks GetBoolPlayer(3). An unowned role
        // gets the Tishi prompt instead of the select window.
        if (GameData.Instance.GetBoolPlayer(PlayerId + 1))
        {
            UIMount.Instance.MountWindow(WindowId.SelectWindow);
        }
        else
        {
            UIMount.Instance.MountDlg(DlgId.Tishi);
            if (Tishi.Instance != null)
            {
                Tishi.Instance.Title.text = "提示";
                Tishi.Instance.info.text = "尚未拥有该角色，请购买该角色";
            }
            Debug.LogError("没拥有该角色.....");
        }
    }
    public void BtnHandlerSet()
    {
        UIMount.Instance.MountDlg(DlgId.SetDlg); 
    }
    public void BtnHandlerRank()//排行榜
    {
        UIMount.Instance.MountDlg(DlgId.RankDlg);
    }
    public void BtnHandlerShop()//商店
    {
        UIMount.Instance.MountDlg(DlgId.ShopDlg);
    }
    public void BtnHandlerExterior()
    {
        if (curContent == 0)
        {
            mainRoleCamera.transform.DOLocalMove(new Vector3(-52.580f, -5.25f, 2.74f), 0.5f, false);
        }
        // The current panel slides to x=1500. The callback then parks it at x=-1500 so it later
        // enters from the left, advances curContent with wraparound, informs ExteriorMgr and
        // slides the next panel to the origin. With three panels, index 2 wraps to 0, and after
        // that slide-in the role camera moves back to its main spot.
        var sequence = DOTween.Sequence();
        sequence.Append(contents[curContent].mainUI.transform.DOLocalMoveX(1500, 0.5f, true));
        if (contents[curContent].backUI != null)
        {
            contents[curContent].backUI.transform.DOLocalMoveX(1500, 0.45f, true);
        }
        sequence.AppendCallback(() =>
        {
            contents[curContent].mainUI.transform.localPosition = new Vector3(-1500, 0, 0);
            if (contents[curContent].backUI != null)
            {
                contents[curContent].backUI.transform.localPosition = new Vector3(-1500, 0, 0);
            }
            if (curContent == 0)
            {
                mainRoleCamera.transform.localPosition = new Vector3(15.96f, -1.17f, 25.32f);
            }
            curContent++;
            if (curContent >= contents.Length)
            {
                curContent = 0;
            }
            ExteriorMgr.Instance.Index = curContent;
            var sequence1 = DOTween.Sequence();
            sequence1.Append(contents[curContent].mainUI.transform.DOLocalMove(Vector3.zero, 0.5f, true));
            if (contents[curContent].backUI != null)
            {
                contents[curContent].backUI.transform.DOLocalMove(Vector3.zero, 0.5f, true);
            }
            sequence1.AppendCallback(() =>
            {
                if (curContent == 0)
                {
                    mainRoleCamera.transform.DOLocalMove(new Vector3(-1.370f, -2.2f, 19.61f), 0.5f, false);
                }
            });
        });
    }


    void Update()
    {
        // Cameras with higher depth render later. The animation and player cameras are raised to 3
        // only while the first panel sits at the origin, and drop to 0 during slides or while
        // another panel is shown.
        if (contents.Length != 0)
        {
            if (contents[0].mainUI.transform.localPosition != Vector3.zero)
            {
                MainAnimation.depth = 0;
                Camer_Player.depth = 0;
            }
            else
            {
                MainAnimation.depth = 3;
                Camer_Player.depth = 3;
            }
        }
        // Read every frame, so the count reflects changes such as SDKBuy's +388 without an
        // explicit refresh.
        TiLiNumber.text = GameData.Instance.GetInt("TiLi",0).ToString() ;
        ShowPlayerInfo();

        // On Android the Back key arrives as Escape. When PayControl.OnExit returns "1", exit is
        // left to that path and only logged; any other result opens the ExitGame dialog.
        if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Backspace))
        {
            if (PayControl.Instance.OnExit() == "1")
            {
                Debug.LogError("走安卓的退出....");

            }
            else
            {
                UIMount.Instance.MountDlg(DlgId.ExitGame);
            }

        }
        // The runner is held still in the menu every frame: model shown, compensation off,
        // rigidbody velocity zeroed.
        RunnerControl.Instance.runnerModel.SetActive(true);
        RunnerControl.Instance.velocityCompensation = false;
        RunnerControl.Instance.GetComponent<Rigidbody>().velocity = Vector3.zero;

        // Destroy is deferred to the end of the frame, so childCount and the indices stay stable
        // through the loop.
        if (RoadMgr != null)
        {
            if (RoadMgr.transform.childCount != 0)
            {
                for (int i = 0; i < RoadMgr.transform.childCount; i++)
                {
                    Destroy(RoadMgr.transform.GetChild(i).gameObject);
                }
            }
        }

        BackCamera.Instance.gameObject.SetActive(true );

    }
    void UpdateInput()
    {
    }

    public override void OnHide()
    {
        mainRoleCamera.gameObject.SetActive(false);
        base.OnHide();
    }
    IEnumerator LogoMove()
    {
        yield return new WaitForSeconds(3);
        Logo.enabled = true;
        StartCoroutine(LogoHide());
    }
    IEnumerator LogoHide()
    { 
        yield return new WaitForSeconds(0.5f);
        Logo.enabled = false;
    }
    public void ShowPlayerOnClick()
    {

    }
    /// <summary>
    /// Orders ShowPlayerBtn by each child's PlayerInfo.Num from 0 to 4. Children whose Num lies
    /// outside that range are left out, and children sharing a Num keep their hierarchy order.
    /// </summary>
    public void Paixu(List<Vector3> v3)
    {
        ShowPlayerBtn.Clear();
        for (int i = 0; i < 5; i++)
        {
            for (int k = 0; k < ShowBtn.transform.childCount; k++)
            {
                if (i == ShowBtn.transform.GetChild(k).transform.GetComponent<PlayerInfo>().Num)
                {
                    ShowPlayerBtn.Add(ShowBtn.transform.GetChild(k).gameObject);
                }
            }
        }
    }
    //玩家显示UI界面
    public void ShowPlayerInfo()
    {
        RoleInfo info = ConfigList.Instance.RoleConfig.GetInfo(PlayerId);
        PlayerName.text = info.Name;
        if (GameData.Instance.GetInt("Bfdlb", 0) == 1)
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
    //购买角色
    public void BuyPlayer()
    {
         PayControl.Instance.Pay("2", SDKBuy);
    }
    //改变Player材质
    public void ChangeMaterials()
    {
        // The array must be assigned back because Renderer.materials returns a copy. Models 0, 3
        // and 4 are tinted in slot 0 and the others in slot 1. The selected role gets CubeMan_01
        // and every other role gets Material_Bule; with PlayerId 1, model 1 slot 1 becomes
        // CubeMan_01 and model 0 slot 0 becomes Material_Bule.
        for (int i = 0; i < materials.Count; i++)
        {
            if (PlayerId == i)
            {
                if (i == 0 || i == 3 || i == 4)
                {
                    Material[] material1 = materials[i].GetComponent<SkinnedMeshRenderer>().materials;
                    material1[0] = CubeMan_01;
                    materials[i].GetComponent<SkinnedMeshRenderer>().materials = material1;
                }
                else
                {
                    Material[] material1 = materials[i].GetComponent<SkinnedMeshRenderer>().materials;
                    material1[1] = CubeMan_01;
                    materials[i].GetComponent<SkinnedMeshRenderer>().materials = material1;
                }

            }
            else
            {
                if (i == 0 || i == 3 || i == 4)
                {
                    Material[] material1 = materials[i].GetComponent<SkinnedMeshRenderer>().materials;

                    material1[0] = Material_Bule;
                    materials[i].GetComponent<SkinnedMeshRenderer>().materials = material1;
                }
                else
                {
                    Material[] material1 = materials[i].GetComponent<SkinnedMeshRenderer>().materials;
                    material1[1] = Material_Bule;
                    materials[i].GetComponent<SkinnedMeshRenderer>().materials = material1;
                }

            }

        }
    }
    private void SDKBuy(bool success, string ssid, string pbid)
    {
        // On success it unlocks ids 1 to 5, which covers PlayerId 0 to 4 through the +1 offset,
        // and adds 388 to "TiLi" (12 becomes 400). It also sets "Bfdlb", so ShowPlayerInfo swaps
        // the buy buttons and Net stops offering gift "2", and then persists everything with Save.
        if (success == true)
        {
            Debug.LogError("购买成功......");
            for (int i = 1; i < 6; i++)
            {
                GameData.Instance.SetBoolPlayer(i);
            }
            int TiLi = GameData.Instance.GetInt("TiLi", 0);
            Debug.LogError("目前拥有的体力....." + TiLi);
            TiLi += 388;
            GameData.Instance.SetInt("TiLi", TiLi);
            GameData.Instance.SetInt("Bfdlb", 1);
            UIMount.Instance.MountDlg(DlgId.Tishi);
            ShopItemInfo Info = ConfigList.Instance.ShopItemConfig.GetInfo(5);
            if (Tishi.Instance != null)
            {
                 Tishi.Instance.info.text = Info.ItemName;
            }
            GameData.Instance.Save();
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
