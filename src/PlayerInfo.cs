/*
 * Backs one role button on the main menu. Info copies a role's config into the button, and a click
 * selects that role on MainWindow, rescales the five role models, recolors them and switches the
 * idle smoke to match.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class PlayerInfo : MonoBehaviour {

    public int Index;
    public string Name;
    public string Prefabname;
    public int Num;

    List<Vector3> v3 =  new List<Vector3>();
    void Start()
    {
    }
    public void Info(int i)
    {
        RoleInfo info = ConfigList.Instance.RoleConfig.GetInfo(i);
        Index = info.Index;
        Name = info.Name;
        Prefabname = info.Prefabname;
    }


    /// <summary>
    /// PlayerObj needs at least five entries; the clicked model is scaled to 100 and the rest to
    /// 60.
    /// </summary>
    public void ShowPlayerOnClick()
    {
        for (int i = 0; i < 5; i++)
        {
            if (i == Index)
            {
                MainWindow.Instance.PlayerObj[Index].transform.localScale = new Vector3(100, 100, 100);
                MainWindow.Instance.PlayerId = Index;
            }
            else
            {
                MainWindow.Instance.PlayerObj[i].transform.localScale = new Vector3(60, 60, 60);
            }
        }
         
        MainWindow.Instance.ChangeMaterials();
        for (int i = 0; i < RunnerControl.Instance.idleingSmokes.Count; i++)
        {
            if (MainWindow.Instance.PlayerId == i)
            {
                RunnerControl.Instance.idleingSmokes[i].SetActive(true);
            }
            else
            {
                RunnerControl.Instance.idleingSmokes[i].SetActive(false);
            }

        }
    }
    /// <summary>
    /// After 0.8s, MainWindow's button list is reordered by Num.
    /// </summary>
    IEnumerator SortAfterDelay()
    {
        yield return new WaitForSeconds(0.8f);
        MainWindow.Instance.Paixu(v3);
    }
}
