/*
 * Pause dialog: showing it stops the run music and fills in collect progress and elapsed time from
 * the GameWindow it is given. Hiding clears the game's pause flag. Both buttons end by hiding it:
 * resume restarts the music only while the runner is in its run state, and return-home first
 * mounts the main window.
 */
using DG.Tweening;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PauseDlg : UIDlg {
    [SerializeField]
    private List<Text> advanceRates;   //进度条
    [SerializeField]
    private Text curTime;

    public override void OnShow(object param = null) {
        SoundManager.Instance.StopAudio(AudioId.RunAudio);  //背景音乐暂停
        TaskConfig.TaskInfo[] tempInfo = new TaskConfig.TaskInfo[2] { new TaskConfig.TaskInfo(), new TaskConfig.TaskInfo() };

        // The param must be a GameWindow; any other value leaves gameWindow null and the next line
        // throws.
        GameWindow gameWindow = param as GameWindow;
        InitAdvanceRates(tempInfo, gameWindow.eatPropCount, RoadMgr.Instance.curRoad.GetComponent<Road>().CollectCount);   //初始化进度条显示
        // The "00.00" format renders 5.237 as "05.24".
        InitTime(gameWindow.curTime.ToString("00.00"));     //初始化时间显示
        base.OnShow(null);
    }

    public override void OnHide() {
        base.OnHide();

        GameControl.Instance.Pause = false;   //暂停解除
    }

    public void BtnHanderResume() {
        if (RunnerControl.Instance.SM.CurrentState is RunState) {
            SoundManager.Instance.PlayAudio(AudioId.RunAudio, true);
        }
        OnHide();
    }

    public void BtnHandlerReturnHome() {

        UIMount.Instance.MountWindow(WindowId.MainWindow, null);
        UIMount.Instance.MainSound.SetActive(true);
        if (RunnerControl.Instance != null) {
            RunnerControl.Instance.myMainWindow();
        }
        OnHide();
    }

    private void InitAdvanceRates(TaskConfig.TaskInfo[] infos, int curCollectNum, int targetCollectNum) {
        // The Task0 text receives the eaten-prop count as {0} and the current road's CollectCount
        // as {1}; only the first label is filled.
        advanceRates[0].text = string.Format(LocalizationText.GetText("Task0"), curCollectNum, targetCollectNum);
    }

    private void InitTime(string timeStr) {
        curTime.text = timeStr;
    }

}
