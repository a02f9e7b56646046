/*
 * Shows the saved "Silver" value in this object's Text, with dots grouping the digits in threes,
 * and deducts costs from it. Start formats the stored value once. CalcSilver subtracts, saves and
 * reformats, so CalcSilver(0) only refreshes the label.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;


public class GlobalExpScript: MonoBehaviour
{
    string SilverString;
    int StringINt;
    string showSilver;

    void Start()
    {
        int Silver = ObscuredPrefs.GetInt("Silver");
        SilverString = Silver.ToString();
        StringINt = SilverString.Length;

        // A value of 250000 has six characters, so a dot goes after index 2, giving 250.000.
        // Values with fewer than four or more than eight characters are shown as plain digits.
        for (int i = 0; i < SilverString.Length; i++)
        {
            showSilver += SilverString[i];
            if (StringINt == 4 && i == 0)
            {
                showSilver += (".");
            }
            if (StringINt == 5 && i == 1)
            {
                showSilver += (".");
            }
            if (StringINt == 6 && i == 2)
            {
                showSilver += (".");
            }


            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showSilver += (".");
                }
                if (i == 3)
                {
                    showSilver += (".");
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showSilver += (".");
                }
                if (i == 4)
                {
                    showSilver += (".");
                }
            }
        }//for

        GetComponent<Text>().text = showSilver;
    }

    public void CalcSilver(int Silver_Cost)
    {
        // The strings are reset because the loop builds showSilver by appending. Otherwise a
        // repeat call would chain onto the old text.
        SilverString = string.Empty;
        showSilver = string.Empty;

        int Silver = ObscuredPrefs.GetInt("Silver");
        // No floor is applied, so a cost above the stored amount saves a negative number.
        Silver -= Silver_Cost;
        ObscuredPrefs.SetInt("Silver", Silver);

        SilverString = Silver.ToString();
        StringINt = SilverString.Length;

        for (int i = 0; i < SilverString.Length; i++)
        {
            showSilver += SilverString[i];
            if (StringINt == 4 && i == 0)
            {
                showSilver += (".");
            }
            if (StringINt == 5 && i == 1)
            {
                showSilver += (".");
            }
            if (StringINt == 6 && i == 2)
            {
                showSilver += (".");
            }


            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showSilver += (".");
                }
                if (i == 3)
                {
                    showSilver += (".");
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showSilver += (".");
                }
                if (i == 4)
                {
                    showSilver += (".");
                }
            }
        }//for

        // The Text component must sit on this object, or GetComponent returns null here.
        GetComponent<Text>().text = showSilver;
    }
}
