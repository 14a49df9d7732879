using System.Collections.Generic;
using UnityEngine;

public class RoadMgr : MonoBehaviour
{
    public static RoadMgr Instance;

    [SerializeField]
    private List<GameObject> roads;   //每关一条路

    public int curLevel;   //从0开始

    public GameObject curRoad;

    public int RoadCount
    {
        get { return roads.Count; }
    }

    void Awake()
    {
        Instance = this;
    }

    /// <summary>
    /// 加载当前关卡的路
    /// </summary>
    public void LoadRoad()
    {
        if (curRoad != null)
        {
            Destroy(curRoad);
        }
        curRoad = Instantiate(roads[curLevel]);
        curRoad.transform.SetParent(transform);
    }
}
