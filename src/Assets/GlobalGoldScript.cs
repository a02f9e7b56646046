/*
 * Shows the saved "Gold" value in this object's Text, dotted in groups of three, and deducts costs
 * from it. Start formats the stored amount once. CalcGold subtracts, writes back and reformats.
 * GlobalMultiplayerAttributes subtracts gold itself and then calls CalcGold(0) to refresh this
 * label.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalGoldScript: MonoBehaviour
{
    public string GoldString;
    public ObscuredInt StringINt;
    public string showGold;

    void Start()
    {
        int Gold = ObscuredPrefs.GetInt("Gold");
        GoldString = Gold.ToString();
        StringINt = GoldString.Length;

        // With 1500000 (seven characters), dots go after indexes 0 and 3, giving 1.500.000.
        // Outside four to eight characters no dot is inserted.
        for (int i = 0; i < GoldString.Length; i++)
        {
            showGold += GoldString[i];
            if (StringINt == 4 && i == 0)
            {
                showGold += (".");
            }
            if (StringINt == 5 && i == 1)
            {
                showGold += (".");
            }
            if (StringINt == 6 && i == 2)
            {
                showGold += (".");
            }


            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showGold += (".");
                }
                if (i == 3)
                {
                    showGold += (".");
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showGold += (".");
                }
                if (i == 4)
                {
                    showGold += (".");
                }
            }
        }//for

        GetComponent<Text>().text = showGold;
    }

    public void CalcGold(int Gold_Cost)
    {
        // The strings are cleared because showGold is built by appending. Without this, each call
        // would extend the previous label.
        GoldString = string.Empty;
        showGold = string.Empty;

        int Gold = ObscuredPrefs.GetInt("Gold");
        // There is no check against the balance here; a cost greater than the stored gold saves a
        // negative value.
        Gold -= Gold_Cost;
        ObscuredPrefs.SetInt("Gold", Gold);

        GoldString = Gold.ToString();
        StringINt = GoldString.Length; 

        for (int i = 0; i < GoldString.Length; i++)
        {
            showGold += GoldString[i];
            if (StringINt == 4 && i == 0)
            {
                showGold += (".");
            }
            if (StringINt == 5 && i == 1)
            {
                showGold += (".");
            }
            if (StringINt == 6 && i == 2)
            {
                showGold += (".");
            }


            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showGold += (".");
                }
                if (i == 3)
                {
                    showGold += (".");
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showGold += (".");
                }
                if (i == 4)
                {
                    showGold += (".");
                }
            }
        }//for

        GetComponent<Text>().text = showGold;
    }
}
