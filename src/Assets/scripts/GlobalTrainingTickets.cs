/*
 * Keeps the TrainingTickets count in ObscuredPrefs and shows it on the Text of this GameObject.
 * Start shows the stored count. CalcTrainingTickets takes a cost off, saves the new count and
 * passes it to ShowTrainingTickets, which builds the dotted label.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class GlobalTrainingTickets: MonoBehaviour
{
    public string TrainingTicketsString;
    public ObscuredInt StringINt;
    public string showTrainingTickets;

    void Start()
    {
        // A count that was never saved reads as 0, so the label shows "0".
        ShowTrainingTickets(ObscuredPrefs.GetInt("TrainingTickets"));
    }

    public void CalcTrainingTickets(int TrainingTickets_Cost)
    {
        int TrainingTickets = ObscuredPrefs.GetInt("TrainingTickets");
        // Nothing keeps the count at or above zero: a cost larger than the count saves a negative
        // value, and a negative cost adds tickets.
        TrainingTickets -= TrainingTickets_Cost;
        ObscuredPrefs.SetInt("TrainingTickets", TrainingTickets);
        ShowTrainingTickets(TrainingTickets);
    }

    // The count with "." thousands marks, as GlobalGoldScript shows the Gold.
    void ShowTrainingTickets(int TrainingTickets)
    {
        TrainingTicketsString = TrainingTickets.ToString();
        // The length includes a leading minus sign, so "-123" (length 4) gets a mark after index 0
        // and shows as "--.123"... rather "-.123".
        StringINt = TrainingTicketsString.Length;
        showTrainingTickets = string.Empty;

        // Only lengths 4 to 8 get marks, and every other length is shown as is. For example, 12345
        // (length 5) gets a dot after index 1, giving "12.345", and 12345678 (length 8) gets dots
        // after indexes 1 and 4, giving "12.345.678".
        for (int i = 0; i < TrainingTicketsString.Length; i++)
        {
            showTrainingTickets += TrainingTicketsString[i];
            if (StringINt == 4 && i == 0)
            {
                showTrainingTickets += (".");
            }
            if (StringINt == 5 && i == 1)
            {
                showTrainingTickets += (".");
            }
            if (StringINt == 6 && i == 2)
            {
                showTrainingTickets += (".");
            }


            if (StringINt == 7)
            {
                if (i == 0)
                {
                    showTrainingTickets += (".");
                }
                if (i == 3)
                {
                    showTrainingTickets += (".");
                }
            }
            if (StringINt == 8)
            {
                if (i == 1)
                {
                    showTrainingTickets += (".");
                }
                if (i == 4)
                {
                    showTrainingTickets += (".");
                }
            }
        }//for

        // Needs a Text component on this same GameObject.
        GetComponent<Text>().text = showTrainingTickets;
    }
}
