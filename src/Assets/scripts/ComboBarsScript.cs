/*
 * Shows or hides the combo button bar by setting ComboBarGO active or inactive.
 */
using UnityEngine;

public class ComboBarsScript : MonoBehaviour {
	public GameObject ComboBarGO;
	// Use this for initialization
	void Start () {
	
	}

	public void ShowComboBtns() {
		ComboBarGO.SetActive (true);
	}

	public void HideComboBtns() {
		ComboBarGO.SetActive (false);
	}
}
