/*
 * Hides its own GameObject at start when the persisted NoCommercial value is exactly 1.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class CheckIfCommercialsOff : MonoBehaviour {
	// Use this for initialization
	void Start () {

        int getNoCommercial = ObscuredPrefs.GetInt("NoCommercial");
        if (getNoCommercial == 1)
        {
            this.gameObject.SetActive(false);
        }

    }

}
