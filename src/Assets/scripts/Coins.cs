/*
 * Keeps a private coin count, and CalcCoins takes a boost value but has an empty body.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class Coins : MonoBehaviour {

    private int CurrentCoins;

    // Use this for initialization
    void Start () {
    }
	
	public void CalcCoins (int addBoost) {

    }


}
