/*
 * Shows one exterior prefab at a time as a child of this object, picked by index. Start shows the
 * current index, and setting Index to a new value destroys the old instance and creates the new
 * one.
 */
using System;
using UnityEngine;
using DG.Tweening;

public class ExteriorMgr : MonoBehaviour
{
    [SerializeField]
    private GameObject[] exteriors;

    private GameObject curExterior;

    public static ExteriorMgr Instance;

    // Use this for initialization
    void Awake()
    {
        Instance = this;
    }

    void Update()
    {

    }

    void Start()
    {

        ShowExterior(_index);
    }

    private int _index;

    public int Index
    {
        set
        {
            // Assigning the same index again does nothing, so the current instance is kept.
            if(value != _index)
            {
                _index = value;
                ShowExterior(_index);
            }
        }
    }

    void ShowExterior(int index)
    {
        // An index past the array or a null entry leaves the current exterior in place.
        if (exteriors != null && index < exteriors.Length && exteriors[index] != null)
        {
            if (curExterior != null)
                Destroy(curExterior);

            curExterior = Instantiate(exteriors[index]);
            curExterior.transform.SetParent(transform);

            
        }

    }

}
