using System.Collections.Generic;
using UnityEngine;

public class RunnerControl : MonoBehaviour
{
    public static RunnerControl Instance;

    public RunnerTrail trail;
    public StateMachine SM = new StateMachine();

    public GameObject runningSmoke;
    public GameObject idleingSmoke;
    public List<GameObject> idleingSmokes;   //每个角色一个
    public GameObject runnerModel;
    public bool velocityCompensation;

    private Vector3 startPos;

    void Awake()
    {
        Instance = this;
        startPos = transform.position;
    }

    void Update()
    {
        //跑动状态下向前跑
        if (SM.CurrentState is RunState)
        {
            transform.position = transform.position + new Vector3(GameConfig.Instance.curMoveSpeed * Time.deltaTime, 0, 0);
        }
    }

    /// <summary>
    /// 回到起点待机
    /// </summary>
    public void myMainWindow()
    {
        transform.position = startPos;
        SM.ChangeState<IdleState>(null);
    }

    public void ReStart()
    {
        myMainWindow();
        GameControl.Instance.PlayGame();
    }

    void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("Prop"))
        {
            GameWindow.Instance.eatPropCount++;
            Destroy(other.gameObject);
            //收集够了就过关
            if (GameWindow.Instance.eatPropCount == RoadMgr.Instance.curRoad.GetComponent<Road>().CollectCount)
            {
                GameControl.Instance.LevelPassed();
            }
        }
    }
}
