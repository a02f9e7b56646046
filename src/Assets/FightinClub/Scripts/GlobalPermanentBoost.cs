/*
 * Keeps the PermanentBoosts count in ObscuredPrefs and shows it on the Text of this GameObject.
 * Start draws the stored value. CalcPermanentBoosts subtracts a cost, saves the result and redraws
 * it through ShowPermanentBoosts, which adds the dot marks.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalPermanentBoost: MonoBehaviour
{
    public string PermanentBoostsString;
    public ObscuredInt StringINt;
    public string showPermanentBoosts;

    void Start()
    {
        // A count that was never saved reads as 0, so the label shows "0".
        ShowPermanentBoosts(ObscuredPrefs.GetInt("PermanentBoosts"));
    }

    public void CalcPermanentBoosts(int PermanentBoosts_Cost)
    {
        int PermanentBoosts = ObscuredPrefs.GetInt("PermanentBoosts");
        // The cost is subtracted as given, so the saved value can go below zero, and a negative
        // cost raises it.
        PermanentBoosts -= PermanentBoosts_Cost;
        ObscuredPrefs.SetInt("PermanentBoosts", PermanentBoosts);
        ShowPermanentBoosts(PermanentBoosts);
    }

    // The count with "." thousands marks, as GlobalGoldScript shows the Gold.
    void ShowPermanentBoosts(int PermanentBoosts)
    {
        PermanentBoostsString = PermanentBoosts.ToString();
        // The length counts every character, a minus sign included: "-1234" has length 5, so the
        // mark goes after index 1 and gives "-1.234".
        StringINt = PermanentBoostsString.Length;
        showPermanentBoosts = string.Empty;

        // Marks are added only for lengths 4 to 8, and other lengths are shown unchanged. For
        // example, 1234567 has length 7, so it gets dots after indexes 0 and 3 and shows as
        // "1.234.567".
        for (int i = 0; i < PermanentBoostsString.Length; i++)
        {
            showPermanentBoosts += PermanentBoostsString[i];
            if (StringINt == 4 && i == 0)
            {
                showPermanentBoosts += (".");
            }
            if (StringINt == 5 && i == 1)
            {
                showPermanentBoosts += (".");
            }
            if (StringINt == 6 && i == 2)
            {
                showPermanentBoosts += (".");
            }


            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showPermanentBoosts += (".");
                }
                if (i == 3)
                {
                    showPermanentBoosts += (".");
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showPermanentBoosts += (".");
                }
                if (i == 4)
                {
                    showPermanentBoosts += (".");
                }
            }
        }//for

        // Needs a Text component on this same GameObject.
        GetComponent<Text>().text = showPermanentBoosts;
    }
}
