/*
 * Runs a daily login reward chain, taking the current date from the Date header of an HTTP
 * response and comparing it with a last-claim date stored through ES2 under tags of one save file.
 * Awake creates that file with a last claim one day before the fetched time. Start checks the file
 * and the online time, loads the saved count and date, then lets CheckForAvailableReward mark
 * claimed buttons and unlock the next one, or reset the chain. ClaimReward adds gold in
 * ObscuredPrefs, advances the count and stores the active time as the new claim date.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

public class RewardSystem : MonoBehaviour {
	/// <summary>
	/// Only the response headers of this request are read; the body is ignored.
	/// </summary>
	public string OnlineDateTimeUrl = "http://www.google.de";
	private string ActiveDateTimeString = "NoValue";
	/// <summary>
	/// Saved form of the last claim time, built as "M/d/yyyy h:mm tt" in invariant culture, so it
	/// holds minutes but no seconds.
	/// </summary>
	private string Last_ClaimedRewardDateTimeString = "NoValue";
	public GameObject ShowBannerGO;
	public GameObject[] DummyBtnsGOs;
	public GameObject[] Gold_text;
	public GameObject GlobalGoldGO;
	public bool UseDebugOutput;
	
	/// <summary>
	/// ClaimReward grants gold only while ClaimedRewardsCount is below this; a claim at the limit
	/// resets the chain instead.
	/// </summary>
	public int MaxRewardsCount;
	public Button[] Claim_RewardButtons;
	private DateTime ActiveDateTime;
	private DateTime LastClaimedRewardDateTime;
	/// <summary>
	/// Days claimed in the current chain; buttons with an index below it show "Claimed", and it is
	/// also the index of the next button to unlock.
	/// </summary>
	public int ClaimedRewardsCount;
	private bool IsRewardSystemActive = false;
public GameObject UnboxingGO;
	// date time format
	private string[] dateFmt = new string[]{"M/d/yyyy h:mm:ss tt",
						"M/d/yyyy h:mm tt",
						"MM/dd/yyyy hh:mm:ss",
						"M/d/yyyy h:mm:ss",
						"M/d/yyyy hh:mm tt",
						"M/d/yyyy hh tt",
						"M/d/yyyy h:mm",
						"M/d/yyyy h:mm",
						"MM/dd/yyyy hh:mm",
						"M/dd/yyyy hh:mm",
						"M/d/yyyy H:mm:ss",
						"M/d/yyyy H:mm",
						"ddd, dd MMM yyyy HH:mm:ss 'GMT'",
						"dd MMM yyyy HH:mm:ss 'GMT'",
						"ddd, dd MMM yyyy HH:mm:ss",
						"dd MMM yyyy HH:mm:ss"};
	
	/// <summary>
	/// Awake runs before Start, so the marker tag normally exists when InitRewardSystem checks it,
	/// unless the online time could not be fetched here.
	/// </summary>
	void Awake() {
		
		if (!ES2.Exists ("DailyRewardFile2.txt?tag=RewardSystem")) {
						
						// Create New data.
						if (UseDebugOutput)
								Debug.Log ("Creating Reward System Save File at: ");
						CreateSaveFile ();
								
				}
	}
	
	// Use this for initialization
	void Start () {
		
		IsRewardSystemActive = InitRewardSystem ();
		if (IsRewardSystemActive) {
			// Load Saved Data
			LoadRSData ();		
			CheckForAvailableReward ();
		}
	}
	
	/// <summary>
	/// Returns false when the marker tag is missing or the online fetch failed; on success
	/// ActiveDateTime holds the server time used by every later comparison.
	/// </summary>
	private bool InitRewardSystem() {
		// Check file exists
		if (!ES2.Exists ("DailyRewardFile2.txt?tag=RewardSystem")) {
						if (UseDebugOutput)
								Debug.LogError ("Reward System Deactivated!");
			                return false;
				}
		// Get Online Data and Time
		ActiveDateTime = GetOnlineDateTime ();
		// GetOnlineDateTime reports any failure as DateTime.MinValue.
		if (ActiveDateTime.Equals (DateTime.MinValue)) {
						if (UseDebugOutput)
								Debug.LogError ("Reward System Deactivated!");
						IsRewardSystemActive = false;
						return false;
				}
				
				if (UseDebugOutput)
						Debug.Log ("RewardSystem Activated!");
				IsRewardSystemActive = true;
				return true;
		
	}
	
	/// <summary>
	/// Waits 0.75 seconds before closing the banner; for day index 4 it also activates UnboxingGO.
	/// </summary>
	IEnumerator DelayHide(int DayInt) {
		yield return new WaitForSeconds(0.75f);
        	if (DayInt == 4){
          	UnboxingGO.SetActive(true);}
        	ShowBannerGO.SetActive(false);
	}
	
	/// <summary>
	/// The button is marked claimed before the limit check, so even a click that triggers a reset
	/// leaves it disabled.
	/// </summary>
	public void ClaimReward(int DayNumber) {
		// Disable Button
		Claim_RewardButtons [DayNumber].GetComponentInChildren<Text> ().text = "Claimed";
		Claim_RewardButtons [DayNumber].interactable = false;
		// Freischalten
		if (ClaimedRewardsCount < MaxRewardsCount) {
						ClaimedRewardsCount++;
						// Each branch reads Gold, adds a fixed amount and writes it back: index 0
						// gives 50, 1 gives 100, 2 gives 150, 3 gives 200; any other index grants
						// nothing but still counts.
						if (DayNumber == 0) {
								int Gold = ObscuredPrefs.GetInt ("Gold");
								Gold = Gold + 50;
								ObscuredPrefs.SetInt ("Gold", Gold);
								


                        } if (DayNumber == 1) {
								int Gold = ObscuredPrefs.GetInt ("Gold");
								Gold = Gold + 100;
								ObscuredPrefs.SetInt ("Gold", Gold);



						
								} if (DayNumber == 2) {
								int Gold = ObscuredPrefs.GetInt ("Gold");
								Gold = Gold + 150;
								ObscuredPrefs.SetInt ("Gold", Gold);



								
								} if (DayNumber == 3) {

  int Gold = ObscuredPrefs.GetInt ("Gold");
								Gold = Gold + 200;
								ObscuredPrefs.SetInt ("Gold", Gold);



                        }
            StartCoroutine(DelayHide(DayNumber));
            GlobalGoldGO.GetComponent<GlobalGoldScript>().CalcGold(0);
				} else {
						// Reset
						ResetRewards ();
            
						// Returning here skips the date update, because ResetRewards already
						// stored the active time.
						return;
				}
		
		// Date Update
		Last_ClaimedRewardDateTimeString = ActiveDateTime.ToString ("M/d/yyyy", CultureInfo.InvariantCulture);
		Last_ClaimedRewardDateTimeString = Last_ClaimedRewardDateTimeString + " " + ActiveDateTime.ToString ("h:mm tt", CultureInfo.InvariantCulture);
		DateTime.TryParseExact (Last_ClaimedRewardDateTimeString, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out LastClaimedRewardDateTime);
		// Save Data
		SaveRSData ();
	}
	
	/// <summary>
	/// First locks every button and sets its label, then compares calendar dates only. Example:
	/// last claim on day D and active day D+1 unlocks button ClaimedRewardsCount; D+2 or later
	/// resets; the same day D leaves everything locked.
	/// </summary>
	public void CheckForAvailableReward () {
		int ButtonId = 0;
		foreach (Button Btn in Claim_RewardButtons) {
			Btn.interactable = false;
			if (ButtonId < ClaimedRewardsCount) // Already Claimed.
				Btn.GetComponentInChildren<Text>().text ="Claimed";
				else {
						Btn.GetComponentInChildren<Text>().text = string.Empty;
				}
			ButtonId++;
		}
		// Check 2 day delay then reset
		DateTime twoDayDelayDateTime = LastClaimedRewardDateTime.Date.AddDays (2);
		if (ActiveDateTime.Date >= twoDayDelayDateTime.Date) {
						if (UseDebugOutput)
								Debug.LogError ("User not Claimed the Reward or Logged in Every Day! Reseting Rewards.");
						//Reset
						ResetRewards ();
						return;
				}
		// Check 1 day delay Newly unlock
		DateTime oneDayDelayDateTime = LastClaimedRewardDateTime.Date.AddDays (1);
		// Exact equality is enough here because gaps of two or more days have already returned
		// above.
		if (ActiveDateTime.Date == oneDayDelayDateTime.Date) {
						// Unlock
						if (ClaimedRewardsCount < MaxRewardsCount) {
								UnlockReward (ClaimedRewardsCount);
                                ShowBannerGO.SetActive(true);
						}
						
		}
		
	}
	
	/// <summary>
	/// DayNumber must be a valid index into Claim_RewardButtons, Gold_text and DummyBtnsGOs. Every
	/// gold label is dimmed to half alpha, then only this day's label is drawn at full alpha.
	/// </summary>
	void UnlockReward(int DayNumber) {
		// Unlock
		Claim_RewardButtons [DayNumber].interactable = true;
				for (int i = 0; i < Gold_text.Length; i++)
        Gold_text [i].GetComponent<Text> ().color = new Color (0.78039217f, 0.6313726f, 0.2627451f, 0.5f);
		Gold_text [DayNumber].GetComponent<Text> ().color = new Color (0.78039217f, 0.6313726f, 0.2627451f, 1f);
	
	DummyBtnsGOs[DayNumber].SetActive(true);
	
	}
	
	/// <summary>
	/// Setting the claim date to the active time gives CheckForAvailableReward a zero-day gap, so
	/// it unlocks nothing and does not reset again; the next unlock comes on the following calendar
	/// day.
	/// </summary>
	public void ResetRewards () {
		// Delete and Reset
		ES2.Delete ("DailyRewardFile2.txt");
		ClaimedRewardsCount = 0;
		Last_ClaimedRewardDateTimeString = ActiveDateTime.ToString ("M/d/yyyy", CultureInfo.InvariantCulture);
		Last_ClaimedRewardDateTimeString = Last_ClaimedRewardDateTimeString + " " + ActiveDateTime.ToString ("h:mm tt", CultureInfo.InvariantCulture);
		LastClaimedRewardDateTime = ActiveDateTime;
		CheckForAvailableReward ();
		ShowBannerGO.SetActive(false);
		SaveRSData ();
	}
	
	/// <summary>
	/// Starting the last claim one day before the fetched time makes the first check find a one-day
	/// gap and unlock button 0. If the fetch fails, no marker tag is written and Start leaves the
	/// system inactive.
	/// </summary>
	void CreateSaveFile() {
		DateTime createDateTime = GetOnlineDateTime ();
		 
		if (!createDateTime.Equals (DateTime.MinValue)) {
						// Create All default
						// Subtract 1 Day from Last Claimed Reward Date Time
						LastClaimedRewardDateTime = DateTime.MinValue;
						Last_ClaimedRewardDateTimeString = createDateTime.ToString ("M/d/yyyy", CultureInfo.InvariantCulture);
						Last_ClaimedRewardDateTimeString = Last_ClaimedRewardDateTimeString + " " + createDateTime.ToString ("h:mm tt", CultureInfo.InvariantCulture);
						// Round-tripping through the string drops seconds, as ClaimReward does,
						// before the day is subtracted.
						DateTime.TryParseExact (Last_ClaimedRewardDateTimeString, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out LastClaimedRewardDateTime);
						LastClaimedRewardDateTime = LastClaimedRewardDateTime - new TimeSpan (1, 0, 0, 0); // 1 Day
						Last_ClaimedRewardDateTimeString = LastClaimedRewardDateTime.ToString ("M/d/yyyy", CultureInfo.InvariantCulture);
						Last_ClaimedRewardDateTimeString = Last_ClaimedRewardDateTimeString + " " + LastClaimedRewardDateTime.ToString ("h:mm tt", CultureInfo.InvariantCulture);
						DateTime.TryParseExact (Last_ClaimedRewardDateTimeString, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out LastClaimedRewardDateTime);
						
						// Create the tag
						ES2.Save ("Created", "DailyRewardFile2.txt?tag=RewardSystem");
						
						if (UseDebugOutput)
								Debug.Log ("Reward System Save File Created");
						SaveRSData ();
				} else {
						if (UseDebugOutput)
								Debug.LogError ("Creating Reward System Save File Failed! (Invalid Online DateTime)!");
				}
	}
	
	/// <summary>
	/// Writes only when the "RewardSystem" marker tag exists; only CreateSaveFile writes that tag.
	/// </summary>
	public void SaveRSData() {
		if (ES2.Exists ("DailyRewardFile2.txt?tag=RewardSystem")) {
						ES2.Save (ClaimedRewardsCount, "DailyRewardFile2.txt?tag=ClaimedRewardsCount");
						ES2.Save (Last_ClaimedRewardDateTimeString, "DailyRewardFile2.txt?tag=Last_ClaimedRewardDateTimeString");
						if (UseDebugOutput)
								Debug.Log ("Reward System Data Save Done.");
				} else {
						Debug.LogError ("Reward System Save File not Found! Save Reward System Data Failed.");
		}
	}
	
	/// <summary>
	/// The exact formats are tried first, then a current-culture parse. If both fail,
	/// LastClaimedRewardDateTime ends up as DateTime.MinValue, so the two-day check in
	/// CheckForAvailableReward resets the chain.
	/// </summary>
	public void LoadRSData() {
		if (!ES2.Exists ("DailyRewardFile2.txt?tag=RewardSystem")) {
						Debug.LogError ("Reward System Save File not Found! Load Reward System Data Failed.");
						return;
				}
		if (ES2.Exists ("DailyRewardFile2.txt?tag=RewardSystem")) {
						ClaimedRewardsCount = ES2.Load<int> ("DailyRewardFile2.txt?tag=ClaimedRewardsCount");
						Last_ClaimedRewardDateTimeString = ES2.Load<string> ("DailyRewardFile2.txt?tag=Last_ClaimedRewardDateTimeString");
						if (!DateTime.TryParseExact (Last_ClaimedRewardDateTimeString, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out LastClaimedRewardDateTime))
								DateTime.TryParse (Last_ClaimedRewardDateTimeString, CultureInfo.CurrentCulture, DateTimeStyles.AdjustToUniversal, out LastClaimedRewardDateTime);
						if (UseDebugOutput)
								Debug.Log ("Last Claimed Reward DateTime: " + Last_ClaimedRewardDateTimeString);	
						if (UseDebugOutput)
								Debug.Log ("Reward System Data Loading Done.");
				} else {
						if (UseDebugOutput)
								Debug.LogError ("Loading Reward System Data Failed!");
		}
	}
	
	DateTime GetOnlineDateTime() {
				DateTime result = DateTime.MinValue;

				result = GetOnlineDateTimeCrossplatform (OnlineDateTimeUrl);
				return result;
		}
	
	/// <summary>
	/// Returns MinValue when the request fails, when there are no headers, or when no header key
	/// equals "DATE" exactly. It also does so when that header's value fits none of dateFmt, such
	/// as the "ddd, dd MMM yyyy HH:mm:ss 'GMT'" pattern.
	/// </summary>
	DateTime GetOnlineDateTimeCrossplatform (string targetURL)
    {
        DateTime result = DateTime.MinValue;
 
        WWW www = GetDateTime(targetURL);
        if (www == null)
        {
            return DateTime.MinValue;
        }
        if (www.responseHeaders.Count > 0)
        {           
            foreach (var resposeHeader in www.responseHeaders)
            {
                if (resposeHeader.Key.Equals("DATE"))
                {
                    DateTime.TryParseExact(resposeHeader.Value, dateFmt, CultureInfo.InvariantCulture.DateTimeFormat, DateTimeStyles.AdjustToUniversal, out result);
                    break;
                }
            }
            www.Dispose();
            return result;
        }
        else
        {
            www.Dispose();
            return DateTime.MinValue;
        }
    }
 
    /// <summary>
    /// Polls isDone within this call until the request finishes, reports an error, or passes a
    /// 5-second deadline measured with DateTime.UtcNow. On error or timeout it disposes the request
    /// and returns null.
    /// </summary>
    WWW GetDateTime(string url)
    {
        WWW www = new WWW(url);
        WaitForSeconds timeOut;
        bool requestTimedOut = false;
        DateTime deadline = DateTime.UtcNow.AddSeconds(5);
        while (!www.isDone)
        {
            timeOut = new WaitForSeconds(0.1f);
 
            if (www.error != null || DateTime.UtcNow > deadline)
            {
                requestTimedOut = true;
                if (UseDebugOutput)
								Debug.LogError("Get Online DateTime Timeout/Error (Check Your Internet Connection or the Target URL!)");
                break;
            }
        }
        if(requestTimedOut)
        {
            www.Dispose();
            return null;
        }
        else
            return www;
    }
	
	/// <summary>
	/// Moves the active time to midnight of the next day and reruns the check, so repeated calls
	/// act like consecutive daily logins; nothing is saved here.
	/// </summary>
	public void AddOneDay() {
		// Development Debug
		// +1 Day
		ActiveDateTime = ActiveDateTime.Date.AddDays (1);
		CheckForAvailableReward ();
	}

}
