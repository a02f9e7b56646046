/*
 * On scene start, shows one-time career popups based on saved PlayerPrefs flags. The welcome
 * border appears only on the first career visit. The rating banner appears at most once at each
 * milestone stage (5, 15, 25, 40, 50, 101, 125). The champion popups at stages 100 and 130 also
 * grant royal or king shorts and gloves once per fighter. Each flag is set to 1 when its popup is
 * shown, so later visits skip it.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Assertions;

public class FirstTimeCareer : MonoBehaviour {
    public GameObject WelcomeBorderGO;
    public GameObject FirstTimeChampion_100_GO;
    public GameObject FirstTImeChampion_130_GO;
    public GameObject RateBannerGO;
    int RateItInt;
    // Use this for initialization
    void Start () {
        // A missing key reads as 0, so a fresh install shows the welcome border and then stores 1.
        int FirstTimeCareerInt = PlayerPrefs.GetInt("FirstTime_Career");
        if(FirstTimeCareerInt == 0)
        {
            WelcomeBorderGO.SetActive(true);
            PlayerPrefs.SetInt("FirstTime_Career", 1);
        }

        // The stage is read from CareerStageSwiping on the same object at Start time. Each
        // milestone uses its own key, so stage 5 checks FirstTime_RateIt, stage 15 checks
        // FirstTime_RateIt1, and so on.
        if (GetComponent<CareerStageSwiping>().CurrentStageCounter == 5)
        {
            RateItInt = PlayerPrefs.GetInt("FirstTime_RateIt");
            if(RateItInt == 0)
            {
                RateBannerGO.SetActive(true);
                // Raising 0 to 1 and saving it means the next visit to stage 5 reads 1 and skips
                // the banner.
                RateItInt+=1;
                PlayerPrefs.SetInt("FirstTime_RateIt", RateItInt);
            }
        }

        if (GetComponent<CareerStageSwiping>().CurrentStageCounter == 15)
        {
            RateItInt = PlayerPrefs.GetInt("FirstTime_RateIt1");
            if (RateItInt == 0)
            {
                RateBannerGO.SetActive(true);
                RateItInt += 1;
                PlayerPrefs.SetInt("FirstTime_RateIt1", RateItInt);
            }
        }

        if (GetComponent<CareerStageSwiping>().CurrentStageCounter == 25)
        {
            RateItInt = PlayerPrefs.GetInt("FirstTime_RateIt2");
            if (RateItInt == 0)
            {
                RateBannerGO.SetActive(true);
                RateItInt += 1;
                PlayerPrefs.SetInt("FirstTime_RateIt2", RateItInt);
            }
        }

        if (GetComponent<CareerStageSwiping>().CurrentStageCounter == 40)
        {
            RateItInt = PlayerPrefs.GetInt("FirstTime_RateIt3");
            if (RateItInt == 0)
            {
                RateBannerGO.SetActive(true);
                RateItInt += 1;
                PlayerPrefs.SetInt("FirstTime_RateIt3", RateItInt);
            }
        }

        if (GetComponent<CareerStageSwiping>().CurrentStageCounter == 50)
        {
            RateItInt = PlayerPrefs.GetInt("FirstTime_RateIt4");
            if (RateItInt == 0)
            {
                RateBannerGO.SetActive(true);
                RateItInt += 1;
                PlayerPrefs.SetInt("FirstTime_RateIt4", RateItInt);
            }
        }

        if (GetComponent<CareerStageSwiping>().CurrentStageCounter == 101)
        {
            RateItInt = PlayerPrefs.GetInt("FirstTime_RateIt5");
            if (RateItInt == 0)
            {
                RateBannerGO.SetActive(true);
                RateItInt += 1;
                PlayerPrefs.SetInt("FirstTime_RateIt5", RateItInt);
            }
        }

        if (GetComponent<CareerStageSwiping>().CurrentStageCounter == 125)
        {
            RateItInt = PlayerPrefs.GetInt("FirstTime_RateIt6");
            if (RateItInt == 0)
            {
                RateBannerGO.SetActive(true);
                RateItInt += 1;
                PlayerPrefs.SetInt("FirstTime_RateIt6", RateItInt);
            }
        }


        if (GetComponent<CareerStageSwiping>().CurrentStageCounter == 100)
        {
            string NameChampion = ObscuredPrefs.GetString("Current_Career_Fighter");
            GameObject Reference = Resources.Load("Fighters/" + NameChampion) as GameObject;
            // The reward flag is keyed by the fighter's FighterStats.Name, not by the saved
            // string, so each fighter earns the stage-100 reward once. This needs a prefab with
            // FighterStats at Resources/Fighters/ under the saved name.
            string CheckReward = Reference.GetComponent<FighterStats>().Name;

            if (PlayerPrefs.GetInt("FirstTime_Career_100" + CheckReward) == 0)
            {
                PlayerPrefs.SetInt("FirstTime_Career_100" + CheckReward, 1);
                FirstTimeChampion_100_GO.SetActive(true);
                // Stores each item name in the shorts and gloves save files through ES2, under a
                // tag of the same name.
                ES2.Save("Shorts Royal", "ALL_MY_SHORTS.txt?tag=Shorts Royal");
                ES2.Save("Gloves Royal", "ALL_MY_GLOVES.txt?tag=Gloves Royal");
            }
        }


        if (GetComponent<CareerStageSwiping>().CurrentStageCounter == 130)
        {
            string NameChampion = ObscuredPrefs.GetString("Current_Career_Fighter");
            GameObject Reference = Resources.Load("Fighters/" + NameChampion) as GameObject;
            string CheckReward = Reference.GetComponent<FighterStats>().Name;

            if (PlayerPrefs.GetInt("FirstTime_Career_130" + CheckReward) == 0)
            {
                PlayerPrefs.SetInt("FirstTime_Career_130" + CheckReward, 1);
                FirstTImeChampion_130_GO.SetActive(true);
                // Same per-fighter pattern as stage 100, with its own key prefix and the king
                // items.
                ES2.Save("Shorts KING", "ALL_MY_SHORTS.txt?tag=Shorts KING");
                ES2.Save("Gloves KING", "ALL_MY_GLOVES.txt?tag=Gloves KING");
            }
        }
    }
}
