/*
 * Turns off the blur image effect at start when the saved LowerQuality setting equals 1.
 */
using UnityEngine;
using UnityStandardAssets.ImageEffects;
using DG.Tweening;

public class EnvironmentCamera : MonoBehaviour
{
    [SerializeField]
    private Blur blur;

    private bool lowerQuality;

    private double lastInterval;

    private int frames;

    private float fps;
    private float updateInterval = 0.5f;

    private float averageFps = 60;

    private float durTime;

    // Use this for initialization
    void Start()
    {
        // A missing setting reads as 0, which keeps blur on.
        lowerQuality = GameData.Instance.GetInt("LowerQuality", 0) == 1;
        if (lowerQuality)
            blur.enabled = false;

        durTime = 0;
    }

    // Update is called once per frame
    void Update()
    {
        
    }
}
