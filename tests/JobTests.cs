/*
 * Drives the game one player task at a time through Game.Start, Game.Do and Game.Restart, and
 * checks the screen text those calls return together with saved values read through GameData and
 * PlayerPrefs. Every test except Data_ConfigRowsParse begins with Game.Start, which points saves
 * at a fresh folder, sets the gift text and clears the shared Paid flag, so no test inherits
 * another's saves or payments; tests run one at a time because they share the engine's static
 * state. Commands are strings handed to Program.Do, and screens are matched by substring, with
 * each window tagged in brackets. Tests that need a successful purchase set Paid just before the
 * buy command.
 */
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using Java = com.unity.util.AndroidUtil;

// One test a job, driven as a player drives the start.
public class JobTests
{
    /// <summary>
    /// The level select's Play button; tests send it after opening SelectWindow to enter level one,
    /// which StartLevel shows loads Road1.
    /// </summary>
    const string PlayLevel1 = "PlayBtn BtnHandlerPlay";

    [Fact]
    public void Launch_GivesStartEnergy_OwnsDefaultRole_ShowsMainWindow()
    {
        var screen = Game.Start();
        Assert.StartsWith("[MainWindow]", screen);
        // 20 is the energy on fresh saves, and later tests count from it: 19 after one level
        // start, 22 after a three-star pass.
        Assert.Contains("Energy=20", screen);
        Assert.True(GameData.Instance.GetBoolPlayer(RoleId.Default));
    }

    [Fact]
    public void MainScreen_ShowsRoleAndPack_AndPopsGiftBagForUnboughtGifts()
    {
        var screen = Game.Start();
        Assert.Contains("Buy=购买角色礼包 | Price=29元 | PlayerName=小蓝 | Energy=20", screen);
        Assert.DoesNotContain("[GiftBag]", screen);
        // The gift text is semicolon-separated Id:n,GiftId:list entries; with this text, whose
        // Id:1 entry lists gifts 1 and 2, the gift bag appears, and with no gift text it does not.
        Assert.Contains("[GiftBag]", Game.Start("Id:1,GiftId:1-2;Id:2,GiftId:;Id:3,GiftId:;Id:4,GiftId:1;Id:5,GiftId:"));
    }

    [Fact]
    public void PickRole_ShowsItsNameAndSmoke()
    {
        Game.Start();
        Assert.Contains("PlayerName=小绿", Game.Do("Role1 ShowPlayerOnClick"));
        // Only the smoke object numbered 1 is found, because GameObject.Find skips inactive
        // objects, so the other role's smoke must be inactive.
        Assert.NotNull(GameObject.Find("IdleSmoke1"));
        Assert.Null(GameObject.Find("IdleSmoke2"));
    }

    [Fact]
    public void Play_OpensLevelSelectForOwnedRole_ElseTellsToBuy()
    {
        Game.Start();
        Assert.Contains("[SelectWindow]", Game.Do("MainWindow BtnHanderPlay"));
        // Role0 is not owned on fresh saves, so Play must show the Tishi hint in place of level
        // select.
        var screen = Game.Do("SelectWindow BtnHandlerReturnHome", "Role0 ShowPlayerOnClick", "MainWindow BtnHanderPlay");
        Assert.Contains("[Tishi] Title=提示 | Info=尚未拥有该角色，请购买该角色", screen);
        Assert.DoesNotContain("[SelectWindow]", screen);
    }

    [Fact]
    public void BuyRolePack_FailsUnpaid_OwnsAllRolesWhenPaid()
    {
        Game.Start();
        // With Paid false the purchase fails and grants nothing; the Tishi dialog has to be hidden
        // before the next command.
        Assert.Contains("Info=购买失败!", Game.Do("MainWindow BuyPlayer"));
        Assert.False(GameData.Instance.GetBoolPlayer(1));
        Java.Paid = true;
        Assert.Contains("Owned=已拥有", Game.Do("Tishi OnHide", "MainWindow BuyPlayer"));
        // Restart quits, which saves PlayerPrefs, and reloads from the same folder, so ownership
        // must have been saved.
        Game.Restart();
        Assert.All(Enumerable.Range(1, 5), id => Assert.True(GameData.Instance.GetBoolPlayer(id)));
        // 408 is the starting 20 plus 388, the Number of shop row 5, the role pack, as
        // Data_ConfigRowsParse reads it.
        Assert.Equal(408, Game.Energy);
        // Bfdlb marks the role pack bought; GiftNodes shows that this flag empties the lack-energy
        // gift list.
        Assert.Equal(1, GameData.Instance.GetInt("Bfdlb", 0));
    }

    [Fact]
    public void Shop_ShowsFiveItems_BuysStarterPackWhenPaid()
    {
        Game.Start();
        var screen = Game.Do("MainWindow BtnHandlerShop");
        // The five shop rows in order, names and prices as in the shop configuration.
        Assert.Contains("Name=新手礼包 | Price=0.1元 | Name=60能量 | Price=6元 | Name=140能量 | Price=12元 | Name=260能量 | Price=18元 | Name=角色礼包 | Price=29元", screen);
        Assert.Contains("Info=购买失败!", Game.Do("ShopItem1 Buy"));
        Java.Paid = true;
        screen = Game.Do("Tishi OnHide", "ShopItem1 Buy");
        Assert.Contains("[Tishi] Title=恭喜您获得 | Info=新手礼包", screen);
        Assert.Contains("Owned=已购买", screen);
        // The starter pack adds 10 to the starting 20.
        Assert.Equal(30, Game.Energy);
        // Axxlb marks the starter pack bought; GiftNodes shows that it removes gift 1 from the
        // main list.
        Assert.Equal(1, GameData.Instance.GetInt("Axxlb", 0));
    }

    [Fact]
    public void RankList_ShowsTenRows_AndClearsThemOnClose()
    {
        Game.Start();
        // The wait of 2 seconds lets the list fill to ten rows.
        var screen = Game.Do("MainWindow BtnHandlerRank", "wait 2");
        Assert.Equal(10, Regex.Matches(screen, "Rank=").Count);
        Assert.Contains("Rank=10 | Name=蛇_", screen);
        // Reopening right after closing shows a single row, which shows that closing cleared the
        // old rows.
        Assert.Single(Regex.Matches(Game.Do("RankDlg OnHide", "MainWindow BtnHandlerRank"), "Rank="));
    }

    [Fact]
    public void Settings_MuteMusic_AndLowerQuality()
    {
        Game.Start();
        var screen = Game.Do("MainWindow BtnHandlerSet", "SetDlg BtnHandlerMusic", "SetDlg BtnHandlerQuality");
        Assert.Contains("[SetDlg] Music=静音 | Quality=低画质", screen);
        // An empty name after sound= means no music is playing once muted; pressing again brings
        // back MainMusic.
        Assert.Contains("sound= ", screen);
        Assert.Equal(1, GameData.Instance.GetInt("LowerQuality", 0));
        Assert.Contains("sound=MainMusic ", Game.Do("SetDlg BtnHandlerMusic"));
        // The low quality setting is saved, so after Restart the blur effect starts switched off.
        Assert.Contains("blur=off", Game.Restart());
    }

    [Fact]
    public void Exterior_SwitchesAndComesBack()
    {
        Game.Start();
        // The wait of 1.2 seconds lets the switch finish; a second press goes from exterior 1 back
        // to exterior 0.
        Assert.Contains("exterior=Exterior1(Clone)", Game.Do("MainWindow BtnHandlerExterior", "wait 1.2"));
        Assert.Contains("exterior=Exterior0(Clone)", Game.Do("MainWindow BtnHandlerExterior", "wait 1.2"));
    }

    [Fact]
    public void BackKey_OpensExitDialog_WhoseConfirmQuits()
    {
        Game.Start();
        Assert.Contains("[ExitGame]", Game.Do("key Escape"));
        // Hiding the dialog must not quit.
        Assert.DoesNotContain("[ExitGame]", Game.Do("ExitGame OnHide"));
        Assert.False(Host.Quitting);
        // Confirming through PayControl ends with Host.Quitting set, the flag Application.Quit
        // raises.
        Game.Do("key Escape", "PayControl ExitGame_Unity");
        Assert.True(Host.Quitting);
    }

    [Fact]
    public void LevelSelect_ListsPagesAndLeads_AndOffersRewardWithoutEnergy()
    {
        Game.Start();
        Assert.Contains("[SelectWindow] Play=开始 | LevelName=第一关 | LevelName=第二关 | LevelName=第三关 | Energy=20", Game.Do("MainWindow BtnHanderPlay"));
        // Where Play stands among the level names marks the current page.
        Assert.Contains("[SelectWindow] LevelName=第一关 | Play=开始 | LevelName=第二关 | LevelName=第三关", Game.Do("PageView pageTo 0"));
        // Pages 5 and -5 are out of range and are expected to settle on the third and the first
        // level.
        Assert.Contains("Play=开始 | LevelName=第三关", Game.Do("PageView pageTo 5"));
        Assert.Contains("[SelectWindow] Play=开始 | LevelName=第一关", Game.Do("PageView pageTo -5"));
        Assert.Contains("[ShopDlg]", Game.Do("SelectWindow BtnHandlerShop"));
        Assert.StartsWith("[MainWindow]", Game.Do("ShopDlg OnHide", "SelectWindow BtnHandlerReturnHome"));
        // With energy 0, Play opens the Reward window in place of level select.
        Game.Energy = 0;
        Assert.Contains("[Reward]", Game.Do("MainWindow BtnHanderPlay"));
    }

    [Fact]
    public void StartLevel_SpendsEnergy_LoadsRoad_OrOffersReward()
    {
        Game.Start();
        var screen = Game.Do("MainWindow BtnHanderPlay", PlayLevel1);
        // Starting level one spends one of the 20 energy, clones Road1 and puts the runner in
        // RunState.
        Assert.StartsWith("[GameWindow] Energy=19", screen);
        Assert.Equal("Road1(Clone)", RoadMgr.Instance.curRoad.name);
        Assert.IsType<RunState>(RunnerControl.Instance.SM.CurrentState);
        Game.Energy = 0;
        // With energy 0 the level's Play button must lead to Reward and never into the game.
        screen = Game.Do("GameWindow BtnHandlerPause", "PauseDlg BtnHandlerReturnHome", "MainWindow BtnHanderPlay", "Reward MainWindow", PlayLevel1);
        Assert.Contains("[Reward]", screen);
        Assert.DoesNotContain("[GameWindow]", screen);
    }

    [Fact]
    public void Run_CountsProps_PauseShowsProgressAndTime_ResumeAndHome()
    {
        Game.Start();
        // One second of running gives a time of 01.xx, and two of the three props give
        // Progress=2/3.
        Game.Do("MainWindow BtnHanderPlay", PlayLevel1, "wait 1", "hit Prop1", "hit Prop2");
        var screen = Game.Do("GameWindow BtnHandlerPause");
        var time = Regex.Match(screen, @"Time=01\.\d\d").Value;
        Assert.Contains("[PauseDlg] Progress=2/3 | " + time, screen);
        // The same Time text a second later, followed by the world line, shows that the pause
        // stops the clock.
        Assert.Contains(time + "\nworld", Game.Do("wait 1"));
        screen = Game.Do("PauseDlg BtnHanderResume");
        Assert.DoesNotContain("paused", screen);
        Assert.DoesNotContain("[PauseDlg]", screen);
        Assert.StartsWith("[MainWindow]", Game.Do("GameWindow BtnHandlerPause", "PauseDlg BtnHandlerReturnHome"));
        // Going home puts the runner back at x 0.
        Assert.Equal(0, RunnerControl.Instance.transform.position.x);
    }

    [Fact]
    public void LevelPassed_ShowsResultAndRewardsStars_ThenAgainAndNext()
    {
        Game.Start();
        // Hitting all three props passes level one at once, so the time is 0:00.0 with three
        // stars.
        var screen = Game.Do("MainWindow BtnHanderPlay", PlayLevel1, "hit Prop1", "hit Prop2", "hit Prop3");
        Assert.Contains("[ResultWindow]", screen);
        Assert.Contains("NewRecord=新纪录 | RewardNum=3 | LevelName=第一关", screen);
        Assert.Contains("Star=★ | Star=★ | Star=★ | Time=0:00.0", screen);
        Assert.Contains("Task=3/3 | PassCondition=收集3个能量球 | PassTime=目标时间 0:10.000", screen);
        // Energy goes 20 - 1 for the start + 3 for RewardNum = 22, and AgainGame spends one more,
        // leaving 21.
        Assert.Equal(22, Game.Energy);
        Assert.StartsWith("[GameWindow] Energy=21", Game.Do("ResultWindow AgainGame"));
        // Next on the result window leads back to level select, with Play standing after the first
        // level as after pageTo 0.
        screen = Game.Do("hit Prop1", "hit Prop2", "hit Prop3", "ResultWindow BtnHanderPlay");
        Assert.Contains("[SelectWindow] LevelName=第一关 | Play=开始 | LevelName=第二关", screen);
    }

    [Fact]
    public void TimedReward_CountsDown_KeepsDialOnClose_GrantsEnergy_BuyFailsUnpaid()
    {
        Game.Start();
        Game.Energy = 0;
        // Frames now last 1/30 s; Host.Reset in the next test's Game.Start restores 60.
        Application.targetFrameRate = 30;
        Assert.Contains("[Reward] Energy=0 | Time=30 | Number=1", Game.Do("MainWindow BtnHanderPlay"));
        Game.Do("wait 10", "Reward MainWindow");
        // Ten seconds waited on the 30-second timer are saved as NowSecond when the window is
        // left.
        Assert.Equal(10, PlayerPrefs.GetInt("NowSecond", 0));
        Assert.Contains("dial=239", Game.Do(PlayLevel1));
        // After 20 more seconds, 30 in all, the timer grants its 1 energy and DayTimeNum moves to
        // 2.
        var screen = Game.Do("wait 20");
        Assert.Contains("[Tishi] Title=恭喜您获得 | Info=1能量", screen);
        Assert.Equal(1, Game.Energy);
        Assert.Equal(2, PlayerPrefs.GetInt("DayTimeNum", 0));
        // Buying through the reward window fails while unpaid.
        Assert.Contains("Info=购买失败!", Game.Do("Tishi OnHide", "Reward Buy2"));
        Assert.StartsWith("[GameWindow] Energy=0", Game.Do("Tishi OnHide", "Reward MainWindow"));
    }

    [Fact]
    public void Cameras_FollowTheRunner_ResultModeMovesThenFollows()
    {
        Game.Start();
        var follow = CameraFollow.Instance.transform;
        var flow = GameObject.Find("FlowCamera").transform;
        var runner = RunnerControl.Instance.transform;
        Game.Do("MainWindow BtnHanderPlay", PlayLevel1, "wait 2.5");
        Assert.False(SnakeHead.Instance.isReadying);
        // After 2.5 s the snake has finished readying and the follow camera sits exactly 10 behind
        // the runner on x.
        Assert.Equal(10, runner.position.x - follow.position.x, 0);
        Assert.True(flow.position.x > -20);
        CameraFollow.Instance.ChangeMode(CameraMode.Result);
        Game.Do("wait 1.1");
        // Compared with the stub's Vector3 ==, which allows a squared distance below 1e-10.
        Assert.Equal(new Vector3(10, -2.81f, -2.5f), follow.localEulerAngles);
        // Result mode closes the gap to between 5.6 and 6 and moves the camera to z -16.8.
        Assert.InRange(runner.position.x - follow.position.x, 5.6f, 6f);
        Assert.Equal(-16.8f, follow.position.z, 3);
    }

    [Fact]
    public void GiftNodes_ReadFromTheSdk_LeaveOutBoughtPacks()
    {
        // Each Id fills one gift list: 1 Main, 2 LackEnergy, 3 GameTiLiNo (empty here), 4 Ok_Have
        // as a single string, and 5 Exit.
        Game.Start("Id:1,GiftId:1-2-7;Id:2,GiftId:2;Id:3,GiftId:;Id:4,GiftId:1;Id:5,GiftId:3");
        Assert.Equal(new[] { "1", "2", "7" }, Net.Instance.mGiftNode_Main);
        Assert.Equal(new[] { "2" }, Net.Instance.mGiftNode_LackEnergy);
        Assert.Empty(Net.Instance.mGiftNode_GameTiLiNo);
        Assert.Equal("1", Net.Instance.Ok_Have);
        Assert.Equal(new[] { "3" }, Net.Instance.mGiftNode_Exit);
        GameData.Instance.SetInt("Axxlb", 1);
        Net.Instance.GiftNodeInfo(GiftNode.GiftNode_Main);
        // GiftNodeInfo filters the chosen list into mGiftNode, leaving out bought packs: Axxlb
        // drops gift 1 from Main, and Bfdlb drops gift 2, the only one in LackEnergy.
        Assert.Equal(new[] { "2", "7" }, Net.Instance.mGiftNode);
        GameData.Instance.SetInt("Bfdlb", 1);
        Net.Instance.GiftNodeInfo(GiftNode.GiftNode_LackEnergy);
        Assert.Empty(Net.Instance.mGiftNode);
    }

    [Fact]
    public void BillingBridge_AnswersThroughPayListener_AndPassesCallsOn()
    {
        Game.Start();
        string answer = null;
        PayControl.Instance.Pay("3", (success, ssid, pbid) => answer = success + " " + pbid);
        // The callback receives success and the pay code passed in: False 3 while unpaid, True 4
        // once Paid.
        Assert.Equal("False 3", answer);
        Java.Paid = true;
        PayControl.Instance.Pay("4", (success, ssid, pbid) => answer = success + " " + pbid);
        Assert.Equal("True 4", answer);
        Assert.Equal("0", PayControl.Instance.OnExit());
        Assert.Equal("0", PayControl.Instance.DianXin());
        Assert.Equal("NO", PayControl.Instance.GiftInfo());
        Assert.Equal("NO", AndroidUtil.CallStatic<string>("GiftInfo"));
        PayControl.Instance.MoreGame();
        PayControl.Instance.DianXinExit();
        SDKControl.CallStatic("pay", "1", "");
        // SDKControl.CallStatic gives null for GiftInfo, where AndroidUtil gives NO.
        Assert.Null(SDKControl.CallStatic<string>("GiftInfo"));
    }

    [Fact]
    public void Data_ConfigRowsParse()
    {
        // Reads configuration only, so no game start is needed.
        var shop = ConfigList.Instance.ShopItemConfig.GetInfo(5);
        Assert.Equal((2, "29元", "角色礼包", 388), (shop.PayCode, shop.Price, shop.ItemName, shop.Number));
        Assert.Null(shop.Icon);
        Assert.Equal("ShopIcon1", ConfigList.Instance.ShopItemConfig.GetInfo(1).Icon);
        Assert.Equal("小紫", ConfigList.Instance.RoleConfig.GetInfo(4).Name);
        Assert.Equal(20, ConfigList.Instance.levelConfig.GetInfo(3).PassTime);
        Assert.Equal(2, ConfigList.Instance.TimeRewardConfig.GetInfo(2).Number);
        // There is no level 4, matching the three level names in level select.
        Assert.Null(ConfigList.Instance.levelConfig.GetInfo(4));
    }

    [Fact]
    public void Sound_RunAudioPlaysAndStops_MusicSetMutes()
    {
        // The name after sound= is the music playing: MainMusic on the menu, RunAudio while
        // running, and nothing while paused.
        Assert.Contains("sound=MainMusic ", Game.Start());
        Assert.Contains("sound=RunAudio ", Game.Do("MainWindow BtnHanderPlay", PlayLevel1));
        Assert.Contains("sound= ", Game.Do("GameWindow BtnHandlerPause"));
        Assert.Contains("sound=RunAudio ", Game.Do("PauseDlg BtnHanderResume"));
        PlayerPrefs.SetInt("MusicSet", 1);
        // Setting MusicSet to 1 directly must mute the running audio within 0.1 s.
        Assert.Contains("sound= ", Game.Do("wait 0.1"));
    }
}
