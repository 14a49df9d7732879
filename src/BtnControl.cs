/*
 * Component whose Start and Update are empty, so it adds no behaviour.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class BtnControl : MonoBehaviour {
	
	void Start () {
		
	}
	
	void Update () {
		
	}
}
