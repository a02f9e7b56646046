/*
 * Component whose empty Start method does nothing at runtime.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;


public class ActivatePixelLightCount : MonoBehaviour {
	
	void Start () {


	}

}
