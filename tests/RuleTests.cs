/*
 * xUnit facts that drive the game through Game.Start, Game.Do command strings, Game.Restart and
 * PlayerPrefs keys, then search the returned text or check energy and stored counts. The LevelInfo
 * and BMGlyph facts skip the game and build their objects directly.
 */
using UnityEngine;
using Xunit;

// The rules and error paths that the jobs rest on.
public class RuleTests
{
    [Fact]
    public void Launch_GiftOnlyOnce_NewDayResetsDailyCount()
    {
        Game.Start();
        Game.Energy = 5;
        GameData.Instance.Save();
        // Restarting on the same saved day must leave this count at 3.
        PlayerPrefs.SetInt("DayTimeNum", 3);
        Assert.Contains("Energy=5", Game.Restart());
        Assert.Equal(3, PlayerPrefs.GetInt("DayTimeNum", 0));
        // An older saved time makes the next Restart count as a new day, so the count drops back
        // to 1 while energy stays 5.
        GameData.Instance.SaveTime("2000101");
        GameData.Instance.Save();
        Game.Restart();
        Assert.Equal(1, PlayerPrefs.GetInt("DayTimeNum", 0));
        Assert.Equal(5, Game.Energy);
    }

    [Fact]
    public void GiftNodes_DefaultWhenSdkAnswersNo()
    {
        Game.Start();
        Assert.Empty(Net.Instance.mGiftNode_Main);
        Assert.Empty(Net.Instance.mGiftNode_Exit);
        Assert.Equal("0", Net.Instance.Ok_Have);
    }

    [Fact]
    public void PayListener_TurnsTheSdkJsonIntoTheCallback()
    {
        Game.Start();
        string answer = null;
        // An empty answer arrives before any Pay call and must not break the later one.
        PayControl.Instance.PayListener("{}");
        PayControl.Instance.Pay("1", (success, ssid, pbid) => answer = success + " " + ssid + " " + pbid);
        // With Code 0 and Result true, the callback gets True, then SSID s9 and PBID p1.
        PayControl.Instance.PayListener("{\"Code\":0,\"Result\":true,\"SSID\":\"s9\",\"PBID\":\"p1\"}");
        Assert.Equal("True s9 p1", answer);
    }

    [Fact]
    public void MountWindow_SameIdKeepsTheWindow_UnknownIdShowsNone()
    {
        Game.Start();
        Game.Do("MainWindow BtnHanderPlay", "PageView pageTo 0");
        UIMount.Instance.MountWindow(WindowId.SelectWindow);
        Assert.Contains("Play=开始 | LevelName=第二关", Game.Do("wait 0.1"));
        // 99 is not a known WindowId, so no window text is expected.
        UIMount.Instance.MountWindow((WindowId)99);
        Assert.DoesNotContain("Window]", Game.Do("wait 0.1"));
    }

    [Fact]
    public void Stars_FollowThePassTime_RewardOnlyBetterStarsAtMostFourTimes()
    {
        Game.Start();
        string[] pass = { "hit Prop1", "hit Prop2", "hit Prop3" };
        Game.Do("MainWindow BtnHanderPlay", "PlayBtn BtnHandlerPlay");
        Assert.Contains("RewardNum=3", Game.Do(pass));
        Game.Do("ResultWindow AgainGame");
        Assert.DoesNotContain("RewardNum", Game.Do(pass));
        // Waiting 12 seconds earns two stars; waiting 25 earns only one.
        Game.Do("ResultWindow AgainGame", "wait 12");
        Assert.Contains("Star=★ | Star=★ | Star=☆ | Time=0:12.0", Game.Do(pass));
        Game.Do("ResultWindow AgainGame", "wait 25");
        Assert.Contains("Star=★ | Star=☆ | Star=☆ | Time=0:25.0", Game.Do(pass));
        Assert.Equal(19, Game.Energy);
        // Clearing the best stars while the reward count sits at 4 checks the cap: no reward, and
        // energy drops by one.
        PlayerPrefs.SetInt("mLeveName0", 0);
        PlayerPrefs.SetInt("RewardTiLiLeve_0", 4);
        Game.Do("ResultWindow AgainGame");
        Assert.DoesNotContain("RewardNum", Game.Do(pass));
        Assert.Equal(18, Game.Energy);
    }

    [Fact]
    public void LevelInfo_TimeKeepsTheShortestAndTheLast()
    {
        var info = new LevelInfo(1, "a");
        info.Time = 5;
        info.Time = 8;
        // Setting 8 after 5 keeps 5 as both shortest and history time.
        Assert.Equal((8f, 5f, 5f), (info.Time, info.ShortestTime, info.HistoryTime));
    }

    [Fact]
    public void BMGlyph_KerningAndTrim()
    {
        var glyph = new BMGlyph { x = 0, y = 0, width = 10, height = 10 };
        glyph.SetKerning(65, 2);
        // A second value for 65 replaces the first; 67 and 0 were never set, so they read 0.
        glyph.SetKerning(65, 3);
        glyph.SetKerning(66, -1);
        Assert.Equal((3, -1, 0, 0), (glyph.GetKerning(65), glyph.GetKerning(66), glyph.GetKerning(67), glyph.GetKerning(0)));
        // Trimming to (2,3)-(8,9) gives width 8-2=6, height 9-3=6, and offsets 2 and 3.
        glyph.Trim(2, 3, 8, 9);
        Assert.Equal((2, 3, 6, 6, 2, 3), (glyph.x, glyph.y, glyph.width, glyph.height, glyph.offsetX, glyph.offsetY));
    }
}
