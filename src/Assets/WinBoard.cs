/*
 * Runs the end-of-fight results board. Start reads the saved game mode, picks which exit buttons
 * and flags to show, and decides win or loss. It takes the result from the Ending component or,
 * when WinningByPointsBool is set, from the two point totals, then writes progress through ES2 and
 * ObscuredPrefs. A win calls CheckGameMode to advance career, challenge or tournament stages,
 * which can pay a gold prize through CalcGoldPrice; in multiplayer a win or loss also updates
 * counters and rewards. Start then launches ShowWinBoard, which reads the word left in
 * VictoryLooseText to decide on the mission check and the silver payout, then fills the punch,
 * kick and strike statistics in timed steps. The mission check relies on fields set before it
 * runs: YouWonByPointsBool from Start, and both players' punch counts from the first lines of
 * ShowWinBoard.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class WinBoard : MonoBehaviour 
{
	public GameObject SuperiorBoost,Player1,Player2,GameLogicGO;
	public AudioClip CashSound;
	public Text VictoryLooseText;

	public Text NamePlayer1,NamePlayer2,TotalPunchesPlayer1,TotalPunchesPlayer2,
	TotalPunchesStartedPlayer1,TotalPunchesStartedPlayer2,PunchPercentagePlayer1,PunchPercentagePlayer2;
	public Text TotalKicksPlayer1,TotalKicksPlayer2,TotalKicksStartedPlayer1,TotalKicksStartedPlayer2,
	KicksPercentagePlayer1,KicksPercentagePlayer2;
	public Text TotalStrikesPlayer1,TotalStrikesPlayer2,TotalStrikesStartedPlayer1,TotalStrikesStartedPlayer2,
	TotalStrikesPercentagePlayer1,TotalStrikesPercentagePlayer2;
	public Text TotalPointsText;
	/// <summary>
	/// Silver earned this fight, computed in ShowWinBoard and shown at the end unless a gold prize
	/// has taken over that label.
	/// </summary>
	private float TotalPointsF;
	public Text TotalGoldText;
	/// <summary>
	/// When true, Start decides the result by comparing Player1_WinningByPoints with
	/// Player2_WinningByPoints instead of reading the Ending component.
	/// </summary>
	public bool WinningByPointsBool;
	/// <summary>
	/// Point totals for a points decision; a tie counts as a win for player 1 because Start
	/// compares with &gt;=.
	/// </summary>
	public int Player1_WinningByPoints,Player2_WinningByPoints;

	public GameObject RematchGO,QuitGO;
	public GameObject ChallengeBorderGO;
	public Text GoldText;
	
	public bool MultiplayerBool;
	public Image Player1Flag,Player2Flag;
	public Image OldImage1,OldImage2;
	public bool YouWonByPointsBool;		//If Player 1 wins by points, then it's YouWonByPointsBool = true;
	public bool YouWonBySubmissionBool; //If Player 1 wins by Sumission, then it's YouWonBySubmissionBool = true;
	/// <summary>
	/// Read by MissionCheck together with the points and submission flags to test missions that
	/// require a KO win.
	/// </summary>
	public bool YouWonByKOBool;
	public GameObject ControllerGO;

	/// <summary>
	/// Filled at the start of ShowWinBoard before the mission check runs, because the extra-hits
	/// test in MissionCheck reads them.
	/// </summary>
	private int Player1TotalPunches,Player2TotalPunches;
	/// <summary>
	/// Stage value shared by the challenge and tournament branches of CheckGameMode; only one
	/// branch matches per call.
	/// </summary>
	private int YourStageInt;
	public float TotalStrengF;
	/// <summary>
	/// Set by CalcGoldPrice; when true, ShowWinBoard leaves TotalPointsText unwritten because the
	/// gold prize has replaced that panel.
	/// </summary>
	private bool You_Won_Gold;
	public GameObject GoldIcon;
	/// <summary>
	/// Set just before CalcGoldPrice in the tournament branches so the gold prize is halved.
	/// </summary>
	private bool TournamentGoldBool;

	/// <summary>
	/// Indexed by the saved MultiplayerEvent value in RewardOFMultiplayer; Abillity_Int uses the
	/// same index, so both lists need an entry for every event value that can be saved.
	/// </summary>
	public List<int> Gold_Prices_Int = new List<int>();
	public List<int> Abillity_Int = new List<int>();
	/// <summary>
	/// Gold prize table built by CalcGoldPrice: entries start at 100 and rise by 25, so index 39
	/// holds 1075.
	/// </summary>
	private List<int> Gold = new List<int>();


	/// <summary>
	/// Mission prefabs loaded from Resources, then split into the five category lists below by
	/// MissionSystem_Jalrevex.
	/// </summary>
	public List<GameObject> MissionList = new List<GameObject>();
	public List<GameObject> QuickFightList = new List<GameObject>();
	public List<GameObject> TournamentList = new List<GameObject>();
	public List<GameObject> ChallangeList = new List<GameObject>();
	public List<GameObject> SpecialList = new List<GameObject>();
	public List<GameObject> MultiplayerList = new List<GameObject>();

	/// <summary>
	/// Per-mission tallies in MissionCheck: CondtionsInMissionInt counts the conditions a mission
	/// sets, MissionConditionsInt counts those this fight met, and a mission completes only when
	/// the two are equal.
	/// </summary>
	private int MissionConditionsInt,CondtionsInMissionInt;
	/// <summary>
	/// Cleared in MissionCheck for missions already finished, so they are not evaluated or paid
	/// again.
	/// </summary>
	private bool CalcIt;
	/// <summary>
	/// Saved progress value of the mission being checked; 999 marks a finished in-a-row mission.
	/// </summary>
	private int Get_Wins_Of_This_Mission_Int2;
	public bool WonFinalFight_OF_Event_Bool;

	/// <summary>
	/// Popup showing a completed mission's gold, boost and ability-point rewards; DelayHide hides
	/// it again.
	/// </summary>
	public GameObject MissionBorderGO;
	public Text GoldMIssionText,BoostMissionText,AbilityText;

	/// <summary>
	/// Plays CashSound on this object's AudioSource, replacing whatever clip it held; used when a
	/// single-fight mission pays out.
	/// </summary>
	public void CashSoundFunc()
	{
		GetComponent<AudioSource>().clip = CashSound;
		GetComponent<AudioSource>().Play();
	}

	/// <summary>
	/// Does nothing outside multiplayer, so Start can call it on every win. Pays the event reward
	/// first, then adds one to the saved win count and to StageCounterMultiplayer, which
	/// LooseMultiplayer moves back by one.
	/// </summary>
	private void WonMultiplayer()
	{
		if(MultiplayerBool)
		{
			RewardOFMultiplayer();

			ObscuredInt MultiplayerWins = ObscuredPrefs.GetInt("MultiplayerWins");
			MultiplayerWins = MultiplayerWins+1;
			ObscuredPrefs.SetInt("MultiplayerWins",MultiplayerWins);

			ObscuredInt StageCounterMultiplayer = ObscuredPrefs.GetInt("StageCounterMultiplayer");
			StageCounterMultiplayer = StageCounterMultiplayer+1;
			ObscuredPrefs.SetInt("StageCounterMultiplayer",StageCounterMultiplayer);
		}
	}

	/// <summary>
	/// Looks up the reward for the saved MultiplayerEvent in Gold_Prices_Int and Abillity_Int. For
	/// example, event 2 with Gold_Prices_Int[2] = 300 adds 300 to the saved gold and shows 300 on
	/// both gold labels, while the gold icon replaces the points label on the board.
	/// </summary>
	private void RewardOFMultiplayer()
	{
		ObscuredInt MultiplayerEvent = ObscuredPrefs.GetInt("MultiplayerEvent");
		ObscuredInt Gold = ObscuredPrefs.GetInt("Gold");
		
		// The local Gold here hides the Gold list field for the rest of this method.
		Gold = Gold+Gold_Prices_Int[MultiplayerEvent];
		TotalGoldText.text = Gold_Prices_Int[MultiplayerEvent].ToString();
		GoldText.text =  Gold_Prices_Int[MultiplayerEvent].ToString();
		GoldIcon.SetActive(true);
		TotalGoldText.gameObject.SetActive(true);
		TotalPointsText.gameObject.SetActive(false);
		
		
		// Multiplayer ability points go to their own key, separate from the AbillityPoints key
		// that missions and career use.
		ObscuredInt AbillityPointsMultiplayer = ObscuredPrefs.GetInt("MultiplayerAbillityPoints");
		AbillityPointsMultiplayer = AbillityPointsMultiplayer+Abillity_Int[MultiplayerEvent];
		ObscuredPrefs.SetInt("MultiplayerAbillityPoints",AbillityPointsMultiplayer);
		
		ObscuredPrefs.SetInt("Gold",Gold);
	}

	/// <summary>
	/// Mirror of WonMultiplayer for a loss: counts the loss, lowers StageCounterMultiplayer by one
	/// and shows a gold payout of 0 in the same labels a win would fill.
	/// </summary>
	private void LooseMultiplayer()
	{
		if(MultiplayerBool)
		{
			ObscuredInt MultiplayerLooses = ObscuredPrefs.GetInt("MultiplayerLooses");
			MultiplayerLooses = MultiplayerLooses+1;
			ObscuredPrefs.SetInt("MultiplayerLooses",MultiplayerLooses);

			ObscuredInt StageCounterMultiplayer = ObscuredPrefs.GetInt("StageCounterMultiplayer");
			StageCounterMultiplayer = StageCounterMultiplayer-1;
			ObscuredPrefs.SetInt("StageCounterMultiplayer",StageCounterMultiplayer);

			TotalGoldText.text = "0";
			GoldText.text =  "0";
			GoldIcon.SetActive(true);
			TotalGoldText.gameObject.SetActive(true);
			TotalPointsText.gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Runs once when the board appears. Sets up buttons for the saved mode, settles the result and
	/// its saved counters, and starts ShowWinBoard last, so VictoryLooseText and YouWonByPointsBool
	/// are already set when that coroutine reads them.
	/// </summary>
	void Start () 
	{		
		// The same mode key is read again in ShowWinBoard, MissionCheck, CheckGameMode and
		// ChallengeHandleLoose.
		string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
		// In career, a win shows Quit and a loss shows Rematch.
		if(GameModeString == "Career")
		{
			if(GameLogicGO.GetComponent<Ending>().Player1WinsBool)					
			{
				QuitGO.SetActive(true);
			}
			else
			{
				RematchGO.SetActive(true);
			}
			
		}
		
		if(GameModeString == "QuickFight")	
		{	
			RematchGO.SetActive(true);
		}

		// Multiplayer hides Rematch, shows Quit with DoNotCalcLooseBool set on its LoadLevel, and
		// swaps the two old images for flags loaded from Resources/RealFlags by each fighter's
		// saved country code.
		if(GameModeString == "Multiplayer")	
		{
			MultiplayerBool=true;
			RematchGO.SetActive(false);
			QuitGO.SetActive(true);
			QuitGO.GetComponent<LoadLevel>().DoNotCalcLooseBool=true;

			OldImage1.gameObject.SetActive(false);
			OldImage2.gameObject.SetActive(false);

			string CurrentCountryCodeP1 = ES2.Load<string>("My_Multiplayer_Fighter.txt?tag=CountryCode");
			Player1Flag.sprite = Resources.Load<Sprite>("RealFlags/" + CurrentCountryCodeP1);

			string CurrentCountryCodeP2 = ES2.Load<string>("MultiplayerOpponent.txt?tag=CountryCode");
			Player2Flag.sprite = Resources.Load<Sprite>("RealFlags/" + CurrentCountryCodeP2);
			
			Player1Flag.gameObject.SetActive(true);
			Player2Flag.gameObject.SetActive(true);
		}

		// Challenge and tournament modes offer only Quit; no branch here enables Rematch for them.
		if(GameModeString == "LW_Challenge")	
		{
			QuitGO.SetActive(true);
			
		}

		if(GameModeString == "MW_Challenge")	
		{
			QuitGO.SetActive(true);
			
		}

		if(GameModeString == "HW_Challenge")	
		{
			QuitGO.SetActive(true);
			
		}

		if(GameModeString == "Rumble_Challenge")	
		{
			QuitGO.SetActive(true);
			
		}

		if(GameModeString == "LW_Tournament")	
		{
			QuitGO.SetActive(true);
			
		}

		if(GameModeString == "MW_Tournament")	
		{
			QuitGO.SetActive(true);
			
		}

		if(GameModeString == "HW_Tournament")	
		{
			QuitGO.SetActive(true);
			
		}

		if(GameModeString == "Rumble_Tournament")	
		{
			QuitGO.SetActive(true);
			
		}

		

		// Without a points decision, the result comes from Ending.Player1WinsBool.
		if(!WinningByPointsBool)
		{
			if(!GameLogicGO.GetComponent<Ending>().Player1WinsBool)
			{
				// The exact word LOSER is read later by ShowWinBoard, so changing this text
				// changes both the mission check and the silver payout.
				VictoryLooseText.text="LOSER";	
				if(!MultiplayerBool)
				{
					// The boost offer appears only on offline losses.
					SuperiorBoost.SetActive (true);
				}
				LooseMultiplayer();

				// Win and loss counts are stored per fighter name, and only for fighters found
				// under ALL_MY_FIGHTERS; the first result creates the key with 1 and each later
				// one adds 1.
				if (ES2.Exists ("ALL_MY_FIGHTERS.txt?tag=" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name)) {
					if (ES2.Exists ("LOOSES" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name)) {
						int MyLooses = ES2.Load<int> ("LOOSES" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name);
						ES2.Save (MyLooses+1, "LOOSES" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name);
					} else {
						ES2.Save (1, "LOOSES" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name);
					}
				}
				
			}
			else
			{
				// In multiplayer, CheckGameMode below matches none of its modes, so WonMultiplayer
				// is the only progress update for that mode.
				WonMultiplayer();

				VictoryLooseText.text="WINNER";
				CheckGameMode();

				if (ES2.Exists ("ALL_MY_FIGHTERS.txt?tag=" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name)) {
					if (ES2.Exists ("WINS" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name)) {
						int MyWins= ES2.Load<int> ("WINS" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name);
						ES2.Save (MyWins+1, "WINS" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name);
					} else {
						ES2.Save (1, "WINS" + GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name);
					}
				}
				
			}
		}
		else
		{
			// Points decision: a tie goes to player 1. This branch sets YouWonByPointsBool for the
			// mission check but, unlike the branch above, saves no per-fighter WINS or LOOSES
			// count.
			if(Player1_WinningByPoints >= Player2_WinningByPoints)
			{
				WonMultiplayer();
				YouWonByPointsBool = true;
				VictoryLooseText.text="WINNER";
				CheckGameMode();
			}
			else
			{
				LooseMultiplayer();
				if(!MultiplayerBool)
				{
					SuperiorBoost.SetActive (true);
				}
				VictoryLooseText.text="LOSER";
			}
			
		}

        StartCoroutine(ShowWinBoard());
	}

	/// <summary>
	/// Public entry point that clears the saved challenge or tournament run for the current mode
	/// after a lost fight.
	/// </summary>
	public void HandleLooseAfterFight()
	{
		ChallengeHandleLoose();	
	}

	/// <summary>
	/// Reveals the statistics in four steps 0.65 seconds apart. Everything before the first yield,
	/// including the mission check and the silver payout, runs inside the StartCoroutine call in
	/// Start.
	/// </summary>
	IEnumerator ShowWinBoard()
	{
		Player1TotalPunches = Player1.GetComponent<InputScript>().TotalPunches;
		Player2TotalPunches = Player2.GetComponent<InputScript>().TotalPunches;
		// Missions are checked on any result other than LOSER, using the raw punch counts just
		// read.
		if(VictoryLooseText.text != "LOSER") MissionSystem_Jalrevex();
		// Silver formula: 200, plus 350 scaled by opponent strength over own strength, plus 3 per
		// kick and 10 per punch, all halved. With equal strengths, 5 kicks and 10 punches this
		// gives 200+350+15+100 = 665, halved to 332.5; a loser gets a fifth (66.5), and QuickFight
		// halves the amount again.
		TotalPointsF =200+350*ControllerGO.GetComponent<SpawnScript>().TotalStrengthP2/ControllerGO.GetComponent<SpawnScript>().TotalStrengthP1;
		TotalPointsF = TotalPointsF+ Player1.GetComponent<InputScript>().TotalKicks *3 + Player1.GetComponent<InputScript>().TotalPunches *10;
		TotalPointsF = TotalPointsF/2;
		if(VictoryLooseText.text == "LOSER")
		{
			TotalPointsF = TotalPointsF/5;
		}

		ObscuredInt CurrentCoins=0;

		string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
		  if(GameModeString == "QuickFight")	
		{	
			TotalPointsF = TotalPointsF/2;
		  }
		// The payout is truncated to int, added to the saved Silver total and also stored under
		// ShowCoins.
		CurrentCoins = ObscuredPrefs.GetInt("Silver");
		CurrentCoins = CurrentCoins + (int)TotalPointsF;
		ObscuredPrefs.SetInt("Silver",CurrentCoins);
		ObscuredPrefs.SetInt("ShowCoins",(int)TotalPointsF);

		yield return new WaitForSeconds(0.65f);

		// Punches are read again after the delay, and player 2's count is then kept between 0 and
		// that player's started count.
		Player1TotalPunches = Player1.GetComponent<InputScript>().TotalPunches;
		Player2TotalPunches = Player2.GetComponent<InputScript>().TotalPunches;
		Player2TotalPunches = Player2TotalPunches - UnityEngine.Random.Range(0,1);
		
		int Player1TotalPunchesStarted = Player1.GetComponent<InputScript>().TotalPunchesStarted;
		int Player2TotalPunchesStarted = Player2.GetComponent<InputScript>().TotalPunchesStarted;
		if(Player2TotalPunches>Player2TotalPunchesStarted)
		{
			Player2TotalPunches = Player2TotalPunchesStarted;
		}
		
		if(Player2TotalPunches<=0)
		{
			Player2TotalPunches=0;
		}
		
		
		///////////////
		if(Player1TotalPunches != 0)
		{TotalPunchesPlayer1.text = Player1TotalPunches.ToString();}

		// A zero count leaves its label as it was, whereas the kick labels below are always
		// written.
		if(Player2TotalPunches != 0)
		{TotalPunchesPlayer2.text = Player2TotalPunches.ToString();}		

		if(Player1TotalPunchesStarted != 0)
		{TotalPunchesStartedPlayer1.text = Player1TotalPunchesStarted.ToString();}

		if(Player2TotalPunchesStarted != 0)
		{TotalPunchesStartedPlayer2.text = Player2TotalPunchesStarted.ToString();}	

		// Accuracy is landed over started, times 100, shown with format "0." which rounds to a
		// whole number; 2 of 3 gives 66.67 and shows 67%.
		float percentagesPlayer1 = (float)Player1TotalPunches / (float)Player1TotalPunchesStarted * 100f;
		PunchPercentagePlayer1.text = percentagesPlayer1.ToString("0.")+"%";

		float percentagesPlayer2 = (float)Player2TotalPunches / (float)Player2TotalPunchesStarted * 100f;
		PunchPercentagePlayer2.text = percentagesPlayer2.ToString("0.")+"%";

		///////////////
		yield return new WaitForSeconds(0.65f);
		// Kick counts for both players are kept between 0 and their started counts before display.
		int Player1TotalKicks = Player1.GetComponent<InputScript>().TotalKicks;
		int Player2TotalKicks = Player2.GetComponent<InputScript>().TotalKicks;
		Player2TotalKicks = Player2TotalKicks - UnityEngine.Random.Range(0,1);
		
		int Player1TotalKicksStarted = Player1.GetComponent<InputScript>().TotalKicksStarted;
		int Player2TotalKicksStarted = Player2.GetComponent<InputScript>().TotalKicksStarted;
		if(Player2TotalKicks>Player2TotalKicksStarted)
		{
			Player2TotalKicks = Player2TotalKicksStarted;
		}
		
		if(Player2TotalKicks<=0)
		{
			Player2TotalKicks=0;
		}
		
		
		// Unlike punches, player 1's kicks are clamped as well.
		if(Player1TotalKicks>Player1TotalKicksStarted)
		{
			Player1TotalKicks = Player1TotalKicksStarted;
		}
		
		if(Player1TotalKicks<=0)
		{
			Player1TotalKicks=0;
		}
		
		
		/////////
		TotalKicksPlayer1.text = Player1TotalKicks.ToString();
		TotalKicksPlayer2.text = Player2TotalKicks.ToString();
		TotalKicksStartedPlayer1.text = Player1TotalKicksStarted.ToString();
		TotalKicksStartedPlayer2.text = Player2TotalKicksStarted.ToString();
		
		float percentagesPlayer11 = (float)Player1TotalKicks / (float)Player1TotalKicksStarted * 100f;
		KicksPercentagePlayer1.text = percentagesPlayer11.ToString("0.")+"%";
		
		float percentagesPlayer22 = (float)Player2TotalKicks / (float)Player2TotalKicksStarted * 100f;
		KicksPercentagePlayer2.text = percentagesPlayer22.ToString("0.")+"%";
		
		yield return new WaitForSeconds(0.65f);
		
		/////
		TotalStrikesPlayer1.text = (Player1TotalKicks+Player1TotalPunches).ToString();
		// Strike totals add kicks to punches; 4 of 6 kicks plus 7 of 10 punches give 11 of 16,
		// shown as 69%.
		TotalStrikesPlayer2.text = (Player2TotalKicks+Player2TotalPunches).ToString();
		TotalStrikesStartedPlayer1.text = (Player1TotalKicksStarted+Player1TotalPunchesStarted).ToString("0.");
		TotalStrikesStartedPlayer2.text = (Player2TotalKicksStarted+Player2TotalPunchesStarted).ToString("0.");
		
		float percentagesPlayer111 = ((float)Player1TotalKicks+(float)Player1TotalPunches) / ((float)Player1TotalKicksStarted+(float)Player1TotalPunchesStarted) * 100f;
		float percentagesPlayer222 = ((float)Player2TotalKicks+(float)Player2TotalPunches) / ((float)Player2TotalKicksStarted+(float)Player2TotalPunchesStarted) * 100f;
		TotalStrikesPercentagePlayer1.text = percentagesPlayer111.ToString("0.")+"%";
		TotalStrikesPercentagePlayer2.text = percentagesPlayer222.ToString("0.")+"%";
		
		// The WINNER or LOSER heading appears only after all statistics are filled.
		VictoryLooseText.gameObject.SetActive(true);
		
		yield return new WaitForSeconds(0.65f);
		// If a gold prize was paid, the points label stays hidden and keeps its old text.
		if(!You_Won_Gold)
		{
			TotalPointsText.text = TotalPointsF.ToString("0.");
		}	
	}

	/// <summary>
	/// Wipes the saved run for the current mode so the next attempt starts over. Each challenge
	/// mode deletes its Stage and Name keys after checking that they exist, and each tournament
	/// mode deletes its two keys directly; other modes are left unchanged.
	/// </summary>
	private void ChallengeHandleLoose()
	{
		string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
		Debug.Log(GameModeString);
		Debug.Log("RESET CHALLENGE!");

		if(GameModeString == "LW_Challenge")			//Challenge Error
		{
			Debug.Log("RESET CHALLENGE!");
			if(ES2.Exists("Challenge_Stage_LW.txt?tag=Stage"))
			{
				ES2.Delete("Challenge_Stage_LW.txt?tag=Stage");
			}

			if(ES2.Exists("MY_Challange_Lightweight.txt?tag=Name"))
			{
				ES2.Delete("MY_Challange_Lightweight.txt?tag=Name");
			}
		}
		
		if(GameModeString == "MW_Challenge")		//Challenge Error
		{	
			Debug.Log("MW_Challenge");
			if(ES2.Exists("Challenge_Stage_MW.txt?tag=Stage"))
			{
				ES2.Delete("Challenge_Stage_MW.txt?tag=Stage");
			}
			if(ES2.Exists("MY_Challange_Middleweight.txt?tag=Name"))
			{
				ES2.Delete("MY_Challange_Middleweight.txt?tag=Name");
			}
		}
		
		if(GameModeString == "HW_Challenge")	
		{	
			Debug.Log("RESET CHALLENGE!");
			if(ES2.Exists("MY_Challange_Heavyweight.txt?tag=Name"))
			{
				ES2.Delete("MY_Challange_Heavyweight.txt?tag=Name");
			}
			if(ES2.Exists("Challenge_Stage_HW.txt?tag=Stage"))
			{
				ES2.Delete("Challenge_Stage_HW.txt?tag=Stage");
			}
		}

		if(GameModeString == "Rumble_Challenge")	
		{	
			Debug.Log("RESET CHALLENGE!");
			if(ES2.Exists("Challenge_Stage_Rumble.txt?tag=Stage"))
			{
				ES2.Delete("Challenge_Stage_Rumble.txt?tag=Stage");
			}
			if(ES2.Exists("MY_Challange_Rumble.txt?tag=Name"))
			{
				ES2.Delete("MY_Challange_Rumble.txt?tag=Name");
			}
		}

		if(GameModeString == "LW_Tournament")	
		{	
			ES2.Delete("MY_Tournament_Lightweight.txt?tag=Name");
			ES2.Delete("Tournament_Stage_LW.txt?tag=Stage");
		}

		if(GameModeString == "MW_Tournament")	
		{	
			ES2.Delete("MY_Tournament_Middleweight.txt?tag=Name");
			ES2.Delete("Tournament_Stage_MW.txt?tag=Stage");
		}
		
		if(GameModeString == "HW_Tournament")	
		{	
			ES2.Delete("MY_Tournament_Heavyweight.txt?tag=Name");
			ES2.Delete("Tournament_Stage_HW.txt?tag=Stage");
		}

		if(GameModeString == "Rumble_Tournament")	
		{	
			ES2.Delete("MY_Tournament_Rumble.txt?tag=Name");
			ES2.Delete("Tournament_Stage_Rumble.txt?tag=Stage");
		}

	}

	/// <summary>
	/// Pays the gold prize for finishing a challenge or tournament. The index is the player's total
	/// strength divided by 384.6154 and truncated, so strength 1000 gives 2.6, index 2 and a prize
	/// of 150. A tournament halves the prize with integer division, giving 75.
	/// </summary>
	private void CalcGoldPrice()
	{
		TotalStrengF = GameLogicGO.GetComponent<SpawnScript>().TotalStrengthP1;
		float TotalStrengDivideF = 384.6154f;
		int Index_To_Take_GoldPrice = (int)(TotalStrengF/TotalStrengDivideF);
		Debug.Log(Index_To_Take_GoldPrice);

		// Each entry adds 25 to the one before, starting from 100 at index 0.
		for(int i=0;i<40;i++)
		{
			if(i!=0)
			{
				int AddAHundred = Gold[i-1]+25;
				Gold.Add(AddAHundred);
			}
			else
			{
				Gold.Add(100);
			}
		}

		ObscuredInt CurrentGold= ObscuredPrefs.GetInt("Gold");
		// TournamentGoldBool must be set before this call for the halving to apply.
		if(TournamentGoldBool)
		{
			Gold[Index_To_Take_GoldPrice] = Gold[Index_To_Take_GoldPrice]/2;
		}
		TotalGoldText.text = Gold[Index_To_Take_GoldPrice].ToString();
		GoldText.text = Gold[Index_To_Take_GoldPrice].ToString();
		CurrentGold = CurrentGold  + Gold[Index_To_Take_GoldPrice] ;
		ObscuredPrefs.SetInt("Gold",CurrentGold);
		// Swaps the points label for the gold label and border, and sets You_Won_Gold so
		// ShowWinBoard does not refill the points text.
		TotalGoldText.gameObject.SetActive(true);
		ChallengeBorderGO.SetActive(true);
		TotalPointsText.gameObject.SetActive(false);
		You_Won_Gold= true;
		GoldIcon.SetActive(true);
	}



	/// <summary>
	/// Loads the mission prefabs from Resources/Missions and asks each for its category through
	/// CatetegoryFunc. Each prefab is sorted into one of five lists by its exact CatergoryString,
	/// and a prefab with any other string is never checked. Each list is then checked using that
	/// category's saved done count plus one.
	/// </summary>
	public void MissionSystem_Jalrevex()
	{
		UnityEngine.Object[] Mission_Prefabs_Array = Resources.LoadAll("Missions");
		// Appends to MissionList rather than replacing it, so any entries already in the list stay
		// ahead of the loaded ones.
		for(int i=0;i<Mission_Prefabs_Array.Length;i++)
		{
			MissionList.Add(Mission_Prefabs_Array[i] as GameObject);
		}
		

		for(int i=0;i<MissionList.Count;i++)
		{
			MissionList[i].GetComponent<MissionPrefab>().CatetegoryFunc();

			if(MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "QuickFight")
			{
				QuickFightList.Add(MissionList[i]);
			}
			
			if(MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "Tournament")
			{
				TournamentList.Add(MissionList[i]);
			}
			
			if(MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "Challanges")
			{
				ChallangeList.Add(MissionList[i]);
			}
			
			if(MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "Special")
			{
				SpecialList.Add(MissionList[i]);
			}
			
			if(MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "Multiplayer")
			{
				MultiplayerList.Add(MissionList[i]);
			}
		}

		ObscuredInt QuickFightsDone = ObscuredPrefs.GetInt("QuickFightsDone");
		ObscuredInt TournamentDone = ObscuredPrefs.GetInt("TournamentDone");
		ObscuredInt ChallangeDone = ObscuredPrefs.GetInt("ChallangeDone");
		ObscuredInt SpecialDone = ObscuredPrefs.GetInt("SpecialDone");
		ObscuredInt MultiplayerDone = ObscuredPrefs.GetInt("MultiplayerDone");

		// Passing done+1 means a category is checked only while its done count is below its
		// mission count; with 5 QuickFight missions and 5 done, 6 > 5 skips the whole list.
		MissionCheck(QuickFightList,QuickFightsDone+1);
		MissionCheck(TournamentList,TournamentDone+1);
		MissionCheck(ChallangeList,ChallangeDone+1);
		MissionCheck(SpecialList,SpecialDone+1);
		MissionCheck(MultiplayerList,MultiplayerDone+1);
	}


	/// <summary>
	/// Checks each mission in one category against this fight and pays out those whose every set
	/// condition was met. Progress is saved under MissionName.txt with the prefab name as tag: 999
	/// for finished in-a-row missions, a running win count for unfinished ones, and 1 for finished
	/// single-fight missions.
	/// </summary>
	public void MissionCheck(List<GameObject> MissionListSend,int MaxCount)
	{
		string Gamemode_String = ES2.Load<string>("Current_GameMode.txt?tag=Name");

		if(MaxCount <= MissionListSend.Count)
		{
			for(int i =0;i<MissionListSend.Count;i++)
			{
				// A mission is skipped when its saved value is 999, or when it is a single-fight
				// mission with any saved value.
				CalcIt = true;
				if(ES2.Exists("MissionName.txt?tag="+MissionListSend[i].name))
				{
					Get_Wins_Of_This_Mission_Int2 = ES2.Load<int> ("MissionName.txt?tag="+MissionListSend[i].name);
				}
				if(ES2.Exists("MissionName.txt?tag="+MissionListSend[i].name) && Get_Wins_Of_This_Mission_Int2 == 999)
				{
					CalcIt=false;
				}
				if(ES2.Exists("MissionName.txt?tag="+MissionListSend[i].name) && MissionListSend[i].GetComponent<MissionPrefab>().In_A_Row == false)
				{
					CalcIt=false;
				}
				
				if(CalcIt)
				{
					// Both tallies are reset for each mission; the block below counts how many
					// conditions the mission sets.
					MissionConditionsInt = 0;
					CondtionsInMissionInt = 0;
					
					if(MissionListSend[i].GetComponent<MissionPrefab>().WinningBy_KO_Bool)
					{
						CondtionsInMissionInt++;
					}
					
					if(MissionListSend[i].GetComponent<MissionPrefab>().WinningBy_Points_Bool)
					{
						CondtionsInMissionInt++;
					}
					
					if(MissionListSend[i].GetComponent<MissionPrefab>().WinningBy_Submission_Bool)
					{
						CondtionsInMissionInt++;
					}
					
					// Game_Modes is called before GameModeString is read, both for the count here
					// and for the match below.
					MissionListSend[i].GetComponent<MissionPrefab>().Game_Modes();
					if(MissionListSend[i].GetComponent<MissionPrefab>().GameModeString != "None")
					{
						CondtionsInMissionInt++;
					}
					if(MissionListSend[i].GetComponent<MissionPrefab>().YourFighterName != string.Empty)
					{
						CondtionsInMissionInt++;
					}
					if(MissionListSend[i].GetComponent<MissionPrefab>().OpponentName != string.Empty)
					{
						CondtionsInMissionInt++;
					}
					if(MissionListSend[i].GetComponent<MissionPrefab>().Your_TotalStrength_Advantage != 0)
					{
						CondtionsInMissionInt++;
					}
					if(MissionListSend[i].GetComponent<MissionPrefab>().PercentageMoreHits != 0)
					{
						CondtionsInMissionInt++;
					}
					
					// From here, counts the conditions this fight met. A mission asking for a KO
					// win in HW_Tournament sets 2 conditions; a KO win in that mode meets 2 and
					// completes it, while a points win meets only 1.
					if(MissionListSend[i].GetComponent<MissionPrefab>().WinningBy_KO_Bool && YouWonByKOBool)
					{
						MissionConditionsInt++;
					}
					
					if(MissionListSend[i].GetComponent<MissionPrefab>().WinningBy_Points_Bool && YouWonByPointsBool)
					{
						MissionConditionsInt++;
					}
					
					if(MissionListSend[i].GetComponent<MissionPrefab>().WinningBy_Submission_Bool && YouWonBySubmissionBool)
					{
						MissionConditionsInt++;
					}
					
					if(MissionListSend[i].GetComponent<MissionPrefab>().GameModeString == Gamemode_String)
					{
						MissionConditionsInt++;
					}
					
					if(GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player1.Name == MissionListSend[i].GetComponent<MissionPrefab>().YourFighterName)
					{
						MissionConditionsInt++;
					}
					
					if(GameLogicGO.GetComponent<SpawnScript>().Script_Prefab_Player2.Name == MissionListSend[i].GetComponent<MissionPrefab>().OpponentName)
					{
						MissionConditionsInt++;
					}
					
					if(MissionListSend[i].GetComponent<MissionPrefab>().Your_TotalStrength_Advantage != 0)
					{
						// The strength condition holds when the opponent's strength plus the
						// mission's advantage exceeds the player's, for example 900 + 200 > 1000.
						if(GameLogicGO.GetComponent<SpawnScript>().TotalStrengthP2 + MissionListSend[i].GetComponent<MissionPrefab>().Your_TotalStrength_Advantage > GameLogicGO.GetComponent<SpawnScript>().TotalStrengthP1)
						{
							MissionConditionsInt++;
						}
					}
					
					float PercentageMoreHits = MissionListSend[i].GetComponent<MissionPrefab>().PercentageMoreHits;
					if(PercentageMoreHits != 0)
					{
						// Hits condition: player 1's punches, raised by the percentage, must reach
						// player 2's; 10 punches with 20 gives 12, so it holds against up to 12.
						// These are the raw counts, read before ShowWinBoard clamps player 2's.
						float Extra_Hits_FromPercentage = (float)Player1TotalPunches + ((float)Player1TotalPunches*(PercentageMoreHits/100f));
						if(Extra_Hits_FromPercentage >= Player2TotalPunches)
						{
							MissionConditionsInt++;
						}
					}
					
					if(CondtionsInMissionInt == MissionConditionsInt)
					{
						// For an in-a-row mission, the first qualifying win saves 1 and each later
						// one adds 1. Reaching Wins_In_A_Row saves 999 and pays gold, boosts and
						// ability points, so with 3 required, the third win pays.
						if(MissionListSend[i].GetComponent<MissionPrefab>().In_A_Row == true)
						{
							if(ES2.Exists("MissionName.txt?tag="+MissionListSend[i].name))
							{
								int Get_Wins_Of_This_Mission_Int = ES2.Load<int> ("MissionName.txt?tag="+MissionListSend[i].name);
								Get_Wins_Of_This_Mission_Int = Get_Wins_Of_This_Mission_Int+1;
								ES2.Save(Get_Wins_Of_This_Mission_Int,"MissionName.txt?tag="+MissionListSend[i].name);
								if(Get_Wins_Of_This_Mission_Int == MissionListSend[i].GetComponent<MissionPrefab>().Wins_In_A_Row)
								{
									ES2.Save(999,"MissionName.txt?tag="+MissionListSend[i].name);
									
									MissionBorderGO.SetActive(true);
									GoldMIssionText.text = MissionListSend[i].GetComponent<MissionPrefab>().RewardGold.ToString();
									BoostMissionText.text = MissionListSend[i].GetComponent<MissionPrefab>().RewardBoost.ToString();
									AbilityText.text = MissionListSend[i].GetComponent<MissionPrefab>().RewardAbiilityPoints.ToString();
									
									ObscuredInt Show_Abillity_Points = ObscuredPrefs.GetInt("AbillityPoints");
									Show_Abillity_Points = Show_Abillity_Points+MissionListSend[i].GetComponent<MissionPrefab>().RewardAbiilityPoints;
									ObscuredPrefs.SetInt("AbillityPoints",Show_Abillity_Points);
									
									ObscuredInt Show_Boosts = ObscuredPrefs.GetInt("Boosts");
									Show_Boosts = Show_Boosts+MissionListSend[i].GetComponent<MissionPrefab>().RewardBoost;
									ObscuredPrefs.SetInt("Boosts",Show_Boosts);
									
									ObscuredInt Gold_Get = ObscuredPrefs.GetInt("Gold");
									Gold_Get = Gold_Get + MissionListSend[i].GetComponent<MissionPrefab>().RewardGold;
									ObscuredPrefs.SetInt("Gold",Gold_Get);
									
									StartCoroutine(DelayHide());
								}
							}
							else
							{
								//We won 1 matche towards this reward... maybe 2 next time, 3 another time...
								Debug.Log("MISSION COMPLETED Step " + MissionListSend[i].name);
								ES2.Save(1,"MissionName.txt?tag="+MissionListSend[i].name);
							}
						}
						else
						{
							//One match is enough for this reward.
							if(!ES2.Exists("MissionName.txt?tag="+MissionListSend[i].name))
							{
								// A single-fight mission pays once, plays the cash sound and saves
								// 1 so it is skipped from then on.
								Debug.Log("MISSION COMPLETE " + MissionListSend[i].name);
								ES2.Save(1,"MissionName.txt?tag="+MissionListSend[i].name);
								
								CashSoundFunc();
								MissionBorderGO.SetActive(true);
								GoldMIssionText.text = MissionListSend[i].GetComponent<MissionPrefab>().RewardGold.ToString();
								BoostMissionText.text = MissionListSend[i].GetComponent<MissionPrefab>().RewardBoost.ToString();
								AbilityText.text = MissionListSend[i].GetComponent<MissionPrefab>().RewardAbiilityPoints.ToString();
								
								ObscuredInt Show_Abillity_Points = ObscuredPrefs.GetInt("AbillityPoints");
								Show_Abillity_Points = Show_Abillity_Points+MissionListSend[i].GetComponent<MissionPrefab>().RewardAbiilityPoints;
								ObscuredPrefs.SetInt("AbillityPoints",Show_Abillity_Points);
								
								ObscuredInt Show_Boosts = ObscuredPrefs.GetInt("Boosts");
								Show_Boosts = Show_Boosts+MissionListSend[i].GetComponent<MissionPrefab>().RewardBoost;
								ObscuredPrefs.SetInt("Boosts",Show_Boosts);
								
								ObscuredInt Gold_Get = ObscuredPrefs.GetInt("Gold");
								Gold_Get = Gold_Get + MissionListSend[i].GetComponent<MissionPrefab>().RewardGold;
								ObscuredPrefs.SetInt("Gold",Gold_Get);
								
								StartCoroutine(DelayHide());
							}
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Hides the mission popup after 1.5 seconds; when several missions pay in one check, the first
	/// timer hides it for all of them.
	/// </summary>
	IEnumerator DelayHide()
	{
		yield return new WaitForSeconds(1.5f);
		MissionBorderGO.SetActive(false);
	}

	/// <summary>
	/// Advances saved progress after a win for career, the four challenge modes and the four
	/// tournament modes; other modes, such as QuickFight and Multiplayer, change nothing here.
	/// Progress moves only when the opponent's stage equals the saved stage, so replaying an
	/// earlier opponent keeps the stage where it is.
	/// </summary>
	private void CheckGameMode()
	{
		string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");

		if(GameModeString == "Career")			//Career Sucess
		{
			// Career stage is keyed by the current career fighter's name. Advancing adds 20
			// ability points and sets ShowAbillity to 1; with no saved stage, the first win saves
			// stage 1 without points.
			string YourStringInt = ObscuredPrefs.GetString("Current_Career_Fighter");
			if(ES2.Exists(YourStringInt + "Career.txt?tag=CareerStage"))
			{
				int TempStageInt = ES2.Load<int>(YourStringInt+ "Career.txt?tag=CareerStage");

				if(ObscuredPrefs.GetInt("My_Selected_Opponent_Career_Stage") == TempStageInt)
				{
					TempStageInt = TempStageInt+1;
					ES2.Save(TempStageInt,YourStringInt + "Career.txt?tag=CareerStage");
					ObscuredInt Show_Abillity_Points = ObscuredPrefs.GetInt("AbillityPoints");
					Show_Abillity_Points = Show_Abillity_Points+20;
					ObscuredPrefs.SetInt("AbillityPoints",Show_Abillity_Points);
					ObscuredPrefs.SetInt("ShowAbillity",1);
				}
			}
			else
			{
				int TempStageInt = 1;
				ES2.Save(TempStageInt,YourStringInt + "Career.txt?tag=CareerStage");
			}
		}


		// Challenge: a matching win raises the stage by one. Reaching 7 pays the gold prize,
		// deletes the run's Name and Stage keys and sets the completion flag, so beating the
		// stage-6 opponent at stage 6 saves 7 and finishes the run. A win with no saved stage only
		// saves 1.
		if(GameModeString == "LW_Challenge")			//Challenge Success
		{
			if(ES2.Exists ("Challenge_Stage_LW.txt?tag=Stage")) 
			{
				YourStageInt = ES2.Load<int> ("Challenge_Stage_LW.txt?tag=Stage");
				if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage") == YourStageInt) 
				{
					YourStageInt ++;
					ES2.Save (YourStageInt, "Challenge_Stage_LW.txt?tag=Stage");
					if(YourStageInt>=7)
					{
						CalcGoldPrice();
						ES2.Delete("MY_Challange_Lightweight.txt?tag=Name");
						ES2.Delete("Challenge_Stage_LW.txt?tag=Stage");
						ObscuredPrefs.SetInt("Complete_LW_Challenge",1);
					}
				}
			} 
			else 
			{
				YourStageInt = 1;
				ES2.Save (YourStageInt, "Challenge_Stage_LW.txt?tag=Stage");
			}
		}

		// Same steps as the lightweight challenge, using the MW keys.
		if(GameModeString == "MW_Challenge")			//Challenge Success
		{
			if(ES2.Exists ("Challenge_Stage_MW.txt?tag=Stage")) 
			{
				YourStageInt = ES2.Load<int> ("Challenge_Stage_MW.txt?tag=Stage");
				if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage") == YourStageInt) 
				{
					YourStageInt ++;
					ES2.Save (YourStageInt, "Challenge_Stage_MW.txt?tag=Stage");
					if(YourStageInt>=7)
					{
						CalcGoldPrice();
						ES2.Delete("MY_Challange_Middleweight.txt?tag=Name");
						ES2.Delete("Challenge_Stage_MW.txt?tag=Stage");
						ObscuredPrefs.SetInt("Complete_MW_Challenge",1);
					}
				}
			} 
			else 
			{
				YourStageInt = 1;
				ES2.Save (YourStageInt, "Challenge_Stage_MW.txt?tag=Stage");
			}
		}

		// Same steps as the lightweight challenge, using the HW keys.
		if(GameModeString == "HW_Challenge")			//Challenge Success
		{
			if(ES2.Exists ("Challenge_Stage_HW.txt?tag=Stage")) 
			{
				YourStageInt = ES2.Load<int> ("Challenge_Stage_HW.txt?tag=Stage");
				if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage") == YourStageInt) 
				{
					YourStageInt ++;
					ES2.Save (YourStageInt, "Challenge_Stage_HW.txt?tag=Stage");
					if(YourStageInt>=7)
					{
						CalcGoldPrice();
						ES2.Delete("MY_Challange_Heavyweight.txt?tag=Name");
						ES2.Delete("Challenge_Stage_HW.txt?tag=Stage");
						ObscuredPrefs.SetInt("Complete_HW_Challenge",1);
					}
				}
			} 
			else 
			{
				YourStageInt = 1;
				ES2.Save (YourStageInt, "Challenge_Stage_HW.txt?tag=Stage");
			}
		}

		// Same steps as the lightweight challenge, using the Rumble keys.
		if(GameModeString == "Rumble_Challenge")		//Challenge Success
		{
			if(ES2.Exists ("Challenge_Stage_Rumble.txt?tag=Stage")) 
			{
				YourStageInt = ES2.Load<int> ("Challenge_Stage_Rumble.txt?tag=Stage");
				if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage") == YourStageInt) 
				{
					YourStageInt ++;
					ES2.Save(YourStageInt, "Challenge_Stage_Rumble.txt?tag=Stage");
					if(YourStageInt>=7)
					{
						CalcGoldPrice();
						ES2.Delete("MY_Challange_Rumble.txt?tag=Name");
						ES2.Delete("Challenge_Stage_Rumble.txt?tag=Stage");
						ObscuredPrefs.SetInt("Complete_Rumble_Challenge",1);
					}
				}
			} 
			else 
			{
				YourStageInt = 1;
				ES2.Save (YourStageInt, "Challenge_Stage_Rumble.txt?tag=Stage");
			}
		}

		// Tournament: same pattern, but the run ends at stage 3, and TournamentGoldBool is set
		// first so CalcGoldPrice halves the prize.
		if(GameModeString == "LW_Tournament")			//Tournament Success
		{
			if(ES2.Exists ("Tournament_Stage_LW.txt?tag=Stage")) 
			{
				YourStageInt = ES2.Load<int> ("Tournament_Stage_LW.txt?tag=Stage");
				if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage_Tournament") == YourStageInt) 
				{
					YourStageInt ++;
					ES2.Save (YourStageInt, "Tournament_Stage_LW.txt?tag=Stage");

					if(YourStageInt>=3)
					{
						TournamentGoldBool=true;
						CalcGoldPrice();
						ES2.Delete("MY_Tournament_Lightweight.txt?tag=Name");
						ES2.Delete("Tournament_Stage_LW.txt?tag=Stage");
						ObscuredPrefs.SetInt("Complete_Tournamnet_LW",1);
					}
				}
			} 
			else 
			{
				YourStageInt = 1;
				ES2.Save (YourStageInt, "Tournament_Stage_LW.txt?tag=Stage");
			}

		}

		// Same steps as the lightweight tournament, using the MW keys.
		if(GameModeString == "MW_Tournament")			//Tournament Success
		{
			if(ES2.Exists ("Tournament_Stage_MW.txt?tag=Stage")) 
			{
				YourStageInt = ES2.Load<int> ("Tournament_Stage_MW.txt?tag=Stage");
				if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage_Tournament") == YourStageInt) 
				{
					YourStageInt ++;
					ES2.Save (YourStageInt, "Tournament_Stage_MW.txt?tag=Stage");
					if(YourStageInt>=3)
					{
						TournamentGoldBool=true;
						CalcGoldPrice();
						ES2.Delete("MY_Tournament_Middleweight.txt?tag=Name");
						ES2.Delete("Tournament_Stage_MW.txt?tag=Stage");
						ObscuredPrefs.SetInt("Complete_Tournamnet_MW",1);
					}
				}
			} 
			else 
			{
				YourStageInt = 1;
				ES2.Save (YourStageInt, "Tournament_Stage_MW.txt?tag=Stage");
			}
		}

		// Same steps as the lightweight tournament, using the HW keys.
		if(GameModeString == "HW_Tournament")			//Tournament Success
		{
			if(ES2.Exists ("Tournament_Stage_HW.txt?tag=Stage")) 
			{
				YourStageInt = ES2.Load<int> ("Tournament_Stage_HW.txt?tag=Stage");
				if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage_Tournament") == YourStageInt) 
				{
					YourStageInt ++;
					ES2.Save (YourStageInt, "Tournament_Stage_HW.txt?tag=Stage");
					if(YourStageInt>=3)
					{
						TournamentGoldBool=true;
						CalcGoldPrice();
						ES2.Delete("MY_Tournament_Heavyweight.txt?tag=Name");
						ES2.Delete("Tournament_Stage_HW.txt?tag=Stage");
						ObscuredPrefs.SetInt("Complete_Tournamnet_HW",1);
					}
				}
			} 
			else 
			{
				YourStageInt = 1;
				ES2.Save (YourStageInt, "Tournament_Stage_HW.txt?tag=Stage");
			}
		}

		// Same steps as the lightweight tournament, using the Rumble keys.
		if(GameModeString == "Rumble_Tournament")		//Tournament Success
		{
			if(ES2.Exists ("Tournament_Stage_Rumble.txt?tag=Stage")) 
			{
				YourStageInt = ES2.Load<int> ("Tournament_Stage_Rumble.txt?tag=Stage");
				if (ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage_Tournament") == YourStageInt) 
				{
					YourStageInt ++;
					ES2.Save (YourStageInt, "Tournament_Stage_Rumble.txt?tag=Stage");
					if(YourStageInt>=3)
					{
						TournamentGoldBool=true;
						CalcGoldPrice();
						ES2.Delete("MY_Tournament_Rumble.txt?tag=Name");
						ES2.Delete("Tournament_Stage_Rumble.txt?tag=Stage");
						ObscuredPrefs.SetInt("Complete_Tournamnet_Rumble",1);
					}
				}
			} 
			else 
			{
				YourStageInt = 1;
				ES2.Save (YourStageInt, "Tournament_Stage_Rumble.txt?tag=Stage");
			}
		}

	}
}
