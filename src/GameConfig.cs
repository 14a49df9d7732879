/*
 * Holds shared movement and reward tuning values reachable through the static Instance. The object
 * survives scene loads, and Instance is cleared when it is destroyed.
 */
using UnityEngine;

public class GameConfig : MonoBehaviour
{
    public static GameConfig Instance = null;

    public float rewardTime;

    public float gravity = 140;
    public float curMoveSpeed = 20;
    public float moveSpeed = 25;
    public float bodySpace = 1;

    //跳跃的高度
    public float jumpHeight = 5;

    public float maxJumpTime = 0.4f;

    /// <summary>
    /// CameraFlowX replaces this with 70 for its opening delay and then restores it.
    /// </summary>
    public float rewardSpeed = 50;
    public float rewardDis = 10;

    void Awake()
    {
        Instance = this;
    }

	// Use this for initialization
	void Start ()
    {
        DontDestroyOnLoad(gameObject);
	}

    void OnDestroy()
    {
        Instance = null;
    }

	// Update is called once per frame
	void Update ()
    {
	
	}
}
