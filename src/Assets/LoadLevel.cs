/*
 * Routes scene changes for menus and match exits. Apart from LoadLevel2, each loading path resets
 * Time.timeScale and, when SelectionSceneBool is set, plays the two chosen fighters' ready
 * animation and a boost sound. It then shows either a UI blocker or the loading screen and starts
 * StartLoading, which waits when DelayBool is set and then loads the scene asynchronously. The
 * target comes from the caller, from the MenuScene PlayerPrefs entry for back buttons, or, for
 * challenges and tournaments, from ES2 keys holding the saved fighter and stage; Exit_InGame picks
 * its route from the mode stored by SaveGameMode.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class LoadLevel : MonoBehaviour
{

	/// <summary>
	/// Must be true for LoadLevelFunc_Multiplayer to load anything.
	/// </summary>
	public bool Connected_Bool;
	/// <summary>
	/// When set, the passed level name is ignored and the scene stored under PlayerPrefs MenuScene
	/// is loaded.
	/// </summary>
	public bool BackBtn;
	public GameObject UnlockBtnGO;
	public GameObject Unlock_ChallangeGO;
	/// <summary>
	/// Selects the delayed path: the UI blocker appears now, and the loading screen and scene load
	/// come after the wait in StartLoading.
	/// </summary>
	public bool DelayBool;
	public GameObject UIBlockerGO;
	public GameObject LoadingScreen;
	public bool SelectionSceneBool;
	public bool InGameBool;
	public bool EndGameBool;
	public GameObject MyPlayer;
	public UnityEngine.UI.Text DebugText;
	private string currentLevelName;
	public bool OfflineBool;
	/// <summary>
	/// When set, leaving a multiplayer match through Exit_InGame records no loss.
	/// </summary>
	public bool DoNotCalcLooseBool;
	public Load_Career_Fighters Career_Load_Script;
	public SelectionScene SelectionScript;
	public AudioClip BoostSound;
	public GameObject FlashLightsGO;
	public GameObject PleaseConnectToGoogleplayBorder;

	/// <summary>
	/// With DelayBool the loading screen appears after 1 s, or after 1.75 s when SelectionSceneBool
	/// is also set; without DelayBool the caller has already shown it.
	/// </summary>
	IEnumerator StartLoading(string LevelName)
	{
		if (DelayBool)
		{
			yield return new WaitForSeconds(1f);
			if (SelectionSceneBool)
			{
				yield return new WaitForSeconds (0.75f);
			}
			LoadingScreen.SetActive (true);
		}
		AsyncOperation async = SceneManager.LoadSceneAsync(LevelName);

		yield return async;

	}

	/// <summary>
	/// Loads synchronously, without the time scale reset, the animations or the loading screen.
	/// </summary>
	public void LoadLevel2(string LevelName)
	{
		SceneManager.LoadScene (LevelName);
	}

	/// <summary>
	/// Sets Ready on both previously chosen fighters of whichever selection script is assigned and
	/// plays BoostSound; it needs an AudioSource on this object and an Animator on both
	/// PreviousPlayer objects.
	/// </summary>
	private void Play2Anims()
	{
		if (FlashLightsGO)
		{
			FlashLightsGO.SetActive (true);
		}
		if(SelectionScript)
		{
			SelectionScript.PreviousPlayer1GO.GetComponent<Animator> ().SetBool ("Ready", true);
			SelectionScript.PreviousPlayer2GO.GetComponent<Animator> ().SetBool ("Ready", true);
		}
		if(Career_Load_Script)
		{
			Career_Load_Script.PreviousPlayer1GO.GetComponent<Animator> ().SetBool ("Ready", true);
			Career_Load_Script.PreviousPlayer2GO.GetComponent<Animator> ().SetBool ("Ready", true);
		}
		gameObject.GetComponent<AudioSource> ().clip = BoostSound;
		gameObject.GetComponent<AudioSource> ().Play ();
	}

	/// <summary>
	/// Entry for general menu buttons; the target may be replaced by the stored menu scene before
	/// loading starts.
	/// </summary>
	public void LoadLevelFunc(string LevelName)
	{
		// The time scale must be 1 because WaitForSeconds in StartLoading runs on scaled time and
		// would never finish at 0.
		Time.timeScale = 1;
		Scene currentScene = SceneManager.GetActiveScene();
		currentLevelName = currentScene.name;

		if (BackBtn)
		{
			LevelName = PlayerPrefs.GetString ("MenuScene");
		} else
		{
		// Leaving MainMenu or Career remembers that scene so a later back button returns to it,
		// while other scenes keep the stored value; for example, going from MainMenu to
		// CharacterScene and then pressing back loads MainMenu.
		switch (currentLevelName)
			{

				case("MainMenu"):
				PlayerPrefs.SetString ("MenuScene", currentLevelName);
					break;
			case("Career"):
				PlayerPrefs.SetString ("MenuScene", currentLevelName);
				break;

				default:
					break;
			}
		}

		if (SelectionSceneBool)
		{
			Play2Anims ();
		}


		// The delayed path blocks input now and lets StartLoading show the loading screen;
		// otherwise the loading screen appears at once.
		if (DelayBool)
		{
			UIBlockerGO.SetActive (true);
		} else
		{
			LoadingScreen.SetActive (true);
		}
		StartCoroutine("StartLoading", LevelName);
	}



	/// <summary>
	/// Same flow as LoadLevelFunc, but it runs only when Connected_Bool is true and the requested
	/// scene is exactly Multiplayer; any other case just shows the connection prompt.
	/// </summary>
	public void LoadLevelFunc_Multiplayer(string LevelName)
	{
		if (Connected_Bool && LevelName== "Multiplayer")
		{
			Time.timeScale = 1;
			Scene currentScene = SceneManager.GetActiveScene();
			currentLevelName = currentScene.name;

			if (BackBtn)
			{
				LevelName = PlayerPrefs.GetString ("MenuScene");
			} else
			{
				switch (currentLevelName)
				{

				case("MainMenu"):
					PlayerPrefs.SetString ("MenuScene", currentLevelName);
					break;
				case("Career"):
					PlayerPrefs.SetString ("MenuScene", currentLevelName);
					break;

				default:
					break;
				}
			}

			if (SelectionSceneBool)
			{
				Play2Anims ();
			}


			if (DelayBool)
			{
				UIBlockerGO.SetActive (true);
			} else
			{
				LoadingScreen.SetActive (true);
			}
			StartCoroutine("StartLoading", LevelName);
		} else
		{
			PleaseConnectToGoogleplayBorder.SetActive (true);
			Debug.Log ("Connect with the internet");
		}

	}






	/// <summary>
	/// For each weight class, a missing saved fighter name sends the player to fighter selection;
	/// otherwise the saved stage chooses between the progress tree and finishing. A challenge ends
	/// at stage 7: stage 6 loads Ch_Tree, and stage 7 deletes the stage key and returns to
	/// MainMenu. The tournament branches work the same way with a limit of 3. An unknown mode
	/// starts no load but still runs the UI steps at the end.
	/// </summary>
	public void LoadLevel_Challenge(string GameModeCheck)
	{
		Time.timeScale = 1;
		if (GameModeCheck == "LW_Challenge")
		{
			if(!ES2.Exists("MY_Challange_Lightweight.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "Ch_Fighter_Selection");
			}else
			{
				// With no saved stage, YourStageInt keeps whatever it held from an earlier call,
				// or 0 on a fresh component.
				if (ES2.Exists ("Challenge_Stage_LW.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Challenge_Stage_LW.txt?tag=Stage");
				}
				if (YourStageInt >= 7) {
					ES2.Delete ("Challenge_Stage_LW.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Ch_Tree");
				}
			}
		}
		if (GameModeCheck == "MW_Challenge")
		{
			if(!ES2.Exists("MY_Challange_Middleweight.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "Ch_Fighter_Selection");
			}else
			{
				if (ES2.Exists ("Challenge_Stage_MW.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Challenge_Stage_MW.txt?tag=Stage");
				}
				if (YourStageInt >= 7) {
					ES2.Delete ("Challenge_Stage_MW.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Ch_Tree");
				}
			}
		}
		if (GameModeCheck == "HW_Challenge")
		{
			if(!ES2.Exists("MY_Challange_Heavyweight.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "Ch_Fighter_Selection");
			}else
			{
				if (ES2.Exists ("Challenge_Stage_HW.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Challenge_Stage_HW.txt?tag=Stage");
				}
				if (YourStageInt >= 7) {
					ES2.Delete ("Challenge_Stage_HW.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Ch_Tree");
				}
			}
		}
		if (GameModeCheck == "Rumble_Challenge")
		{
			if(!ES2.Exists("MY_Challange_Rumble.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "Ch_Fighter_Selection");
			}else
			{
				if (ES2.Exists ("Challenge_Stage_Rumble.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Challenge_Stage_Rumble.txt?tag=Stage");
				}
				if (YourStageInt >= 7) {
					ES2.Delete ("Challenge_Stage_Rumble.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Ch_Tree");
				}
			}
		}

		// Tournaments reached through this method go to TournamentSelection when no fighter is
		// saved, unlike LoadLevel_Tournament.
		if (GameModeCheck == "LW_Tournament")
		{
			if(!ES2.Exists("MY_Tournament_Lightweight.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "TournamentSelection");
			}else
			{
				if (ES2.Exists ("Tournament_Stage_LW.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Tournament_Stage_LW.txt?tag=Stage");
				}
				if (YourStageInt >= 3) {
					ES2.Delete ("Tournament_Stage_LW.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Tournament_Tree");
				}
			}
		}
		if (GameModeCheck == "MW_Tournament")
		{
			if(!ES2.Exists("MY_Tournament_Middleweight.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "TournamentSelection");
			}else
			{
				if (ES2.Exists ("Tournament_Stage_MW.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Tournament_Stage_MW.txt?tag=Stage");
				}
				if (YourStageInt >= 3) {
					ES2.Delete ("Tournament_Stage_MW.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Tournament_Tree");
				}
			}
		}
		if (GameModeCheck == "HW_Tournament")
		{
			if(!ES2.Exists("MY_Tournament_Heavyweight.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "TournamentSelection");
			}else
			{
				if (ES2.Exists ("Tournament_Stage_HW.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Tournament_Stage_HW.txt?tag=Stage");
				}
				if (YourStageInt >= 3) {
					ES2.Delete ("Tournament_Stage_HW.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Tournament_Tree");
				}
			}
		}
		if (GameModeCheck == "Rumble_Tournament")
		{
			if(!ES2.Exists("MY_Tournament_Rumble.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "TournamentSelection");
			}else
			{
				if (ES2.Exists ("Tournament_Stage_Rumble.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Tournament_Stage_Rumble.txt?tag=Stage");
				}
				if (YourStageInt >= 3) {
					ES2.Delete ("Tournament_Stage_Rumble.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Tournament_Tree");
				}
			}
		}

		// Unlike LoadLevelFunc, these UI steps follow the StartCoroutine call; both happen in the
		// same frame.
		if (SelectionSceneBool)
		{
			Play2Anims ();
		}
		if (DelayBool)
		{
			UIBlockerGO.SetActive (true);
		} else
		{
			LoadingScreen.SetActive (true);
		}
	}

	/// <summary>
	/// Same stage logic as the tournament branches of LoadLevel_Challenge, finishing at stage 3,
	/// but with no saved fighter it opens Tournament_Fighter instead.
	/// </summary>
	public void LoadLevel_Tournament(string GameModeCheck)
	{
		Time.timeScale = 1;
		if (GameModeCheck == "LW_Tournament")
		{
			if(!ES2.Exists("MY_Tournament_Lightweight.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "Tournament_Fighter");
			}else
			{
				if (ES2.Exists ("Tournament_Stage_LW.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Tournament_Stage_LW.txt?tag=Stage");
				}
				if (YourStageInt >= 3) {
					ES2.Delete ("Tournament_Stage_LW.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Tournament_Tree");
				}
			}
		}
		if (GameModeCheck == "MW_Tournament")
		{
			if(!ES2.Exists("MY_Tournament_Middleweight.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "Tournament_Fighter");
			}else
			{
				if (ES2.Exists ("Tournament_Stage_MW.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Tournament_Stage_MW.txt?tag=Stage");
				}
				if (YourStageInt >= 3) {
					ES2.Delete ("Tournament_Stage_MW.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Tournament_Tree");
				}
			}
		}
		if (GameModeCheck == "HW_Tournament")
		{
			if(!ES2.Exists("MY_Tournament_Heavyweight.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "Tournament_Fighter");
			}else
			{
				if (ES2.Exists ("Tournament_Stage_HW.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Tournament_Stage_HW.txt?tag=Stage");
				}
				if (YourStageInt >= 3) {
					ES2.Delete ("Tournament_Stage_HW.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Tournament_Tree");
				}
			}
		}
		if (GameModeCheck == "Rumble_Tournament")
		{
			if(!ES2.Exists("MY_Tournament_Rumble.txt?tag=Name"))
			{
				StartCoroutine("StartLoading", "Tournament_Fighter");
			}else
			{
				if (ES2.Exists ("Tournament_Stage_Rumble.txt?tag=Stage")) {
					YourStageInt = ES2.Load<int> ("Tournament_Stage_Rumble.txt?tag=Stage");
				}
				if (YourStageInt >= 3) {
					ES2.Delete ("Tournament_Stage_Rumble.txt?tag=Stage");
					StartCoroutine ("StartLoading", "MainMenu");
				} else {
					StartCoroutine ("StartLoading", "Tournament_Tree");
				}
			}
		}

		if (SelectionSceneBool)
		{
			Play2Anims ();
		}
		if (DelayBool)
		{
			UIBlockerGO.SetActive (true);
		} else
		{
			LoadingScreen.SetActive (true);
		}
	}




	/// <summary>
	/// Leaves a match by reading the mode saved by SaveGameMode: Career, QuickFight and Multiplayer
	/// load fixed scenes, while challenge and tournament modes go through LoadLevel_Challenge.
	/// </summary>
	public void Exit_InGame()
	{
		Time.timeScale = 1;
		string GameModeCheck = ES2.Load<string>("Current_GameMode.txt?tag=Name");

		if (GameModeCheck == "Career") {
			StartCoroutine ("StartLoading", "Career");
		}

		if (GameModeCheck == "QuickFight") {
			StartCoroutine ("StartLoading", "CharacterScene");
		}

		if (GameModeCheck == "Multiplayer") {
			StartCoroutine ("StartLoading", "Multiplayer");
			// A quit multiplayer match counts as a loss and steps the stage counter back, for
			// example losses 4 to 5 and stage 3 to 2; both values are read and written through
			// ObscuredPrefs.
			if (DoNotCalcLooseBool == false) {
				int LoosesInt = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("MultiplayerLooses");
				LoosesInt += 1;
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("MultiplayerLooses", LoosesInt);
				int Stagecount = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("StageCounterMultiplayer");
				Stagecount -= 1;
				CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("StageCounterMultiplayer", Stagecount);
			}
		}

		if (GameModeCheck == "LW_Challenge") {
			LoadLevel_Challenge (GameModeCheck);
		}

		if (GameModeCheck == "MW_Challenge") {
			LoadLevel_Challenge (GameModeCheck);
		}

		if (GameModeCheck == "HW_Challenge") {
			LoadLevel_Challenge (GameModeCheck);
		}

		if (GameModeCheck == "Rumble_Challenge") {
			LoadLevel_Challenge (GameModeCheck);
		}

		Debug.Log (GameModeCheck);
		if (GameModeCheck == "LW_Tournament") {
			LoadLevel_Challenge (GameModeCheck);
		}

		if (GameModeCheck == "MW_Tournament") {
			LoadLevel_Challenge (GameModeCheck);		
		}

		if (GameModeCheck == "HW_Tournament") {
			LoadLevel_Challenge (GameModeCheck);		
		}

		if (GameModeCheck == "Rumble_Tournament") {
			LoadLevel_Challenge (GameModeCheck);		
		}

		// Career also reaches LoadLevel_Challenge, which matches none of its modes, so only the
		// animation and UI steps run again.
		if (GameModeCheck == "Career") {
			LoadLevel_Challenge (GameModeCheck);
		}



		// For challenge and tournament modes these steps run here and again inside
		// LoadLevel_Challenge.
		if (SelectionSceneBool)
		{
			Play2Anims ();
		}
		if (DelayBool)
		{
			UIBlockerGO.SetActive (true);
		} else
		{
			LoadingScreen.SetActive (true);
		}
	}

	/// <summary>
	/// Stores the mode name that Exit_InGame later reads; it must be one of the strings checked
	/// there, or exiting starts no load.
	/// </summary>
	public void SaveGameMode(string GameModeS)
	{
		ES2.Save (GameModeS, "Current_GameMode.txt?tag=Name");
	}

	/// <summary>
	/// Stage read from ES2 by the challenge and tournament loaders; it is shared across calls and
	/// never reset.
	/// </summary>
	private int YourStageInt;

}
