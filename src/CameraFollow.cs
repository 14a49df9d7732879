/*
 * Moves the camera after a target in one of three modes chosen through ChangeMode. Normal copies
 * the target position minus a fixed offset each physics step. Pursue lerps toward that point and
 * returns to Normal after one accumulated second. Result tweens to a fixed offset and rotation
 * over one second, then returns to Normal. A callback passed to ChangeMode runs once when Pursue
 * or Result finishes.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
public class CameraFollow : MonoBehaviour
{
    public Transform target;

    public static CameraFollow Instance;

    public List<GameObject> PlayerObj;
    public GameObject Player;
    public GameObject BackCamera;

    private Vector3 offsetPos;
    private Vector3 offsetRot;
    private CameraMode mode;
    

    private System.Action cb;
    private float curTime;

    int Num=2;

    // Use this for initialization
    void Awake () {
        Instance = this;
    }
	
	// Use this for initialization
	void Start () {
       
        
        // Offset is measured at start from the scene layout; Result mode later replaces it for
        // good.
        offsetPos = target.position - transform.position;
	}

    private void FixedUpdate()
    {
        if(mode == CameraMode.Normal)
        {
            var pos = target.position - offsetPos;
            transform.position = pos;
        }
        else if (mode == CameraMode.Pursue)
        {
            curTime += Time.deltaTime;

            // curTime doubles as the lerp factor, so each step covers more of the gap and reaches
            // the target point at 1.
            transform.position = Vector3.Lerp(transform.position, target.position - offsetPos, curTime);

            if (curTime >= 1f)
            {
                curTime = 0;

                if (cb != null)
                {
                    cb();
                    cb = null;
                }

                ChangeMode(CameraMode.Normal);
            }
        }
        else if(mode == CameraMode.Result)
        {
            
        }
    }

    // Update is called once per frame
    void Update ()
    {
        
	}

    public void ChangeMode(CameraMode cameraMode, System.Action _cb = null)
    {
        mode = cameraMode;
        // Any earlier pending callback is dropped here without being run.
        cb = _cb;

        if (cameraMode == CameraMode.Result)
        {
            curTime = 0;
            // These offsets stay after the return to Normal, so normal following then keeps this
            // new framing.
            offsetPos = new Vector3(5.6f, -5f, 16.8f);
            offsetRot = new Vector3(10, -2.81f, -2.5f);
            
            transform.DOMove(target.position - offsetPos, 1f).OnComplete(delegate { 
                if (cb != null)
                {
                    cb();
                    cb = null;
                }

                ChangeMode(CameraMode.Normal);
            });

            transform.DORotate(offsetRot, 1f);
        }
    }

    // LateUpdate is called once per frame
    void LateUpdate ()
    {
        



    }
}
