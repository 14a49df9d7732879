using UnityEngine;

public class Road : MonoBehaviour
{
    //过关要收集的道具数
    public int CollectCount;
}
