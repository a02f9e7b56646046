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
        int PermanentBoosts = ObscuredPrefs.GetInt("PermanentBoosts");
        PermanentBoostsString = PermanentBoosts.ToString();
        StringINt = PermanentBoostsString.Length;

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

        GetComponent<Text>().text = showPermanentBoosts;
    }

    public void CalcPermanentBoosts(int PermanentBoosts_Cost)
    {
        PermanentBoostsString = string.Empty;
        showPermanentBoosts = string.Empty;

        int PermanentBoosts = ObscuredPrefs.GetInt("PermanentBoosts");
        PermanentBoosts -= PermanentBoosts_Cost;
        ObscuredPrefs.SetInt("PermanentBoosts", PermanentBoosts);

        PermanentBoostsString = PermanentBoosts.ToString();
        StringINt = PermanentBoostsString.Length; 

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

        GetComponent<Text>().text = showPermanentBoosts;
    }
}
