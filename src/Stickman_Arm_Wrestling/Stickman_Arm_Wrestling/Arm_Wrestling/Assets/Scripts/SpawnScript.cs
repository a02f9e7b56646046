/*
 * Sets up both fighters for a match when the scene's Awake runs. Player 1 comes from a saved
 * custom fighter or from a Resources prefab. Player 2 comes from a prefab whose stats the current
 * game mode may rescale. Derived health, energy, damage, defence, speed and dodge values are
 * written into the HealthScript, Tackle, InputScript and AICombat components of the two player
 * objects. Each fighter's mesh prefab is instantiated, parented under its player and given the
 * animator avatar, and the player's collider, arm, leg and head objects are reparented onto its
 * bones. Player 1 must be built before player 2, because player 2's challenge and tournament
 * scaling reads TotalStrengthP1.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

/// <summary>
/// Holds the scene references for both players. The public part objects are reparented onto the
/// spawned mesh bones, and the dummy rig and mesh objects are destroyed once the real meshes exist.
/// </summary>
public class SpawnScript : MonoBehaviour {

	/// <summary>
	/// Every Text in this array receives player 1's surname with its digits stripped; Player2Text
	/// gets the opponent's surname the same way.
	/// </summary>
	public Text[] Player1Text;
	public Text[] Player2Text;

	public GameObject Player1;
	public GameObject Player2;

	public GameObject Player1_Dummy_Rig;
	public GameObject Player2_Dummy_Rig;

	public GameObject Player1_Dummy_Mesh;
	public GameObject Player2_Dummy_Mesh;

	public GameObject LowerLegLegPlayer1_Left;
	public GameObject LowerLegPassivPlayer1_Left;
	public GameObject LowerLegLegPlayer1_Right;
	public GameObject LowerLegPassivPlayer1_Right;
	public GameObject LeftArmPlayer1;
	public GameObject RightArmPlayer1;
	public GameObject HeadPlayer1;
	public GameObject BodyColliderPlayer1;
	public GameObject WaterDropsPlayer1;
	public GameObject BloodDropsPlayer1;
		
	/// <summary>
	/// Attached to player 1's right-hand bone with a fixed local pose by both player 1 builders;
	/// player 2 gets no such object.
	/// </summary>
	public GameObject GlasGO;

	public GameObject LowerLegLeg_Player2_Left;
	public GameObject LowerLegPassiv_Player2_Left;
	public GameObject LowerLegLeg_Player2_Right;
	public GameObject LowerLegPassiv_Player2_Right;
	public GameObject LeftArm_Player2;
	public GameObject RightArm_Player2;
	public GameObject Head_Player2;
	public GameObject BodyCollider_Player2;
	public GameObject WaterDrops_Player2;
	public GameObject BloodDrops_Player2;


	public Image Winboard_FlagPlayer1;
	public Image Winboard_FlagPlayer2;

	/// <summary>
	/// Filled from each fighter's five stats when that player is built. Awake divides one total by
	/// the other, so both must be set first. Player 2's total includes OverallMultiplicator and is
	/// capped at 14000.
	/// </summary>
	public float TotalStrengthP1;
	public float TotalStrengthP2;

	/// <summary>
	/// When set, Awake loads fixed fighters, takes no entry fee, assigns no flags and skips the
	/// multiplayer overrides.
	/// </summary>
	public bool TutorialBool;

	StartScript startscript;

	Tackle Player2TackleScript;
	Tackle Player1TackleScript;

	HealthScript playe1healthscript;
	HealthScript playe2healthscript;

	Animator player1Animator;
	Animator player2Animator;

	InputScript player1Inputscript;
	InputScript player2Inputscript;

	AICombat player2AIcombat;

	/// <summary>
	/// Set in Awake only when the saved mode is Multiplayer outside the tutorial; CreatePlayer2
	/// reads it to load the saved opponent and its Fake_ stats.
	/// </summary>
	public bool MultiplayerBool;

	public GameObject Player1_Prefab_GO;

	public CornerMiniGame AI_CornerMinigame;

	/// <summary>
	/// Random roll drawn anew in each MultiPlayer_Strength case to choose player 2's AIMovement
	/// stance.
	/// </summary>
	int Agressiv;

	public FighterStats Script_Prefab_Player1;
	public FighterStats Script_Prefab_Player2;

	public Transform HairTestGO;

	/// <summary>
	/// Indexed by the saved MultiplayerEvent value, so it needs an entry for every event index that
	/// can be saved; an index past the end throws when the fee is taken.
	/// </summary>
	public List<int> EntyFee_Int = new List<int>();


	/// <summary>
	/// 1.1 on every tenth career stage and 1 otherwise. It scales player 2's damage, block chance,
	/// defence and total strength, and MultiPlayer_Strength reads it again.
	/// </summary>
	float OverallMultiplicator;


	/// <summary>
	/// Stays null when no game mode has been saved, so none of the challenge or tournament
	/// comparisons match.
	/// </summary>
	string CheckGameMode;
	bool ChallangeBool;
	bool TournamentBool;

	/// <summary>
	/// Player 2's working stats. They start as prefab values, are replaced by Fake_ prefs in
	/// multiplayer, and become scaled prefab values in career, challenge or tournament mode.
	/// </summary>
	float HealthP2;
	float PowerP2;
	float DefenceP2;
	float SpeedP2;
	float StaminaP2;

	/// <summary>
	/// One-match percentage boost read from player 1's save file; the saved value is zeroed right
	/// after reading.
	/// </summary>
	int Load_All_Boosts;

	/// <summary>
	/// Runs the whole spawn in order: caches components, charges the multiplayer fee, builds both
	/// players, balances step counts, aggression, speeds and scale from the two results, applies
	/// the multiplayer overrides, then removes the dummies.
	/// </summary>
	void Awake () {

		player2AIcombat = Player2.GetComponent<AICombat> ();

		Player1TackleScript = Player1.GetComponent<Tackle> ();
		Player2TackleScript = Player2.GetComponent<Tackle> ();

		playe1healthscript = Player1.GetComponent<HealthScript> ();
		playe2healthscript = Player2.GetComponent<HealthScript> ();

		startscript = GetComponent<StartScript> ();

		player1Animator = Player1.GetComponent<Animator> ();
		player2Animator = Player2.GetComponent<Animator> ();

		player1Inputscript = Player1.GetComponent<InputScript> ();
		player2Inputscript = Player2.GetComponent<InputScript> ();

		if (ES2.Exists ("Current_GameMode.txt?tag=Name")) {
			string CurrentGameMode = ES2.Load<string> ("Current_GameMode.txt?tag=Name");

			if (CurrentGameMode == "Multiplayer") {

				if (!TutorialBool) {

					MultiplayerBool = true;


					// Gold is read, reduced by the fee for the saved MultiplayerEvent index, and
					// written back before any fighter is built.
					int Gold = ObscuredPrefs.GetInt ("Gold");

					Gold -= EntyFee_Int [ObscuredPrefs.GetInt ("MultiplayerEvent")];

					ObscuredPrefs.SetInt ("Gold", Gold);
				}
			}
		}





		if (!TutorialBool) {

			// A name listed under the ALL_MY_FIGHTERS file is built from its saved stats; any
			// other name is loaded as a Resources prefab of that name. Player 2 always comes from
			// a prefab.
			string Player1string = ObscuredPrefs.GetString ("Player1");
			string Player2string = ObscuredPrefs.GetString ("Player2");

		

			if (ES2.Exists ("ALL_MY_FIGHTERS.txt?tag=" + Player1string)) {


				// This instance is kept in Player1_Prefab_GO because its FighterStats becomes
				// Script_Prefab_Player1. The saved values are written onto it before
				// Create_Your_Player reads them.
				Player1_Prefab_GO = Instantiate (Resources.Load ("Fighters/" + Player1string, typeof(GameObject)), transform.position, transform.rotation) as GameObject;

				Load_Saved_PlayerStats_To_GO (Player1_Prefab_GO, Player1string);

				Create_Your_Player (Player1_Prefab_GO);

				// Moves are loaded only after the fighter is built, so Script_Prefab_Player1 is
				// already assigned when Load_Moves receives it.
				GetComponent<Load_Moves> ().Load_MY_Fighter (Script_Prefab_Player1, Player1, Player2, false);
			} else {

				CreatePlayer1 (Player1string);

                Debug.Log(Player1string);

				GetComponent<Load_Moves> ().Load_CustomFighter (Script_Prefab_Player1, Player1, Player2, false);

			}
			CreatePlayer2 (Player2string);

		} else {
			
			// The tutorial always uses these two fixed prefab names regardless of the saved
			// Player1 and Player2 strings.
			CreatePlayer1 ("Konor");
			GetComponent<Load_Moves> ().Load_CustomFighter (Script_Prefab_Player1, Player1, Player2, false);

			CreatePlayer2 ("Hose");
			GetComponent<Load_Moves> ().Load_CustomFighter (Script_Prefab_Player1, Player1, Player2, false);

		}



		// WARMVOER ----Entferne warmover wenn ein schwergewicht dabei ist das nicht schnell genug ist

		if (Script_Prefab_Player1.WeightClassString == "Heavyweight") {
			// The second removal runs on the already shortened list, so it removes the entry that
			// was originally at index 3. The list needs at least four entries here.
			startscript.WarmingUpList.RemoveAt (1);
			startscript.WarmingUpList.RemoveAt (2);

		}


		// CELEBRATION ----Entferne big celebration wenn ein schwergewicht dabei ist das nicht schnell genug ist

		if (Script_Prefab_Player1.WeightClassString != "Heavyweight") {
			// These four checks run in sequence and the false assignments come last.
			// BigCelebrationBool therefore ends true only when neither fighter is Heavyweight.
			GetComponent<Ending> ().BigCelebrationBool = true;
		}


		if (Script_Prefab_Player2.WeightClassString != "Heavyweight") {
			GetComponent<Ending> ().BigCelebrationBool = true;
		}



		if (Script_Prefab_Player1.WeightClassString == "Heavyweight") {
			GetComponent<Ending> ().BigCelebrationBool = false;
		}

		if (Script_Prefab_Player2.WeightClassString == "Heavyweight") {
			GetComponent<Ending> ().BigCelebrationBool = false;
		}



		// HEALTH/STAMINA

		float OverallPower_differenceP1 = TotalStrengthP1 / TotalStrengthP2;

		// Each ratio is capped at 3, so a fighter more than three times stronger gains nothing
		// more. A zero opposing total gives an infinite float ratio, which this cap also reduces
		// to 3.
		if (OverallPower_differenceP1 > 3f) {
			OverallPower_differenceP1 = 3f;


		}


		float OverallPower_differenceP2 = TotalStrengthP2 / TotalStrengthP1;

		if (OverallPower_differenceP2 > 3f) {

			OverallPower_differenceP2 = 3f;

		}

		// Example: totals 4000 and 2000 give ratios 2 and 0.5. Player 1 gets 11 + (int)(12*0.4*2)
		// = 11 + 9 = 20 steps, and player 2 gets 11 + (int)(12*0.2*0.5) = 11 + 1 = 12.
		playe1healthscript.MaxStepsCounter = 11 + (int)(12f * TotalStrengthP1 / 10000f * OverallPower_differenceP1);

		playe2healthscript.MaxStepsCounter = 11 + (int)(12f * TotalStrengthP2 / 10000f* OverallPower_differenceP2);


		// AGRESSION 

		float OverallPower_differenceP2_forAgression = TotalStrengthP2 / 3000f;

		// The AI's total divided by 3000 is capped at 1.35, so MoreAgressivF lies at or below 2.7.
		// For example, a total of 3000 gives 1 and therefore 2.0.
		if (OverallPower_differenceP2_forAgression > 1.35f) {

			OverallPower_differenceP2_forAgression = 1.35f;

		}

		player2AIcombat.MoreAgressivF = (2f * OverallPower_differenceP2_forAgression);


		// SPEED


		float CalcP2Speed = 0.9f + 0.2f * Script_Prefab_Player2.Speed / 2000f;

		// Player 2's speed factor is never below 1.1. A Speed of 1000 gives 0.9 + 0.1 = 1.0, which
		// is raised to 1.1; only Speed above 4000 exceeds the floor.
		if (CalcP2Speed < 1.1f) {

			CalcP2Speed = 1.1f;
		}
		// This reads the prefab's raw Speed, while CreatePlayer2 computed its own factor from the
		// possibly scaled SpeedP2.
		Player1TackleScript.Player2SpeedF = CalcP2Speed;



		float CalcP1Speed = 0.9f + 0.2f * Script_Prefab_Player1.Speed / 2000f;

		// Player 1's speed factor is capped at 1, so any Speed of 1000 or more lands at exactly 1.
		// Player 1 therefore never outruns player 2's minimum of 1.1.
		if (CalcP1Speed > 1f) {
			CalcP1Speed = 1f;
		}

		Player2TackleScript.Player1SpeedF = CalcP1Speed;
		player2AIcombat.Player1SpeedF = CalcP1Speed;


		//HEIGHT
		float CheckDifference = Script_Prefab_Player1.Height - Script_Prefab_Player2.Height;
		// Absolute height difference. Height is loaded as a whole number, so any unequal pair
		// exceeds 0.15 and takes the adjusting branch.
		if (CheckDifference < 0f) {
			CheckDifference = CheckDifference * -1f;
		}	

		if (CheckDifference > 0.15f) {
						if (Script_Prefab_Player1.Height < Script_Prefab_Player2.Height) {

				// Player 1 keeps its own height while player 2 is pulled toward it by diff/1.75.
				// Example: 180 versus 200 gives diff 20, so player 2 is scaled as 200 - 11.43 =
				// 188.57.
				float Player1scaleF = 0.005479452f * (Script_Prefab_Player1.Height);
				float Player2scaleF = 0.005479452f * (Script_Prefab_Player2.Height - (CheckDifference / 1.75f));
				Player1.transform.localScale = new Vector3 (Player1scaleF, Player1scaleF, Player1scaleF);
				Player2.transform.localScale = new Vector3 (Player2scaleF, Player2scaleF, Player2scaleF);

			} else {

				// Same pull in the other direction: with player 1 at 200 and player 2 at 180,
				// player 2 is scaled as 180 + 11.43 = 191.43.
				float Player1scaleF = 0.005479452f * (Script_Prefab_Player1.Height);
				float Player2scaleF = 0.005479452f * (Script_Prefab_Player2.Height + (CheckDifference / 1.75f));
				Player1.transform.localScale = new Vector3 (Player1scaleF, Player1scaleF, Player1scaleF);
				Player2.transform.localScale = new Vector3 (Player2scaleF, Player2scaleF, Player2scaleF);
			}
				} else {

			float Player1scaleF = 0.005479452f * (Script_Prefab_Player1.Height);
			Player1.transform.localScale = new Vector3 (Player1scaleF, Player1scaleF, Player1scaleF);
			float Player2scaleF = 0.005479452f * (Script_Prefab_Player2.Height);
			Player2.transform.localScale = new Vector3 (Player2scaleF, Player2scaleF, Player2scaleF);
		}




		// Both Tackle scripts and StartScript get both idle values, but only player 2's animator
		// receives its IdleFloat here.
		Player1TackleScript.Player1_IdleFloat = Script_Prefab_Player1.IdleFloat;
		Player2TackleScript.Player1_IdleFloat = Script_Prefab_Player1.IdleFloat;

		player2Animator.SetFloat ("IdleFloat", Script_Prefab_Player2.IdleFloat);

		Player1TackleScript.Player2_IdleFloat = Script_Prefab_Player2.IdleFloat;
		Player2TackleScript.Player2_IdleFloat = Script_Prefab_Player2.IdleFloat;

		startscript.Player1_IdleFloat = Script_Prefab_Player1.IdleFloat;
		startscript.Player2_IdleFloat = Script_Prefab_Player2.IdleFloat;






		// The multiplayer overrides run after both players are built, so they replace values that
		// CreatePlayer2 and the balancing steps above set.
		if (ES2.Exists ("Current_GameMode.txt?tag=Name")) {
			string CurrentGameMode = ES2.Load<string> ("Current_GameMode.txt?tag=Name");

			if (CurrentGameMode == "Multiplayer") {

				if (!TutorialBool) {

					player2AIcombat.MultiplayerBool = true;

					// Dodging is turned off for both sides in multiplayer, overriding the
					// speed-based chances set while building each player.
					player2Inputscript.DodgeChance = 00f;
					player1Inputscript.DodgeChance = 00f;

					int MultiPlayer_StrengthLevel = ObscuredPrefs.GetInt ("MultiplayerEvent");

					MultiPlayer_Strength (MultiPlayer_StrengthLevel);


					// Set after CreatePlayer2 chose neededSpecialPunches and GroundFighterInt from
					// the prefab's percentage, so those two stay as computed from the prefab.
					player2AIcombat.RandomGroundF = 70F;

				
				}//if not tutorial

			}
		}



		// The dummy rigs and meshes are removed only at the end, after the real mesh prefabs have
		// been parented and the parts moved onto their bones.
		Destroy(Player1_Dummy_Rig);
		Destroy(Player2_Dummy_Rig);

		Destroy (Player1_Dummy_Mesh);
		Destroy (Player2_Dummy_Mesh);

	}



	/// <summary>
	/// Retunes player 2's AI and damage for a multiplayer event level. It needs CreatePlayer2's
	/// PowerP2, SpeedP2, TotalStrengthP2 and OverallMultiplicator to be set already.
	/// </summary>
	void MultiPlayer_Strength(int strengthInt){

		AI_CornerMinigame.Multiplayerbool = true;
		Player2.GetComponent<HealthScript> ().Multiplayerbool = true;
		Player1.GetComponent<InputScript> ().Multiplayerbool = true;


		// Level 3 gives 0.45 + 0.9 = 1.35, replacing the strength-based value Awake set earlier.
		player2AIcombat.MoreAgressivF = 0.45f + 0.3f * strengthInt;


		// Both divisions are integer. The first term adds 0 to 7 per level and the second adds 0
		// to 29; for example, rolls 420 and 155 at level 3 add 4*3 + 15 = 27.
		player2AIcombat.Blockchance = player2AIcombat.Blockchance + (Random.Range (0, 750) / 100 * strengthInt + Random.Range (0, 300) / 10);
	

		Player2.GetComponent<HealthScript> ().critcialMultiplayerregen = 0.025f * strengthInt;

		// Example: PowerP2 and SpeedP2 at 2000, multiplicator 1 and level 2 give (0.1 + 1 + 0.5) *
		// 0.85 * 3 * 1.05 = 4.284.
		float multiDmgF = ((0.1f + 1f * PowerP2 / 2000f + (1f * PowerP2 / 2000f * 0.5f * SpeedP2 / 2000f)) * 0.85f * OverallMultiplicator) * 3f * (1f + (0.025f * strengthInt));




		Debug.Log (multiDmgF);


		// Clears the list CreatePlayer2 filled and rebuilds 150 entries. The first 13 are -50
		// times the factor, and entries 13 to 149 are -150*(1 + total/7000) times it. The last two
		// branches compute the same float value.
		player2Inputscript.AttackListDmg.Clear ();
		for (int I = 0; I < 150; I++) {
			if (I <= 12) {
				player2Inputscript.AttackListDmg.Add (-50 * multiDmgF);
			} else if (I <= 100) {
				
				player2Inputscript.AttackListDmg.Add (-150 * (1f + TotalStrengthP2 / 7000f) * multiDmgF);
				} else {
				player2Inputscript.AttackListDmg.Add(-150*(1 + TotalStrengthP2/7000) * multiDmgF);
			}
		}



		// Levels 1 to 10 set the corner minigame counters and roll a defensive stance; any other
		// level logs and leaves these untouched.
		switch (strengthInt) {

		case 1:

			AI_CornerMinigame.AI_TackleStrength = 3;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 3;
			AI_CornerMinigame.Player_On_Ground_Counter = 6;
			AI_CornerMinigame.I_TackledownCounter = 2;



			// Rolls 0 to 79: below 50 (five in eight) keeps the default stance, and the rest set
			// MediumDefensiv.
			Agressiv = Random.Range (0, 80);

			if (Agressiv < 50) {

			} else if (Agressiv >= 50) {
				Player2.GetComponent<AIMovement> ().MediumDefensiv = true;


			}

			break;

		case 2:


			AI_CornerMinigame.AI_TackleStrength = 2;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 3;
			AI_CornerMinigame.Player_On_Ground_Counter = 6;
			AI_CornerMinigame.I_TackledownCounter = 2;



			// Rolls 0 to 89: below 50 keeps the default, 50 to 75 sets MediumDefensiv, and 76 to
			// 89 sets DefensivBool.
			Agressiv = Random.Range (0, 90);

			if (Agressiv < 50) {
			} else {
				if (Agressiv >= 50 && Agressiv <= 75) {
					Player2.GetComponent<AIMovement> ().MediumDefensiv = true;
				}
				if (Agressiv > 75) {
					Player2.GetComponent<AIMovement> ().DefensivBool = true;
				}
			}


			break;

		case 3:

			AI_CornerMinigame.AI_TackleStrength = 3;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 3;
			AI_CornerMinigame.Player_On_Ground_Counter = 6;
			AI_CornerMinigame.I_TackledownCounter = 2;


			// Rolls 0 to 99 with the same 50/75 thresholds, so half the rolls keep the default
			// stance.
			Agressiv = Random.Range (0, 100);

			if (Agressiv < 50) {
			} else {
				if (Agressiv >= 50 && Agressiv <= 75) {
					Player2.GetComponent<AIMovement> ().MediumDefensiv = true;
				}
				if (Agressiv > 75) {
					Player2.GetComponent<AIMovement> ().DefensivBool = true;
				}
			}




			break;

		case 4:
			AI_CornerMinigame.AI_TackleStrength = 3;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 4;
			AI_CornerMinigame.Player_On_Ground_Counter = 6;
			AI_CornerMinigame.I_TackledownCounter = 2;


			Agressiv = Random.Range (0, 100);

			if (Agressiv < 50) {
			} else {
				if (Agressiv >= 50 && Agressiv <= 75) {
					Player2.GetComponent<AIMovement> ().MediumDefensiv = true;
				}
				if (Agressiv > 75) {
					Player2.GetComponent<AIMovement> ().DefensivBool = true;
				}
			}



			break;

		case 5:

			AI_CornerMinigame.AI_TackleStrength = 5;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 5;
			AI_CornerMinigame.Player_On_Ground_Counter = 6;
			AI_CornerMinigame.I_TackledownCounter = 3;


			// From level 5 upward the threshold drops to 25, so three rolls in four set a
			// defensive stance: 25 to 75 medium, above 75 full.
			Agressiv = Random.Range (0, 100);

			if (Agressiv < 25) {
			} else {
				if (Agressiv >= 25 && Agressiv <= 75) {
					Player2.GetComponent<AIMovement> ().MediumDefensiv = true;
				}
				if (Agressiv > 75) {
					Player2.GetComponent<AIMovement> ().DefensivBool = true;
				}
			}



			break;

		case 6:
			AI_CornerMinigame.AI_TackleStrength = 5;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 5;
			AI_CornerMinigame.Player_On_Ground_Counter = 7;
			AI_CornerMinigame.I_TackledownCounter = 3;


			Agressiv = Random.Range (0, 100);

			if (Agressiv < 25) {
			} else {
				if (Agressiv >= 25 && Agressiv <= 75) {
					Player2.GetComponent<AIMovement> ().MediumDefensiv = true;
				}
				if (Agressiv > 75) {
					Player2.GetComponent<AIMovement> ().DefensivBool = true;
				}
			}

			break;

		case 7:


			AI_CornerMinigame.AI_TackleStrength = 6;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 6;
			AI_CornerMinigame.Player_On_Ground_Counter = 7;
			AI_CornerMinigame.I_TackledownCounter = 3;


			Agressiv = Random.Range (0, 100);

			if (Agressiv < 25) {
			} else {
				if (Agressiv >= 25 && Agressiv <= 75) {
					Player2.GetComponent<AIMovement> ().MediumDefensiv = true;
				}
				if (Agressiv > 75) {
					Player2.GetComponent<AIMovement> ().DefensivBool = true;
				}
			}
			break;

		case 8:
			AI_CornerMinigame.AI_TackleStrength = 5;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 6;
			AI_CornerMinigame.Player_On_Ground_Counter = 8;
			AI_CornerMinigame.I_TackledownCounter = 4;


			Agressiv = Random.Range (0, 100);

			if (Agressiv < 25) {
			} else {
				if (Agressiv >= 25 && Agressiv <= 75) {
					Player2.GetComponent<AIMovement> ().MediumDefensiv = true;
				}
				if (Agressiv > 75) {
					Player2.GetComponent<AIMovement> ().DefensivBool = true;
				}
			}
			break;

		case 9:

			AI_CornerMinigame.AI_TackleStrength = 6;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 6;
			AI_CornerMinigame.Player_On_Ground_Counter = 9;
			AI_CornerMinigame.I_TackledownCounter = 4;



			Agressiv = Random.Range (0, 100);

			if (Agressiv < 25) {
			} else {
				if (Agressiv >= 25 && Agressiv <= 75) {
					Player2.GetComponent<AIMovement> ().MediumDefensiv = true;
				}
				if (Agressiv > 75) {
					Player2.GetComponent<AIMovement> ().DefensivBool = true;
				}
			}
			break;

		case 10:
			AI_CornerMinigame.AI_TackleStrength = 6;
			AI_CornerMinigame.PlayerGetTackledContinue_Counter = 7;
			AI_CornerMinigame.Player_On_Ground_Counter = 10;
			AI_CornerMinigame.I_TackledownCounter = 5;

			Agressiv = Random.Range (0, 100);

			if (Agressiv < 25) {
			} else {
				if (Agressiv >= 25 && Agressiv <= 75) {
					Player2.GetComponent<AIMovement> ().MediumDefensiv = true;
				}
				if (Agressiv > 75) {
					Player2.GetComponent<AIMovement> ().DefensivBool = true;
				}
			}
			break;

		default:
			Debug.Log ("NOTHING");
			break;

		}

	}





	/// <summary>
	/// Builds player 1 from a saved custom fighter whose stats Load_Saved_PlayerStats_To_GO already
	/// wrote onto the instance. It mirrors CreatePlayer1, but keeps the instance alive and does not
	/// set the warm-up animation.
	/// </summary>
	void Create_Your_Player(GameObject Your_Fighter){

		Script_Prefab_Player1 = Your_Fighter.GetComponent<FighterStats> ();
		Script_Prefab_Player1.CalcAvaiblePunches ();
		Script_Prefab_Player1.Fighting_Style ();


		// The one-match boost is read and the save is reset to 0 immediately, so a later match
		// starts without it.
		if (ES2.Exists (ObscuredPrefs.GetString ("Player1") + ".txt?tag=Boosts")) {

			Load_All_Boosts = ES2.Load<int> (ObscuredPrefs.GetString ("Player1") + ".txt?tag=Boosts");

			ES2.Save<int> (0, ObscuredPrefs.GetString ("Player1") + ".txt?tag=Boosts");



		}

		// Permanent store boost is stored per fighter Name. The superior boost adds 50 percentage
		// points once and then clears its flag.
		int Player_Boosts_From_Store = ObscuredPrefs.GetInt ("PermanentBoost" + Script_Prefab_Player1.Name);


		int Superior_Boost = ObscuredPrefs.GetInt ("SuperiorBoost");

		if (Superior_Boost == 1) {
			Player_Boosts_From_Store += 50;
			ObscuredPrefs.SetInt ("SuperiorBoost", 0);
		}





		// Both boosts add percentages of Health before the times-ten scaling. Example: Health 500
		// with boosts 10 and 20 gives (500 + 50 + 100) * 10 = 6500.
		playe1healthscript.life = (Script_Prefab_Player1.Health + Script_Prefab_Player1.Health * Load_All_Boosts / 100f + Script_Prefab_Player1.Health * Player_Boosts_From_Store / 100f) *10f;
		playe1healthscript.StartLife = (Script_Prefab_Player1.Health + Script_Prefab_Player1.Health * Load_All_Boosts / 100f + Script_Prefab_Player1.Health * Player_Boosts_From_Store / 100f) * 10f;

		if (!TutorialBool) {
			Winboard_FlagPlayer1.sprite = Resources.Load<Sprite> ("Flags/" + Script_Prefab_Player1.CountryName);					
		}
		// Stamina 1000 without boosts gives 75 + 50*1000/2000 = 100 energy.
		playe1healthscript.energy = 75f + 50f * (Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Stamina * Load_All_Boosts / 100f + Script_Prefab_Player1.Stamina * Player_Boosts_From_Store / 100f) / 2000f;
		playe1healthscript.StartEnergy = 75f + 50f * (Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Stamina * Load_All_Boosts / 100f + Script_Prefab_Player1.Stamina * Player_Boosts_From_Store / 100f) / 2000f;							//*50
		// Example with boosted Power and Speed of 1000: 0.1 + 0.5 + 0.5*0.5*0.5 = 0.725, and times
		// 0.75*3 that gives 1.63125. The negative value is stored, so damage subtracts.
		float P1_Dmg = ((0.1f + 1f * (Script_Prefab_Player1.Power + Script_Prefab_Player1.Power * Load_All_Boosts / 100f + Script_Prefab_Player1.Power * Player_Boosts_From_Store / 100f) / 2000f + (1f * (Script_Prefab_Player1.Power + Script_Prefab_Player1.Power * Load_All_Boosts / 100f + Script_Prefab_Player1.Power * Player_Boosts_From_Store / 100f) / 2000f * 0.5f * (Script_Prefab_Player1.Speed + Script_Prefab_Player1.Speed * Load_All_Boosts / 100f + Script_Prefab_Player1.Speed * Player_Boosts_From_Store / 100f) / 2000f))) * 0.75f * 3f;


		Player1TackleScript.Damage_RegularPunches = 50f;
		Player1TackleScript.MultiplyDmgValue = -P1_Dmg;



		// Defence 950 gives 1 - 0.2 = 0.8. Unlike player 2's value, this one has no 0.5 floor.
		playe1healthscript.DefenceValue = 1 - (Script_Prefab_Player1.Defense + Script_Prefab_Player1.Defense * Load_All_Boosts / 100f + Script_Prefab_Player1.Defense * Player_Boosts_From_Store / 100f) / 4750f;

		// The permanent boost percentage is subtracted from the raw stat sum, so store boosts
		// lower the total used for balancing. Example: sum 3000 with 20 gives 2400; the one-match
		// boost is not subtracted.
		TotalStrengthP1 = Script_Prefab_Player1.Defense + Script_Prefab_Player1.Power + Script_Prefab_Player1.Speed + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Health - ((Script_Prefab_Player1.Defense + Script_Prefab_Player1.Power + Script_Prefab_Player1.Speed + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Health) * Player_Boosts_From_Store / 100f);


		for (int I = 0; I < Script_Prefab_Player1.FightingStyle_Order_List.Count; I++) {
			// Player 1's style order feeds player 2's HealthScript list, and CreatePlayer2 does
			// the reverse.
			playe2healthscript.SpecialGenerationList.Add (Script_Prefab_Player1.FightingStyle_Order_List [I]);
		}





		Player1TackleScript.enabled = true;




		// The pattern removes every digit anywhere in the surname, not only trailing ones.
		string TextName = Regex.Replace(Script_Prefab_Player1.Surname, "[0-9]", string.Empty);								// Removes the Numbers at the end of the surnames of fighters

		for (int i = 0; i < Player1Text.Length; i++) {
			Player1Text [i].text = TextName;
		}
				

		// The mesh prefab's avatar is copied onto player 1's animator, and after parenting Rebind
		// makes the animator bind to the new bone hierarchy.
		GameObject PlayerMeshPrefab = Instantiate (Resources.Load ("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject)), Player1.transform.position, Player1.transform.rotation) as GameObject;
		player1Animator.avatar = PlayerMeshPrefab.GetComponent<Animator> ().avatar;


		Transform PlayerMesh = PlayerMeshPrefab.transform.FindDeepChild("Mesh");

		//Nimmt den Overlay für gefette Männer
		Transform PlayerOverlayW = PlayerMeshPrefab.transform.FindDeepChild("RippedShirt");


		// The overlay child is optional; it is switched on only when the mesh prefab contains one.
		if (PlayerOverlayW) {
			PlayerOverlayW.gameObject.SetActive (true);
		}


		//SUnglass

		Transform TEST = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 R Hand");

		// The glasses follow the right-hand bone from now on, at a fixed local offset and
		// rotation.
		GlasGO.transform.SetParent (TEST);
		GlasGO.transform.localPosition = new Vector3 (-0.104642f, 0.04961084f, -0.07009428f);
		GlasGO.transform.localEulerAngles = new Vector3 (349.274f, 353.828f, 83.08017f);





		playe1healthscript.PlayerMeshM = PlayerMesh.GetComponent<SkinnedMeshRenderer> ();



		/////BODYPARTS///////////////////////////////////////////////////////////////

		PlayerMeshPrefab.transform.SetParent (Player1.transform);

		player1Animator.Rebind ();

		// Here the surname alone decides BruceLeeBool, while CreatePlayer1 also requires Name to
		// match.
		if (Script_Prefab_Player1.Surname == "Lee") {
			player1Inputscript.BruceLeeBool = true;

		}



		// Same capped speed factor as in Awake, also given to StartScript.
		float CalcP1Speed = 0.9f + 0.2f * Script_Prefab_Player1.Speed / 2000f;

		if (CalcP1Speed > 1f) {
			CalcP1Speed = 1f;
		}

		startscript.Player1SpeedF = CalcP1Speed;
		Player1TackleScript.Player1SpeedF = CalcP1Speed;

		// Speed 1000 gives 10 + 25 = 35.
		player1Inputscript.DodgeChance = 10 + (50 * Script_Prefab_Player1.Speed / 2000f);



		// Player 1's ground step count sets the interval on player 2's HealthScript. A count of 3
		// gives 5.
		playe2healthscript.GroundPunchIntervall2 = 8 - Script_Prefab_Player1.GroundStepsInt;

		// Deactivating and reactivating the fresh mesh re-runs its components' enable callbacks
		// before the parts are attached.
		PlayerMeshPrefab.SetActive (false);
		PlayerMeshPrefab.SetActive (true);
		Transform LLegL = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 L Calf");

		// Reparenting the player's part objects onto the mesh bones makes them follow the
		// animation.
		LowerLegLegPlayer1_Left.transform.SetParent (LLegL);

		LowerLegPassivPlayer1_Left.transform.SetParent (LLegL);



		Transform LLegR = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 R Calf");

		LowerLegLegPlayer1_Right.transform.SetParent (LLegR);

		LowerLegPassivPlayer1_Right.transform.SetParent (LLegR);







		Transform LARM = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 L Forearm");

		LeftArmPlayer1.transform.SetParent (LARM);



		Transform RARM = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 R Forearm");

		RightArmPlayer1.transform.SetParent (RARM);




		Transform HEAD = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 Head");



		HeadPlayer1.transform.SetParent (HEAD);
		WaterDropsPlayer1.transform.SetParent (HEAD);
		BloodDropsPlayer1.transform.SetParent (HEAD);



		Transform BODYCOLLIDER = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 Spine1");

		BodyColliderPlayer1.transform.SetParent (BODYCOLLIDER);



		// Textures are applied after the head bone received the player's head objects, so
		// ChangeTextures' child loop also sees those objects.
		ChangeTextures (PlayerMesh.GetComponent<SkinnedMeshRenderer> (), Script_Prefab_Player1, PlayerMeshPrefab);







		// The look-at target animator is assigned only when both LookAtScript and an Animator on
		// the mesh object exist.
		if (Player1.GetComponent<LookAtScript> ()) {
			if (PlayerMesh.GetComponent<SkinnedMeshRenderer> ().GetComponent<Animator> ()) {

				Player1.GetComponent<LookAtScript> ().MeshAnimator = PlayerMesh.GetComponent<SkinnedMeshRenderer> ().GetComponent<Animator> ();

			}
		}


	}



	/// <summary>
	/// Copies one saved fighter's appearance and stats from its ES2 file tags onto the FighterStats
	/// of an instantiated prefab. Every tag except Afro and Chinese is read without an existence
	/// check.
	/// </summary>
	void Load_Saved_PlayerStats_To_GO(GameObject PrefabGO, string Player_SaveFileName){

		FighterStats Player_Script = PrefabGO.GetComponent<FighterStats>();




		Player_Script.Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Name");

		Player_Script.ShownName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=ShownName");

		Player_Script.Skin_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Skin_Name");

		Player_Script.Surname = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Surname");


		Player_Script.CountryName = ES2.Load<string>(Player_SaveFileName + ".txt?tag=CountryName");	


		Player_Script.Prefab_MeshName = ES2.Load<string> (Player_SaveFileName + ".txt?tag=Prefab_MeshName");



		Player_Script.PantsBool = ES2.Load<bool>(Player_SaveFileName + ".txt?tag=PantsBool");		


		Player_Script.Shorts_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Shorts_Name");	




		// The saved PantsBool is overwritten: an empty Shorts_Name means long pants and any other
		// name means shorts.
		if (Player_Script.Shorts_Name != string.Empty) {
			Player_Script.PantsBool = false;
		} else {
			Player_Script.PantsBool = true;
		}

		// These two face blend values are optional tags; when absent, the prefab's own values
		// stay.
		if (ES2.Exists (Player_SaveFileName + ".txt?tag=Afro")) { 
			Player_Script.Afrof = ES2.Load<float> (Player_SaveFileName + ".txt?tag=Afro");	
		}

		if (ES2.Exists (Player_SaveFileName + ".txt?tag=Chinese")) {
			Player_Script.Chinesef = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Chinese");
		}


		Player_Script.Gloves_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Gloves_Name");	


		int LoadHairInt = ES2.Load<int> (Player_SaveFileName + ".txt?tag=ColorEnum");

		// Stored as an int and cast back to the enum, so the saved number must match a HairColor
		// value.
		Player_Script.haircolor = (FighterStats.HairColor)LoadHairInt; 


		Player_Script.NormalMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=NormalMap_Name");





		Player_Script.SpecularMap_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=SpecularMap_Name");	



		Player_Script.Tattoo_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Tattoo_Name");	


		Player_Script.Hair_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Hair_Name");	


		Player_Script.Beard_Name = ES2.Load<string>(Player_SaveFileName + ".txt?tag=Beard_Name");	



		Player_Script.Height = ES2.Load<int>(Player_SaveFileName + ".txt?tag=Height");		


		Player_Script.Fat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Fat");		



		Player_Script.Muscle = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Muscle");		


		Player_Script.Health = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Health");

		Player_Script.Power = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Power");		



		Player_Script.Speed = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Speed");


		Player_Script.Stamina = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Stamina");


		Player_Script.Defense = ES2.Load<float>(Player_SaveFileName + ".txt?tag=Defense");



		Player_Script.IdleFloat = ES2.Load<float>(Player_SaveFileName + ".txt?tag=IdleFloat");		

		Player_Script.WeightClassString = ES2.Load<string>(Player_SaveFileName + ".txt?tag=weightclass");	


		Player_Script.FightinStyle_String = ES2.Load<string>(Player_SaveFileName + ".txt?tag=fightingStyle");	


		int Load_fightingStyle_int = ES2.Load<int>(Player_SaveFileName + ".txt?tag=fightingStyleInt");


		Player_Script.fightingStyle = (FighterStats.FightingStyle)Load_fightingStyle_int; 	


		// Both flags are always set for a fighter loaded from a save.
		Player_Script.QuickFight = true;

		Player_Script.YourFighter = true;

	}




	/// <summary>
	/// Applies skin, normal, specular and tattoo textures to the body material. For the base meshes
	/// it also sets blend shapes, gloves, hair, beard and shorts from the stats.
	/// </summary>
	void ChangeTextures(SkinnedMeshRenderer PlayerMesh, FighterStats Playerer_Script, GameObject PlayerGO){




		PlayerMesh.materials[0].SetTexture("_DiffuseBase", Resources.Load ("Skins/" + Playerer_Script.Skin_Name) as Texture);


		PlayerMesh.materials[0].SetTexture("_NormalMap", Resources.Load("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);


		PlayerMesh.materials[0].SetTexture("_Spec", Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);


		// An empty Tattoo_Name leaves the overlay slot as the prefab has it.
		if (Playerer_Script.Tattoo_Name != string.Empty) {

			PlayerMesh.materials[0].SetTexture("_Overlay_copy", Resources.Load("Tattoos/" + (Playerer_Script.Tattoo_Name)) as Texture);

		}



		// Blend shape indexes 2, 3, 5 and 6 receive Fat, Muscle, Afrof and Chinesef only on the
		// two base meshes.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2,Playerer_Script.Fat);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(3,Playerer_Script.Muscle);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5,Playerer_Script.Afrof);
			PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6,Playerer_Script.Chinesef);



		}


		// An empty mesh name also counts as base here, though it skips the blend shapes above.
		if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants") {

			PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;


			//Head child falls nicht Playerer_Script.HaircutString verschwindet

		Transform PlayerHair = PlayerGO.transform.FindDeepChild("Bip001 Head");


			int TestDestroyHair;

			// Each child of the head bone is checked on its own; TestDestroyHair counts whether it
			// matched the hair or the beard name.
			foreach (Transform ChildGO in PlayerHair) {

				TestDestroyHair = 0;


				if (ChildGO.name == Playerer_Script.Hair_Name) {

					ChildGO.gameObject.SetActive (true);
					TestDestroyHair += 1;


					// Colour helpers run before HairColorSetup is read, so the stats' hair colour
					// is set up first.
					Playerer_Script.HairColorSwitch();
					Playerer_Script.ColorSwitchFunc();

					ChildGO.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;



				}

				if (ChildGO.name == Playerer_Script.Beard_Name) {

					ChildGO.gameObject.SetActive (true);

					Playerer_Script.HairColorSwitch();
					Playerer_Script.ColorSwitchFunc();

					if (ChildGO.gameObject.GetComponent<MeshRenderer>()) {


						ChildGO.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
						}
					if (ChildGO.gameObject.GetComponent<SkinnedMeshRenderer>()) {

						ChildGO.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;

						// Only the child named this way gets its first blend shape set to Fat.
						if (ChildGO.gameObject.name == "Beard Wood") {
							ChildGO.gameObject.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1,Playerer_Script.Fat);
						}

					}
					TestDestroyHair += 1;

				}


				// Any unmatched child is destroyed unless it is named NotDestroy. Destroy is
				// deferred, so the foreach over the transform still completes.
				if (TestDestroyHair == 0 && ChildGO.gameObject.name != "NotDestroy") {

					Destroy (ChildGO.gameObject);
				}

			}


			Transform PlayerShortsAndPants = PlayerGO.transform.FindDeepChild("Shorts");

			// Long pants remove the Shorts child. Otherwise the shorts get the saved texture and,
			// on base meshes, Fat and Muscle on blend shapes 0 and 1.
			if (Playerer_Script.PantsBool) {

				//Longs Pants



				if (PlayerShortsAndPants) {

				Destroy (PlayerShortsAndPants.gameObject);

				}



			}


			if (!Playerer_Script.PantsBool) {

				if (PlayerShortsAndPants) {


					if (PlayerShortsAndPants.GetComponent<SkinnedMeshRenderer> ()) {

						PlayerShortsAndPants.GetComponent<SkinnedMeshRenderer> ().materials [0].mainTexture = Resources.Load ("Shorts/" + Playerer_Script.Shorts_Name) as Texture;
					}

					if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants") {
						PlayerShortsAndPants.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (0, Playerer_Script.Fat);
						PlayerShortsAndPants.GetComponent<SkinnedMeshRenderer> ().SetBlendShapeWeight (1, Playerer_Script.Muscle);
					}


				}
			}






			// The gloves texture also goes to material 0's main texture property, which is
			// separate from the named _DiffuseBase slot set above.
			PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
				
		}



	}

	/// <summary>
	/// Builds player 2 and sets its life, energy, damage, block, defence, speed, dodge, attack list
	/// and AI move lists from the chosen stats. It reads TotalStrengthP1, so player 1 must be built
	/// first.
	/// </summary>
	void CreatePlayer2(string Player_To_Load) {



		if (MultiplayerBool) {

			// In multiplayer the requested name is ignored and the saved opponent file is used for
			// both the prefab and its stats.
			Player_To_Load = "MultiplayerOpponent";

		}




		GameObject Player2_Prefab_GO = Instantiate (Resources.Load ("Fighters/" + Player_To_Load, typeof(GameObject)), Player2.transform.position, Player2.transform.rotation) as GameObject;



		if (MultiplayerBool) {

			Load_Saved_PlayerStats_To_GO (Player2_Prefab_GO, "MultiplayerOpponent");

		}




		Script_Prefab_Player2 = Player2_Prefab_GO.GetComponent<FighterStats> ();
		Script_Prefab_Player2.CalcAvaiblePunches ();
		Script_Prefab_Player2.Fighting_Style ();

		startscript.Player2AnimationWarmUpString = Script_Prefab_Player2.AnimationName;




		HealthP2 = Script_Prefab_Player2.Health;
		StaminaP2 = Script_Prefab_Player2.Stamina;
		PowerP2 = Script_Prefab_Player2.Power;
		DefenceP2 = Script_Prefab_Player2.Defense;
		SpeedP2 = Script_Prefab_Player2.Speed;





		// Multiplayer stats come from Fake_ prefs rather than the opponent's prefab values.
		if (MultiplayerBool) {
			HealthP2 = ObscuredPrefs.GetFloat("Fake_Health");
			StaminaP2 = ObscuredPrefs.GetFloat("Fake_Stamina");
			PowerP2 = ObscuredPrefs.GetFloat("Fake_Power");
			DefenceP2 = ObscuredPrefs.GetFloat("Fake_Defence");
			SpeedP2 = ObscuredPrefs.GetFloat("Fake_Speed");

			}



		// Career mode rescales all five stats so their sum hits a target that rises with the
		// stage.
		if (ES2.Exists ("Current_GameMode.txt?tag=Name")) {
			CheckGameMode = ES2.Load<string> ("Current_GameMode.txt?tag=Name");
			if (CheckGameMode == "Career") {
				float OverallStrength_P2 = Script_Prefab_Player2.Health + Script_Prefab_Player2.Power + Script_Prefab_Player2.Stamina + Script_Prefab_Player2.Speed + Script_Prefab_Player2.Defense;

				string Opponent_Per_PlayerPrefs = ObscuredPrefs.GetString ("Current_Career_Fighter");
				int CurrentCareerStage = ES2.Load<int> (Opponent_Per_PlayerPrefs + "Career.txt?tag=CareerStage");

				// Example: stage 9 gives substage (10)/5 = 2 by integer division, so the target is
				// 420 + 96*(1.8 + 8) = 1360.8. A prefab summing to 1000 is multiplied by 1.3608.
				int CurrentCareerSubstage = (CurrentCareerStage + 1) / 5;

				float AimForStrenghtF = 420f + 96f * ((float)CurrentCareerStage * 0.2f + 4 * CurrentCareerSubstage); 


				float StatsMultipyF = AimForStrenghtF / OverallStrength_P2;

				OverallStrength_P2 = OverallStrength_P2 * StatsMultipyF;
				OverallStrength_P2 = Mathf.Round (OverallStrength_P2 / 10f) * 10f;

			

				HealthP2 = Script_Prefab_Player2.Health * StatsMultipyF  ;
				StaminaP2 = Script_Prefab_Player2.Stamina * StatsMultipyF  ;
				PowerP2 = Script_Prefab_Player2.Power  * StatsMultipyF ;
				DefenceP2 = Script_Prefab_Player2.Defense  * StatsMultipyF;
				SpeedP2 = Script_Prefab_Player2.Speed  * StatsMultipyF;





				CurrentCareerStage += 1;
				// The stage is counted from 1 here, so saved stage 9 becomes 10 and gets the 1.1
				// multiplicator.
				if (CurrentCareerStage % 10 == 0) {
					OverallMultiplicator = 1.1f;
				} else {
					OverallMultiplicator = 1f;
				}



			} else {
				OverallMultiplicator = 1f;
			}
		} else {
			OverallMultiplicator = 1f;
		}




	

		// At most one of these mode names matches, so at most one of the two flags is set.
		if (CheckGameMode == "LW_Challenge") {
			ChallangeBool = true;
		}

		if (CheckGameMode == "MW_Challenge") {
			ChallangeBool = true;
		}

		if (CheckGameMode == "HW_Challenge") {
			ChallangeBool = true;
		}

		if (CheckGameMode == "Rumble_Challenge") {
			ChallangeBool = true;
		}


		if (CheckGameMode == "LW_Tournament") {
			TournamentBool = true;
		}

		if (CheckGameMode == "MW_Tournament") {
			TournamentBool = true;
		}

		if (CheckGameMode == "HW_Tournament") {
			TournamentBool = true;
		}

		if (CheckGameMode == "Rumble_Tournament") {
			TournamentBool = true;
		}





		if (ChallangeBool) {

			float OverallStrength_P2 = Script_Prefab_Player2.Health + Script_Prefab_Player2.Stamina + Script_Prefab_Player2.Power + Script_Prefab_Player2.Defense + Script_Prefab_Player2.Speed;



			int MySelectedStageInt = ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage");

			// Challenges scale to player 1's total. Example: 2400 against a sum of 2000 at stage 4
			// gives 1.2 * 1.2 = 1.44.
			float StatsMultipyF = (TotalStrengthP1 / OverallStrength_P2) * (1f + 0.05f * MySelectedStageInt);

			HealthP2 = Script_Prefab_Player2.Health * StatsMultipyF;
			StaminaP2 = Script_Prefab_Player2.Stamina * StatsMultipyF;
			PowerP2 = Script_Prefab_Player2.Power * StatsMultipyF;
			DefenceP2 = Script_Prefab_Player2.Defense * StatsMultipyF;
			SpeedP2 = Script_Prefab_Player2.Speed * StatsMultipyF;


		}



		if (TournamentBool) {

			float OverallStrength_P2 = Script_Prefab_Player2.Health + Script_Prefab_Player2.Stamina + Script_Prefab_Player2.Power + Script_Prefab_Player2.Defense + Script_Prefab_Player2.Speed;



			int MySelectedStageInt = ObscuredPrefs.GetInt ("My_Slected_Opponent_Stage_Tournament");

			int P2_Strength_forTournamentInt = ObscuredPrefs.GetInt ("Player2_Tournament_Strength");

			// Example: tournament strength 5 at stage 3 gives 1 + 0.15*3 = 1.45 on top of the
			// strength ratio.
			float StatsMultipyF = (TotalStrengthP1 / OverallStrength_P2) * (1f + (0.1f + ((float)P2_Strength_forTournamentInt / 100)) * MySelectedStageInt);

			HealthP2 = Script_Prefab_Player2.Health * StatsMultipyF;
			StaminaP2 = Script_Prefab_Player2.Stamina * StatsMultipyF;
			PowerP2 = Script_Prefab_Player2.Power * StatsMultipyF;
			DefenceP2 = Script_Prefab_Player2.Defense * StatsMultipyF;
			SpeedP2 = Script_Prefab_Player2.Speed * StatsMultipyF;


		}



		// Health 650 gives 6500 life, the same times-ten scale as player 1.
		playe2healthscript.life = HealthP2 * 10f;
		playe2healthscript.StartLife = HealthP2 * 10f;

		playe2healthscript.energy = 75f + 50f * StaminaP2 / 2000f;
		playe2healthscript.StartEnergy = 75f + 50f * StaminaP2 / 2000f;							//*50


		// Player 2 uses 0.85 where player 1 uses 0.75, and it is also multiplied by
		// OverallMultiplicator.
		float P2_Dmg = ((0.1f + 1f * PowerP2 / 2000f + (1f * PowerP2 / 2000f * 0.5f * SpeedP2 / 2000f))) * 0.85f * OverallMultiplicator * 3f;


		Player2TackleScript.Damage_RegularPunches = 50f;
		Player2TackleScript.MultiplyDmgValue = -P2_Dmg;

		// Defence 1000 gives a block chance of 25, or 27.5 on a tenth career stage.
		player2AIcombat.Blockchance = (50 * DefenceP2 / 2000f) * OverallMultiplicator;

		playe2healthscript.DefenceValue = 1 - (DefenceP2 / 4750f) * OverallMultiplicator;

		// Defence value is floored at 0.5, which is reached at DefenceP2 2375 with multiplicator
		// 1.
		if (playe2healthscript.DefenceValue < 0.5) {
			playe2healthscript.DefenceValue = 0.5f;
		}


		TotalStrengthP2 = (DefenceP2 + PowerP2 + SpeedP2 + StaminaP2 + HealthP2) * OverallMultiplicator;


		// The cap limits the 1 + total/7000 factors below to at most 3.
		if (TotalStrengthP2 > 14000) {

			TotalStrengthP2 = 14000;

		}








		// P2_Dmg already contains OverallMultiplicator, so at 1.1 these four damages are boosted
		// by 1.21 in all.
		Player2TackleScript.Damage_LeftElbow = (150f * (1f + TotalStrengthP2 / 7000f) * OverallMultiplicator * P2_Dmg); 
		Player2TackleScript.Damage_RightElbow = (150f * (1f + TotalStrengthP2 / 7000f) * OverallMultiplicator * P2_Dmg);
		Player2TackleScript.Damage_LeftGroundHammer = (150f * (1f + TotalStrengthP2 / 7000f) * OverallMultiplicator * P2_Dmg);
		Player2TackleScript.Damage_RightGroundHammer = (150f * (1f + TotalStrengthP2 / 7000f) * OverallMultiplicator * P2_Dmg);



		// Takedown damages do not take the extra multiplicator.
		Player2TackleScript.TakeDownDamageF [0] = 250f * (1f + TotalStrengthP2 / 7000f) * P2_Dmg;
		Player2TackleScript.TakeDownDamageF [1] = 500f * (1f + TotalStrengthP2 / 7000f) * P2_Dmg;
		Player2TackleScript.TakeDownDamageF [2] = 250f * (1f + TotalStrengthP2 / 7000f) * P2_Dmg;


		if (!TutorialBool) {
			Winboard_FlagPlayer2.sprite = Resources.Load<Sprite> ("Flags/" + Script_Prefab_Player2.CountryName);
		}




		string TextNameOp = Regex.Replace(Script_Prefab_Player2.Surname, "[0-9]", string.Empty);								// Removes the Numbers at the end of the surnames of fighters


		for (int i = 0; i < Player2Text.Length; i++) {
			Player2Text [i].text = TextNameOp;
		}


		////		--------------SPEED 2

		float CalcP2Speed = 0.9f + 0.2f * SpeedP2 / 2000f;

		// Same 1.1 floor as in Awake, but computed from the possibly scaled SpeedP2.
		if (CalcP2Speed < 1.1f) {

			CalcP2Speed = 1.1f;
		}



		startscript.Player2SpeedF = CalcP2Speed;

		player2AIcombat.Player2SpeedF = CalcP2Speed;

		Player2TackleScript.Player2SpeedF = CalcP2Speed;

		// SpeedP2 1000 gives 35; multiplayer later sets it to 0.
		player2Inputscript.DodgeChance = 10 + (50 * SpeedP2 / 2000f);





		// Entries are appended without clearing, in the same 13 light plus 137 heavy pattern that
		// MultiPlayer_Strength rebuilds.
		for (int I = 0; I < 150; I++) {
			if (I <= 12) {
				player2Inputscript.AttackListDmg.Add (-50 * P2_Dmg);
			} else if (I <= 100) {
				
				player2Inputscript.AttackListDmg.Add (-150 * (1f + TotalStrengthP2 / 7000f) * P2_Dmg);
				} else {
				player2Inputscript.AttackListDmg.Add(-150*(1 + TotalStrengthP2/7000) * P2_Dmg);
			}
		}



		// Player 2's ground step count sets player 1's interval.
		playe1healthscript.GroundPunchIntervall2 = 8 - Script_Prefab_Player2.GroundStepsInt;

		Player2TackleScript.enabled = true;


		player2AIcombat.RandomGroundF = Script_Prefab_Player2.GroundPercentage;



		// A ground percentage of 10 or less needs 7 special punches with GroundFighterInt 1;
		// anything higher needs 5 with 2.
		if (player2AIcombat.RandomGroundF <= 10f) {
			player2AIcombat.neededSpecialPunches = 7;
			player2AIcombat.GroundFighterInt = 1;
		} else {
			player2AIcombat.neededSpecialPunches = 5;
			player2AIcombat.GroundFighterInt = 2;
		}



		GameObject StyleOBJ = Resources.Load<GameObject>("Styles/" + Script_Prefab_Player2.FightinStyle_String);




		// Store fighters bring their own super lists. The others take standing moves from the
		// style prefab: Attack_Int 100 to 199 as punches, below 100 as kicks, and 200 or more
		// ignored.
		if (Script_Prefab_Player2.Avaible_Store) {
				
			for (int J = 0; J < Script_Prefab_Player2.SuperPunchesList.Count; J++) {

				player2AIcombat.SuperPunchesF.Add (Script_Prefab_Player2.SuperPunchesList [J]);
				}
				for (int J = 0; J < Script_Prefab_Player2.SuperKicksList.Count; J++) {
					player2AIcombat.SuperKicksF.Add (Script_Prefab_Player2.SuperKicksList [J]);
				}

			} else {
			for (int J = 0; J < StyleOBJ.GetComponent<Fighting_Styles> ().Standup_List.Count; J++) {
				if (StyleOBJ.GetComponent<Fighting_Styles> ().Standup_List [J].GetComponent<Moves> ().Attack_Int >= 100 && StyleOBJ.GetComponent<Fighting_Styles> ().Standup_List [J].GetComponent<Moves> ().Attack_Int < 200) {
					player2AIcombat.SuperPunchesF.Add (StyleOBJ.GetComponent<Fighting_Styles> ().Standup_List [J].GetComponent<Moves> ().Attack_Int);
				}
				if (StyleOBJ.GetComponent<Fighting_Styles> ().Standup_List [J].GetComponent<Moves> ().Attack_Int < 100) {
					player2AIcombat.SuperKicksF.Add (StyleOBJ.GetComponent<Fighting_Styles> ().Standup_List [J].GetComponent<Moves> ().Attack_Int);
				}
			}
		}


		// Takedown moves always come from the style prefab's ground list, even for store fighters.
		for (int J = 0; J < StyleOBJ.GetComponent<Fighting_Styles> ().Ground_List.Count; J++) {
			if (StyleOBJ.GetComponent<Fighting_Styles> ().Ground_List [J].GetComponent<Moves> ().TakeDownBool == true) {
				player2AIcombat.TakeDownList.Add (StyleOBJ.GetComponent<Fighting_Styles> ().Ground_List [J].GetComponent<Moves> ().Attack_Int);
			}
		}


		// Any takedown id 3 is replaced by 1 before the AI uses the list.
		for (int J = 0; J < player2AIcombat.TakeDownList.Count; J++) {
			if (player2AIcombat.TakeDownList [J] == 3) {
				player2AIcombat.TakeDownList [J] = 1;
			}

		}


			for (int i = 0; i < Script_Prefab_Player2.FightingStyle_Order_List.Count; i++) {
			playe1healthscript.SpecialGenerationList.Add(Script_Prefab_Player2.FightingStyle_Order_List[i]);
			}







		////////BodyPart/////////////////////////////////////////////////////////////








		GameObject PlayerMeshPrefab = Instantiate (Resources.Load ("PrefabMeshes/" + Script_Prefab_Player2.Prefab_MeshName, typeof(GameObject)), Player2.transform.position, Player2.transform.rotation) as GameObject;
		// Mesh setup mirrors player 1's, without the glasses.
		player2Animator.avatar = PlayerMeshPrefab.GetComponent<Animator> ().avatar;





		Transform PlayerOverlayW = PlayerMeshPrefab.transform.FindDeepChild("RippedShirt");


		if (PlayerOverlayW) {
			PlayerOverlayW.gameObject.SetActive (true);
		}





		///////////////////////////////////////////////////////////////////////////////



		Transform PlayerMesh = PlayerMeshPrefab.transform.FindDeepChild("Mesh");
		playe2healthscript.PlayerMeshM = PlayerMesh.GetComponent<SkinnedMeshRenderer>();




		/////BODYPARTS///////////////////////////////////////////////////////////////


		PlayerMeshPrefab.transform.SetParent (Player2.transform);

		player2Animator.Rebind ();


		// BruceLeeBool needs both the surname and the Name to match.
		if (Script_Prefab_Player2.Surname == "Lee" && Script_Prefab_Player2.Name == "Brice") {
			player2Inputscript.BruceLeeBool = true;

		}

		PlayerMeshPrefab.SetActive (false);
		PlayerMeshPrefab.SetActive (true);
		Transform LLegL = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 L Calf");

		LowerLegLeg_Player2_Left.transform.SetParent (LLegL);

		LowerLegPassiv_Player2_Left.transform.SetParent (LLegL);



		Transform LLegR = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 R Calf");

		LowerLegLeg_Player2_Right.transform.SetParent (LLegR);

		LowerLegPassiv_Player2_Right.transform.SetParent (LLegR);





		Transform LARM = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 L Forearm");

		LeftArm_Player2.transform.SetParent (LARM);



		Transform RARM = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 R Forearm");

		RightArm_Player2.transform.SetParent (RARM);




		Transform HEAD = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 Head");


		Head_Player2.transform.SetParent (HEAD);
		WaterDrops_Player2.transform.SetParent (HEAD);
		BloodDrops_Player2.transform.SetParent (HEAD);



		Transform BODYCOLLIDER = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 Spine1");

		BodyCollider_Player2.transform.SetParent (BODYCOLLIDER);




		ChangeTextures (PlayerMesh.GetComponent<SkinnedMeshRenderer> (), Script_Prefab_Player2, PlayerMeshPrefab);





		if (Player2.GetComponent<LookAtScript> ()) {
			if (PlayerMesh.GetComponent<SkinnedMeshRenderer> ().GetComponent<Animator> ()) {

				Player2.GetComponent<LookAtScript> ().MeshAnimator = PlayerMesh.GetComponent<SkinnedMeshRenderer> ().GetComponent<Animator> ();

			}
		}

		// Destroy is deferred to the end of the frame, so Awake can still read
		// Script_Prefab_Player2's height, weight class and idle value.
		Destroy (Player2_Prefab_GO);





	}





	/// <summary>
	/// Builds player 1 from a Resources prefab by name, using the same boost, stat and mesh steps
	/// as Create_Your_Player. It also sets the warm-up animation and destroys the instance
	/// afterwards.
	/// </summary>
	void CreatePlayer1(string Player_To_Load) {



		GameObject Player1_Prefab_GO = Instantiate (Resources.Load ("Fighters/" + Player_To_Load, typeof(GameObject)), Player1.transform.position, Player1.transform.rotation) as GameObject;





		Script_Prefab_Player1 = Player1_Prefab_GO.GetComponent<FighterStats> ();
		Script_Prefab_Player1.CalcAvaiblePunches ();
		Script_Prefab_Player1.Fighting_Style ();

		// StartScript gets the prefab's warm-up animation name, which the saved-fighter path does
		// not set.
		startscript.Player1AnimationWarmUpString = Script_Prefab_Player1.AnimationName;


		////		--------------Boosts em up

		if (ES2.Exists (ObscuredPrefs.GetString ("Player1") + ".txt?tag=Boosts")) {

			Load_All_Boosts = ES2.Load<int> (ObscuredPrefs.GetString ("Player1") + ".txt?tag=Boosts");

			ES2.Save<int> (0, ObscuredPrefs.GetString ("Player1") + ".txt?tag=Boosts");



		}

		int Player_Boosts_From_Store = ObscuredPrefs.GetInt ("PermanentBoost" + Script_Prefab_Player1.Name);


		int Superior_Boost = ObscuredPrefs.GetInt ("SuperiorBoost");

		if (Superior_Boost == 1) {
			Player_Boosts_From_Store += 50;
			ObscuredPrefs.SetInt ("SuperiorBoost", 0);
		}




		playe1healthscript.life = (Script_Prefab_Player1.Health + Script_Prefab_Player1.Health * Load_All_Boosts / 100f + Script_Prefab_Player1.Health * Player_Boosts_From_Store / 100f) *10f;
		playe1healthscript.StartLife = (Script_Prefab_Player1.Health + Script_Prefab_Player1.Health * Load_All_Boosts / 100f + Script_Prefab_Player1.Health * Player_Boosts_From_Store / 100f) * 10f;


		if (!TutorialBool) {
			Winboard_FlagPlayer1.sprite = Resources.Load<Sprite> ("Flags/" + Script_Prefab_Player1.CountryName);					
		}
		playe1healthscript.energy = 75f + 50f * (Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Stamina * Load_All_Boosts / 100f + Script_Prefab_Player1.Stamina * Player_Boosts_From_Store / 100f) / 2000f;
		playe1healthscript.StartEnergy = 75f + 50f * (Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Stamina * Load_All_Boosts / 100f + Script_Prefab_Player1.Stamina * Player_Boosts_From_Store / 100f) / 2000f;							//*50
		float P1_Dmg = ((0.1f + 1f * (Script_Prefab_Player1.Power + Script_Prefab_Player1.Power * Load_All_Boosts / 100f + Script_Prefab_Player1.Power * Player_Boosts_From_Store / 100f) / 2000f + (1f * (Script_Prefab_Player1.Power + Script_Prefab_Player1.Power * Load_All_Boosts / 100f + Script_Prefab_Player1.Power * Player_Boosts_From_Store / 100f) / 2000f * 0.5f * (Script_Prefab_Player1.Speed + Script_Prefab_Player1.Speed * Load_All_Boosts / 100f + Script_Prefab_Player1.Speed * Player_Boosts_From_Store / 100f) / 2000f))) * 0.75f * 3f;


		Player1TackleScript.Damage_RegularPunches = 50f;
		Player1TackleScript.MultiplyDmgValue = -P1_Dmg;



		playe1healthscript.DefenceValue = 1 - (Script_Prefab_Player1.Defense + Script_Prefab_Player1.Defense * Load_All_Boosts / 100f + Script_Prefab_Player1.Defense * Player_Boosts_From_Store / 100f) / 4750f;

		TotalStrengthP1 = Script_Prefab_Player1.Defense + Script_Prefab_Player1.Power + Script_Prefab_Player1.Speed + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Health - ((Script_Prefab_Player1.Defense + Script_Prefab_Player1.Power + Script_Prefab_Player1.Speed + Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Health) * Player_Boosts_From_Store / 100f);


		for (int I = 0; I < Script_Prefab_Player1.FightingStyle_Order_List.Count; I++) {
			playe2healthscript.SpecialGenerationList.Add (Script_Prefab_Player1.FightingStyle_Order_List [I]);
		}





		Player1TackleScript.enabled = true;




		string TextName = Regex.Replace(Script_Prefab_Player1.Surname, "[0-9]", string.Empty);								// Removes the Numbers at the end of the surnames of fighters

		for (int i = 0; i < Player1Text.Length; i++) {
			Player1Text [i].text = TextName;
		}
				

		GameObject PlayerMeshPrefab = Instantiate (Resources.Load ("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject)), Player1.transform.position, Player1.transform.rotation) as GameObject;
		player1Animator.avatar = PlayerMeshPrefab.GetComponent<Animator> ().avatar;


		Transform PlayerOverlayW = PlayerMeshPrefab.transform.FindDeepChild("RippedShirt");


		if (PlayerOverlayW) {
			PlayerOverlayW.gameObject.SetActive (true);
		}

		Transform PlayerMesh = PlayerMeshPrefab.transform.FindDeepChild("Mesh");



		//SUnglass

		Transform TEST = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 R Hand");

		GlasGO.transform.SetParent (TEST);
		GlasGO.transform.localPosition = new Vector3 (-0.104642f, 0.04961084f, -0.07009428f);
		GlasGO.transform.localEulerAngles = new Vector3 (349.274f, 353.828f, 83.08017f);



		playe1healthscript.PlayerMeshM = PlayerMesh.GetComponent<SkinnedMeshRenderer>();



		/////BODYPARTS///////////////////////////////////////////////////////////////

		PlayerMeshPrefab.transform.SetParent (Player1.transform);

		player1Animator.Rebind ();

		if (Script_Prefab_Player1.Surname == "Lee" && Script_Prefab_Player1.Name == "Brice") {
			player1Inputscript.BruceLeeBool = true;

		}



		float CalcP1Speed = 0.9f + 0.2f * Script_Prefab_Player1.Speed / 2000f;

		if (CalcP1Speed > 1f) {
			CalcP1Speed = 1f;
		}

		startscript.Player1SpeedF = CalcP1Speed;
		Player1TackleScript.Player1SpeedF = CalcP1Speed;

		player1Inputscript.DodgeChance = 10 + (50 * Script_Prefab_Player1.Speed / 2000f);



		playe2healthscript.GroundPunchIntervall2 = 8 - Script_Prefab_Player1.GroundStepsInt;

		PlayerMeshPrefab.SetActive (false);
		PlayerMeshPrefab.SetActive (true);
		Transform LLegL = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 L Calf");

		LowerLegLegPlayer1_Left.transform.SetParent (LLegL);

		LowerLegPassivPlayer1_Left.transform.SetParent (LLegL);



		Transform LLegR = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 R Calf");

		LowerLegLegPlayer1_Right.transform.SetParent (LLegR);

		LowerLegPassivPlayer1_Right.transform.SetParent (LLegR);







		Transform LARM = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 L Forearm");

		LeftArmPlayer1.transform.SetParent (LARM);



		Transform RARM = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 R Forearm");

		RightArmPlayer1.transform.SetParent (RARM);




		Transform HEAD = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 Head");



		HeadPlayer1.transform.SetParent (HEAD);
		WaterDropsPlayer1.transform.SetParent (HEAD);
		BloodDropsPlayer1.transform.SetParent (HEAD);



		Transform BODYCOLLIDER = PlayerMeshPrefab.transform.FindDeepChild ("Bip001 Spine1");

		BodyColliderPlayer1.transform.SetParent (BODYCOLLIDER);



		ChangeTextures (PlayerMesh.GetComponent<SkinnedMeshRenderer> (), Script_Prefab_Player1, PlayerMeshPrefab);







		if (Player1.GetComponent<LookAtScript> ()) {
			if (PlayerMesh.GetComponent<SkinnedMeshRenderer> ().GetComponent<Animator> ()) {

				Player1.GetComponent<LookAtScript> ().MeshAnimator = PlayerMesh.GetComponent<SkinnedMeshRenderer> ().GetComponent<Animator> ();

			}
		}





		// The deferred Destroy keeps Script_Prefab_Player1 readable for the rest of Awake,
		// including the weight-class and height checks.
		Destroy (Player1_Prefab_GO);


	}

}
