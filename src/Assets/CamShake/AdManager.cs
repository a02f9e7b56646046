/*
 * Plays rewarded video ads through Unity Ads and grants a game reward when a video is watched to
 * the end. Each public entry point initializes the ad service and starts a coroutine that waits
 * until an ad is ready. That coroutine then calls a method that shows the "rewardedVideoZone"
 * placement. The reward is applied only in the show callback's ShowResult.Finished case: five
 * boost points, a repeated training, one training ticket, or 20 gold. Boost, training and ticket
 * rewards run through a 0.15 s coroutine delay. The end-of-game video grants nothing and is
 * skipped while the "NoCommercial" pref is nonzero.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using System.Collections;
using CodeStage.AntiCheat.ObscuredTypes;

public class AdManager : MonoBehaviour
{
    public GameObject Boosts;
    public GameObject Boost_Sequence;
    public GameObject Boost_Sequence_Panel;

    public GameObject ASK_Boost_Border_GO;

    public TrainingPoints Training_P_Script;
    public GlobalTrainingTickets globalticketsScript;
    public TrainingPoints trainingScript;
    public GameObject GoldText;

    void Awake()
    {

        if (Advertisement.isSupported)
        {

            Advertisement.Initialize("UNITY_ADS_GAME_ID");


        }

        else
        {

        }

    }


    /// <summary>
    /// Passing false starts the boost ad. Passing true shows no ad: it only reads the stored
    /// "Boosts" count and opens the ASK border when that count is 0.
    /// </summary>
    public void ShowUnityVideo(bool Not_Instant_Boost_Bool)
    {
        if (Not_Instant_Boost_Bool == false)
        {
            Advertisement.Initialize("UNITY_ADS_GAME_ID");
            StartCoroutine(ShowRewardVideoADSWhenRdy());

        }

        else
        {
            int Getboost = ObscuredPrefs.GetInt("Boosts");

            if (Getboost == 0)
            {
                ASK_Boost_Border_GO.SetActive(true);
            }
        }
    }



    /// <summary>
    /// Polls once per frame with yield return null and has no timeout, so it keeps waiting as long
    /// as this object stays active and no ad becomes ready.
    /// </summary>
    IEnumerator ShowRewardVideoADSWhenRdy()
    {
        while (!Advertisement.isReady())
        {
            yield return null;
        }
        InGameVideoAds();

    }



    /// <summary>
    /// The ad is skipped entirely when "NoCommercial" holds any value other than 0, for example 1.
    /// </summary>
    public void ShowVideoOnTheEnd()
    {
        var NoVideoValue = ObscuredPrefs.GetInt("NoCommercial");
        if (NoVideoValue == 0)
        {
            Advertisement.Initialize("UNITY_ADS_GAME_ID");
            StartCoroutine(ShowVideoOnTheEnd_whenRdy());
        }
    }


	IEnumerator ShowVideoOnTheEnd_whenRdy()
	{
		while (!Advertisement.isReady())
		{
			yield return null;
		}
		End_Video();
		
	}



    /// <summary>
    /// If the "rewardedVideoZone" placement is not ready it returns false without showing anything.
    /// Its callback only records the outcome and grants no reward.
    /// </summary>
    bool End_Video()
    {
        Advertisement.Initialize("UNITY_ADS_GAME_ID");

        if (Advertisement.isReady("rewardedVideoZone"))
        {
            bool resultBool = true;
            // pause = true asks Unity Ads to pause the game while the video plays.
            Advertisement.Show("rewardedVideoZone", new ShowOptions
            {
                pause = true,
                resultCallback = result => {

                    switch (result)
                    {

                        case ShowResult.Finished:
                            resultBool = true;
                            break;
                        case ShowResult.Skipped:
                            resultBool = false;
                            break;
                        case ShowResult.Failed:
                            resultBool = false;

                            break;


                    }
                }
            });

            return resultBool;
        }

        return false;

    }





    /// <summary>
    /// Shows the boost ad. Only Finished schedules GetRewardDelay; Failed and Skipped only log.
    /// </summary>
    bool InGameVideoAds()
    {
        Advertisement.Initialize("UNITY_ADS_GAME_ID");

        if (Advertisement.isReady("rewardedVideoZone"))
        {
            bool resultBool = true;
            Advertisement.Show("rewardedVideoZone", new ShowOptions
            {
                pause = true,
                resultCallback = result => {

                    switch (result)
                    {

                        case ShowResult.Finished:
                            resultBool = true;

                            Debug.Log("GET REWARD!");
                            StartCoroutine(GetRewardDelay());
                            break;
                        case ShowResult.Failed:
                            resultBool = false;

                            Debug.Log("FAILED");
                            break;
                        case ShowResult.Skipped:
                            resultBool =false;
                            Debug.Log("SKIPPED");
                            break;


                    }
                }
            });

            return resultBool;
        }

        return false;


    }

    /// <summary>
    /// Runs 0.15 s after a finished boost ad. The five boosts are added whether or not the sequence
    /// panel exists.
    /// </summary>
    IEnumerator GetRewardDelay()
    {
		yield return new WaitForSeconds(0.15f);

  	    // The Unity null check skips the panel and the Blizzard effect when Boost_Sequence_Panel
  	    // is unassigned or destroyed.
  	    if (Boost_Sequence_Panel)
        {
  		  Boost_Sequence_Panel.SetActive(true);
          Boost_Sequence.GetComponent<UI_Sequence>().BlizzardFunc();
        }



		// CalcBoost reloads the stored pool and adds to it, so a stored 2 becomes 7.
		Boosts.GetComponent<Boosts>().CalcBoost(5);
 
 
    }

	public void Show_Training_Video()
	{

		Advertisement.Initialize("UNITY_ADS_GAME_ID");
		StartCoroutine(Show_Training_Video_When_Ready());

	}

	IEnumerator Show_Training_Video_When_Ready()
	{

		while (!Advertisement.isReady())
		{
			yield return null;

		}

		TrainingReward();


	}


	/// <summary>
	/// Shows the same placement as the boost ad. A finished ad leads, after 0.15 s, to
	/// Training_P_Script.RepeatTraining.
	/// </summary>
	bool TrainingReward()
	{
		Advertisement.Initialize("UNITY_ADS_GAME_ID");

		if (Advertisement.isReady("rewardedVideoZone"))
		{
			bool resultBool = true;
			Advertisement.Show("rewardedVideoZone", new ShowOptions
				{
					pause = true,
					resultCallback = result =>
					{

						switch (result)
						{

							case ShowResult.Finished:
								resultBool = true;

								Debug.Log("GET REWARD!");
								StartCoroutine(GetRewardDelay_TrainingRetry());

								break;
							case ShowResult.Failed:
								resultBool = false;

								Debug.Log("FAILED");
								break;
							case ShowResult.Skipped:
								resultBool = false;
								Debug.Log("SKIPPED");
								break;


						}
					}
				});

			return resultBool;
		}

		return false;



	}





	IEnumerator GetRewardDelay_TrainingRetry()
	{
		yield return new WaitForSeconds(0.15f);
		Training_P_Script.RepeatTraining();


	}

    public void Show_Tickets_Training()
    {
        Advertisement.Initialize("UNITY_ADS_GAME_ID");
        StartCoroutine(ShowTicketsCommercial_WhenRdy());

    }

    IEnumerator ShowTicketsCommercial_WhenRdy()
    {

        while (!Advertisement.isReady())
        {
            yield return null;

        }

        Tickets_Training();

    }

    /// <summary>
    /// Shows the ticket ad. Only Finished grants the ticket, through Get_Ticket_Delay.
    /// </summary>
    bool Tickets_Training()
    {
        Advertisement.Initialize("UNITY_ADS_GAME_ID");

        if (Advertisement.isReady("rewardedVideoZone"))
        {
            bool resultBool = true;
            Advertisement.Show("rewardedVideoZone", new ShowOptions
            {
                pause = true,
                resultCallback = result =>
                {

                    switch (result)
                    {

                        case ShowResult.Finished:
                            resultBool = true;

                            Debug.Log("GET REWARD!");
                            StartCoroutine(Get_Ticket_Delay());

                            break;
                        case ShowResult.Failed:
                            resultBool = false;

                            Debug.Log("FAILED");
                            break;
                        case ShowResult.Skipped:
                            resultBool = false;
                            Debug.Log("SKIPPED");
                            break;


                    }
                }
            });

            return resultBool;
        }

        return false;



    }





    /// <summary>
    /// Increments the stored "TrainingTickets" count directly, for example from 3 to 4, before
    /// CalcTrainingTickets(0) and StartTraining run, so the new ticket is already saved when they
    /// are called.
    /// </summary>
    IEnumerator Get_Ticket_Delay()
    {
        yield return new WaitForSeconds(0.15f);
		int getCurrentTrainingTickets = ObscuredPrefs.GetInt("TrainingTickets");
		getCurrentTrainingTickets++;
		ObscuredPrefs.SetInt("TrainingTickets",getCurrentTrainingTickets);

        globalticketsScript.CalcTrainingTickets(0);
        trainingScript.StartTraining();

    }


    public void ShowGoldVideo()
    {
        Advertisement.Initialize("UNITY_ADS_GAME_ID");
        StartCoroutine(ShowGoldVideo_whenRdy());
    }

    IEnumerator ShowGoldVideo_whenRdy()
	{
		while (!Advertisement.isReady())
		{
			yield return null;
		}
        Gold_Video();
	}


    /// <summary>
    /// Unlike the other rewards, the gold reward is applied inside the callback with no delay.
    /// </summary>
    bool Gold_Video()
    {
        Advertisement.Initialize("UNITY_ADS_GAME_ID");

        if (Advertisement.isReady("rewardedVideoZone"))
        {
            bool resultBool = true;
            Advertisement.Show("rewardedVideoZone", new ShowOptions
            {
                pause = true,
                resultCallback = result => {

                    switch (result)
                    {

                        case ShowResult.Finished:
                            resultBool = true;


                            // Adds 20 to the stored "Gold" value, for example 100 becomes 120, and
                            // then calls CalcGold(0) on the gold text.
                            var gold = ObscuredPrefs.GetInt("Gold");
                            gold = gold + 20;
                            ObscuredPrefs.SetInt("Gold", gold);
                            GoldText.GetComponent<GlobalGoldScript>().CalcGold(0);
                            // The success sound plays only if a PlaySingleAudio component is
                            // attached to this object.
                            if (GetComponent<PlaySingleAudio>())
                            {
                                GetComponent<PlaySingleAudio>().SucessSound();

                            }

                          
                            break;
                        case ShowResult.Skipped:
                            resultBool = false;

                            break;
                        case ShowResult.Failed:
                            resultBool = false;

                            break;


                    }
                }
            });

            return resultBool;
        }

        return false;


    }


}
