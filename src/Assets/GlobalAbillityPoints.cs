/*
 * Shows the saved "AbillityPoints" value in this object's Text, with dots as thousands separators,
 * and lets callers spend points. Start formats the saved value once. CalcAbillityPoints subtracts
 * a cost, writes the result back and reformats it, so a cost of 0 only refreshes the label. Both
 * methods use the same digit loop, and they share the string fields it builds.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class GlobalAbillityPoints: MonoBehaviour
{
    public string AbillityPointsString;
    public ObscuredInt StringINt;
    public string showAbillityPoints;

    void Start()
    {
        int AbillityPoints_Equip_Refferal = ObscuredPrefs.GetInt("AbillityPoints");
        AbillityPointsString = AbillityPoints_Equip_Refferal.ToString();
        StringINt = AbillityPointsString.Length;

        // Dots follow the digits that leave groups of three on the right: 1234 gives 1.234, 12345
        // gives 12.345, 1234567 gives 1.234.567, and 12345678 gives 12.345.678. Strings shorter
        // than four or longer than eight characters get no dot.
        for (int i = 0; i < AbillityPointsString.Length; i++)
        {
            showAbillityPoints += AbillityPointsString[i];
            if (StringINt == 4 && i == 0)
            {
                showAbillityPoints += (".");
            }
            if (StringINt == 5 && i == 1)
            {
                showAbillityPoints += (".");
            }
            if (StringINt == 6 && i == 2)
            {
                showAbillityPoints += (".");
            }


            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showAbillityPoints += (".");
                }
                if (i == 3)
                {
                    showAbillityPoints += (".");
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showAbillityPoints += (".");
                }
                if (i == 4)
                {
                    showAbillityPoints += (".");
                }
            }
        }//for

        // Start appends to showAbillityPoints without clearing it first, so the label holds
        // whatever the field held before plus the new digits.
        GetComponent<Text>().text = showAbillityPoints;
    }



    public void CalcAbillityPoints(int AbillityPoints_Cost)
    {
        // Both strings are cleared because the loop appends to showAbillityPoints. Without this
        // step, a second call would add its digits after the previous text.
        AbillityPointsString = string.Empty;
        showAbillityPoints = string.Empty;

        int AbillityPoints_Equip_Refferal = ObscuredPrefs.GetInt("AbillityPoints");
        // The subtraction has no lower bound. With 500 stored and a cost of 800, the value -300 is
        // saved and displayed.
        AbillityPoints_Equip_Refferal -= AbillityPoints_Cost;
        ObscuredPrefs.SetInt("AbillityPoints", AbillityPoints_Equip_Refferal);

        AbillityPointsString = AbillityPoints_Equip_Refferal.ToString();
        StringINt = AbillityPointsString.Length;

        for (int i = 0; i < AbillityPointsString.Length; i++)
        {
            showAbillityPoints += AbillityPointsString[i];
            if (StringINt == 4 && i == 0)
            {
                showAbillityPoints += (".");
            }
            if (StringINt == 5 && i == 1)
            {
                showAbillityPoints += (".");
            }
            if (StringINt == 6 && i == 2)
            {
                showAbillityPoints += (".");
            }


            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showAbillityPoints += (".");
                }
                if (i == 3)
                {
                    showAbillityPoints += (".");
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showAbillityPoints += (".");
                }
                if (i == 4)
                {
                    showAbillityPoints += (".");
                }
            }
        }//for

        // The label is rewritten after the save, so it always shows the value just stored.
        GetComponent<Text>().text = showAbillityPoints;
    }
}
