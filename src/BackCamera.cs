using UnityEngine;

public class BackCamera : MonoBehaviour
{
    /// <summary>
    /// Set in Awake; the most recently awakened instance overwrites it.
    /// </summary>
    public static BackCamera Instance;

	// Use this for initialization
	void Awake () {
        Instance = this;
	}

    // Use this for initialization
    public void Start ()
    {
       
    }
}
