using UnityEngine;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class Hints_AbillityShow : MonoBehaviour {

    //Ability Scripts
    public GameObject HintsGO;

    //Career Script..um mit CurrentStageCounter festzustellen , ab wan Hinst gezeigt werden soll
    public CareerStageSwiping careerScript;

    //ShowForFreeGold
    public GameObject Show_Abillity_earned_Border;
    public Text Coins_Text;


    /// <summary>
    /// The flag is cleared after showing, so the earned border appears once each time the flag is
    /// set to 1.
    /// </summary>
    private void Start()
    {
        //Show freeGold Earned
        if (ObscuredPrefs.GetInt("ShowAbillity") == 1)
        {
            //Show
            Show_Abillity_earned_Border.SetActive(true);
            Coins_Text.text = ObscuredPrefs.GetInt("ShowCoins").ToString();

            //reset
            ObscuredPrefs.SetInt("ShowAbillity", 0);           
        }
    }


    IEnumerator StartDelayHints()
    {
        yield return new WaitForSeconds(0.5f);

        //hints zählen
        int GetCounter = ObscuredPrefs.GetInt("Show_HintsCounter");

        //6 mal anzeigen
        if (GetCounter < 6)
        {
            // The count persists in ObscuredPrefs, so hints appear at most 6 times across
            // sessions.
            GetCounter++;
            ObscuredPrefs.SetInt("Show_HintsCounter", GetCounter);

            //bedienung wird angezeigt
            HintsGO.SetActive(true);
            StopCoroutine(StartDelayHints());
        }
    }

    /// <summary>
    /// Hints are checked at stages 10, 20, 30 and so on, and never at stage 0.
    /// </summary>
    public void CheckHints()
    {
        //hints aktiviert?
        if (careerScript.CurrentStageCounter % 10 == 0 && careerScript.CurrentStageCounter != 0)
        {
            StartCoroutine(StartDelayHints());
        }
    }




}//last
