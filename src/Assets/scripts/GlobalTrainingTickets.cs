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
        int TrainingTickets = ObscuredPrefs.GetInt("TrainingTickets");
        TrainingTicketsString = TrainingTickets.ToString();
        StringINt = TrainingTicketsString.Length;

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

        GetComponent<Text>().text = showTrainingTickets;
    }

    public void CalcTrainingTickets(int TrainingTickets_Cost)
    {
        TrainingTicketsString = string.Empty;
        showTrainingTickets = string.Empty;

        int TrainingTickets = ObscuredPrefs.GetInt("TrainingTickets");
        TrainingTickets -= TrainingTickets_Cost;
        ObscuredPrefs.SetInt("TrainingTickets", TrainingTickets);

        TrainingTicketsString = TrainingTickets.ToString();
        StringINt = TrainingTicketsString.Length; 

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

        GetComponent<Text>().text = showTrainingTickets;
    }
}
