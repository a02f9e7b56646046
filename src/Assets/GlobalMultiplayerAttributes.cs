/*
 * Buys "MultiplayerAbillityPoints" with gold and shows the point total in this object's Text,
 * using the same dotted format as the gold label. Fake_Buy_Points charges a fixed 2000 gold,
 * credits the points, and refreshes this label, the optional FakeGO copy and the gold label on
 * GoldGO. Start formats the stored total once. CalcAbillityPoints subtracts a cost, saves it and
 * reformats.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalMultiplayerAttributes: MonoBehaviour
{
    public string AbillityPointsString;
    public ObscuredInt StringINt;
    public string showAbillityPoints;
    /// <summary>
    /// GoldGO must carry a GlobalGoldScript. FakeGO may be left empty, but if set it must carry
    /// this same component.
    /// </summary>
    public GameObject GoldGO, FakeGO;

    /// <summary>
    /// The price is 2000 gold whatever Amount_That_You_Buy is. Buying 5 or 50 points costs the
    /// same.
    /// </summary>
    public void Fake_Buy_Points(int Amount_That_You_Buy)
    {
        if (ObscuredPrefs.GetInt("Gold") >= 2000)
        {
            int Amount = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
            Amount += Amount_That_You_Buy;
            ObscuredPrefs.SetInt("MultiplayerAbillityPoints", Amount);
            // A cost of 0 leaves the saved total unchanged and only reformats this label with the
            // new amount.
            CalcAbillityPoints(0);

            // FakeGO is optional. A second label showing the same key is refreshed only when it is
            // assigned.
            if (FakeGO != null)
            {
                FakeGO.GetComponent<GlobalMultiplayerAttributes>().CalcAbillityPoints(0);
            }

            // Gold is deducted after the points are credited, and GoldGO has no null check, so it
            // must be assigned.
            int Gold = ObscuredPrefs.GetInt("Gold");
            Gold -= 2000;
            ObscuredPrefs.SetInt("Gold", Gold);
            GoldGO.GetComponent<GlobalGoldScript>().CalcGold(0);
        }
        else
        {
            // With less than 2000 gold, nothing is bought and only a sound is played through the
            // PlaySingleAudio component on this object.
            GetComponent<PlaySingleAudio>().SucessSound();
        }
    }

    // Use this for initialization
    void Start()
    {
        int AbillityPoints_Equip_Refferal = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
        AbillityPointsString = AbillityPoints_Equip_Refferal.ToString();
        StringINt = AbillityPointsString.Length;

        // Same grouping as the other labels: 12345 shows as 12.345, and values outside four to
        // eight characters get no dot.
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

        GetComponent<Text>().text = showAbillityPoints;
    }

    public void CalcAbillityPoints(int AbillityPoints_Cost)
    {
        AbillityPointsString = string.Empty;
        // Cleared first because showAbillityPoints is built by appending.
        showAbillityPoints = string.Empty;

        int AbillityPoints_Equip_Refferal = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
        AbillityPoints_Equip_Refferal -= AbillityPoints_Cost;
        // Unchecked subtraction: a cost above the stored total saves a negative value.
        ObscuredPrefs.SetInt("MultiplayerAbillityPoints", AbillityPoints_Equip_Refferal);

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

        GetComponent<Text>().text = showAbillityPoints;
    }
}
