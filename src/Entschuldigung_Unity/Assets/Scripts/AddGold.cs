/*
 * Grants currency. Start and AddGoldFunc each add 500 to the stored Silver and Gold values, but
 * they set AbillityPoints outright, to 500 in Start and 50 in AddGoldFunc, replacing any earlier
 * amount.
 */
using UnityEngine;

using CodeStage.AntiCheat.ObscuredTypes;


public class AddGold : MonoBehaviour {

	// Use this for initialization
	void Start () {
        int coinValue = ObscuredPrefs.GetInt("Silver");
        coinValue += 500;
        ObscuredPrefs.SetInt("Silver", coinValue);

        int GoldValue = ObscuredPrefs.GetInt("Gold");
        GoldValue += 500;
        ObscuredPrefs.SetInt("Gold", GoldValue);

        ObscuredPrefs.SetInt("AbillityPoints", 500);
    }
	
    public void AddGoldFunc()
    {
        int coinValue = ObscuredPrefs.GetInt("Silver");
        coinValue += 500;
        ObscuredPrefs.SetInt("Silver", coinValue);

        int GoldValue = ObscuredPrefs.GetInt("Gold");
        GoldValue += 500;
        ObscuredPrefs.SetInt("Gold", GoldValue);

        ObscuredPrefs.SetInt("AbillityPoints", 50);
    }
	
}
