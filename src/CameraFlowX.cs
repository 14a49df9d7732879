/*
 * Keeps the camera level with its target along x only, after a two-second delay. During the delay
 * GameConfig.rewardSpeed is set to 70; afterwards the earlier value is restored, the offset is
 * recorded, following starts and SnakeHead's isReadying flag is cleared.
 */
using System.Collections;
using UnityEngine;
public class CameraFlowX : MonoBehaviour
{
    [SerializeField]
    private Transform target;

    private Vector3 offset;
    private bool flow;

    [SerializeField]
    private float rewardSpeed = 20;

    void Start()
    {
        // Saves the global value before overriding it, so the coroutine can put it back.
        rewardSpeed = GameConfig.Instance.rewardSpeed;

        GameConfig.Instance.rewardSpeed = 70;

        StartCoroutine(CameraFlowDelay());
    }

    // Update is called once per frame
    void Update()
    {
        if(flow)
        {
            var pos = transform.position;
            pos.x = target.transform.position.x - offset.x;
            transform.position = pos;
        }
    }

    IEnumerator CameraFlowDelay()
    {
        yield return new WaitForSeconds(2f);

        GameConfig.Instance.rewardSpeed = rewardSpeed;

        offset = target.position - transform.position;
        flow = true;

        SnakeHead.Instance.isReadying = false;
    }
}
