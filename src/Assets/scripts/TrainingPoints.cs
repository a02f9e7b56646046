/*
 * Runs a training screen that uses up tickets and produces random stat gains. StartTraining spends
 * one ticket from ObscuredPrefs, rolls five stat values and starts the UI_Training_Sequence
 * animations. Looping sequences call back the Calc methods. When the power counter runs out,
 * End_Of_Training shows the results and the collect and watch buttons. EndTraining then starts
 * AddPoints, which passes the rolled values to Abillity_Script in timed steps. RepeatTraining
 * reruns the training with smaller rolls and without a ticket.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class TrainingPoints : MonoBehaviour {
	public GameObject Training_Border_GO;
	public GameObject GlobalTraining_Tickets_GO;
	public GameObject[] ALL_Seq;
	public Text TrainingInProgress_Text;
	public GameObject CollectButtonGO;
	public GameObject Watch_Btn;

	public GameObject[] Sequences;

	public Text PowerText;
	public Text HealthText;
	public Text StaminaText;
	public Text SpeedText;
	public Text DefenceText;

	public float PowerFloat;
	public float HealthFloat;
	public float StaminaFloat;
	public float SpeedFloat;
	public float DefenceFloat;

	int StepCounterPower;
	int StepCounterHealth;
	int StepCounterStamina;
	int StepCounterSpeed;
	int StepCounterDefence;

	public GameObject EndSeqOfTrainingGO;
	public AudioClip Collect_Sound;
	public AudioClip AddPointsSound;
	public GameObject EndSoundOfTrainingGO;

	public GameObject AdMAnagerGO;

	public GameObject No_Tickets;

	void Start ()
	{
		StartCoroutine (ProgressText ());
	}

	/// <summary>
	/// Cycles the status text from zero to three dots every 0.45 seconds. The coroutine restarts
	/// itself, so a cycle lasts 1.8 seconds and never stops on its own.
	/// </summary>
	IEnumerator ProgressText ()
	{
			TrainingInProgress_Text.text = "Training in Progress";
			yield return new WaitForSeconds (0.45f);
			TrainingInProgress_Text.text = "Training in Progress.";
			yield return new WaitForSeconds (0.45f);
			TrainingInProgress_Text.text = "Training in Progress..";
			yield return new WaitForSeconds (0.45f);
			TrainingInProgress_Text.text = "Training in Progress...";
			yield return new WaitForSeconds (0.45f);

		StartCoroutine (ProgressText ());

	}

	/// <summary>
	/// Only the power counter ends the training. StartTraining sets it to 5, so the fifth call
	/// starts End_Of_Training. The other Calc methods only decrement their counters.
	/// </summary>
	public void CalcPower ()
	{
				StepCounterPower--;

				if (StepCounterPower <= 0) {
						StartCoroutine (End_Of_Training ());
				}

	}
	public void CalcHealth ()
	{
		StepCounterHealth--;		
	}

	public void ClacStamina ()
	{
		StepCounterStamina--;
	}

	public void ClacSpeed ()
	{
		StepCounterSpeed--;
	}

	public void CalcDefence ()
	{
		StepCounterDefence--;
	}

	IEnumerator End_Of_Training ()
	{
		yield return new WaitForSeconds (0.15f);
		for (int i =0; i < ALL_Seq.Length; i++) {
						ALL_Seq [i].SetActive (false);
				}

		// Shows value × 5 + 1.25, rounded to a whole number. A PowerFloat of 0.8 gives 5.25, shown
		// as "5". The possible range runs from "1" up to "7".
		PowerText.text = ((PowerFloat * 5) + 1.25f).ToString ("0");
		StaminaText.text = ((StaminaFloat * 5) + 1.25f).ToString ("0");
		HealthText.text = ((HealthFloat * 5) + 1.25f).ToString ("0");
		SpeedText.text = ((SpeedFloat * 5) + 1.25f).ToString ("0");
		DefenceText.text = ((DefenceFloat * 5) + 1.25f).ToString ("0");

		EndSoundOfTrainingGO.GetComponent<PlaySingleAudio> ().SucessSound ();
		TrainingInProgress_Text.gameObject.SetActive (false);
		CollectButtonGO.SetActive (true);
		Watch_Btn.SetActive (true);
	}

	/// <summary>
	/// Clears the result texts and plays the collect sound, then starts AddPoints, which first
	/// waits 0.5 seconds.
	/// </summary>
	public void EndTraining ()
	{
		GetComponent<PlaySingleAudio> ().SoundFile = Collect_Sound;
		GetComponent<PlaySingleAudio> ().SucessSound ();

		Training_Border_GO.SetActive (false);

		PowerText.text = string.Empty;
		StaminaText.text = string.Empty;
		HealthText.text = string.Empty;
		SpeedText.text = string.Empty;
		DefenceText.text = string.Empty;

		EndSeqOfTrainingGO.GetComponent<UI_Sequence> ().BlizzardFunc();

		StartCoroutine (AddPoints ());
	}

	/// <summary>
	/// Calls each Recalc method five times, 0.35 seconds apart. The first call passes value + 1,
	/// the next three pass the value itself, and the last passes value + 0.25.
	/// </summary>
	IEnumerator AddPoints ()
	{
		yield return new WaitForSeconds (0.5f);

		GetComponent<PlaySingleAudio> ().SoundFile = AddPointsSound;
		GetComponent<PlaySingleAudio> ().SucessSound ();

		GetComponent<Abillity_Script> ().Recalc_Power (PowerFloat + 1);
		GetComponent<Abillity_Script> ().Recalc_Stamina (StaminaFloat + 1);
		GetComponent<Abillity_Script> ().Recalc_Speed (SpeedFloat + 1);
		GetComponent<Abillity_Script> ().Recalc_Health (HealthFloat + 1);
		GetComponent<Abillity_Script> ().Recalc_Defence (DefenceFloat + 1);
		yield return new WaitForSeconds (0.35f);
		GetComponent<Abillity_Script> ().Recalc_Power (PowerFloat);
		GetComponent<Abillity_Script> ().Recalc_Stamina (StaminaFloat);
		GetComponent<Abillity_Script> ().Recalc_Speed (SpeedFloat);
		GetComponent<Abillity_Script> ().Recalc_Health (HealthFloat);
		GetComponent<Abillity_Script> ().Recalc_Defence (DefenceFloat);
		yield return new WaitForSeconds (0.35f);
		GetComponent<Abillity_Script> ().Recalc_Power (PowerFloat);
		GetComponent<Abillity_Script> ().Recalc_Stamina (StaminaFloat);
		GetComponent<Abillity_Script> ().Recalc_Speed (SpeedFloat);
		GetComponent<Abillity_Script> ().Recalc_Health (HealthFloat);
		GetComponent<Abillity_Script> ().Recalc_Defence (DefenceFloat);
		yield return new WaitForSeconds (0.35f);
		GetComponent<Abillity_Script> ().Recalc_Power (PowerFloat);
		GetComponent<Abillity_Script> ().Recalc_Stamina (StaminaFloat);
		GetComponent<Abillity_Script> ().Recalc_Speed (SpeedFloat);
		GetComponent<Abillity_Script> ().Recalc_Health (HealthFloat);
		GetComponent<Abillity_Script> ().Recalc_Defence (DefenceFloat);
		yield return new WaitForSeconds (0.35f);
		GetComponent<Abillity_Script> ().Recalc_Power (PowerFloat + 0.25f);
		GetComponent<Abillity_Script> ().Recalc_Stamina (StaminaFloat + 0.25f);
		GetComponent<Abillity_Script> ().Recalc_Speed (SpeedFloat + 0.25f);
		GetComponent<Abillity_Script> ().Recalc_Health (HealthFloat + 0.25f);
		GetComponent<Abillity_Script> ().Recalc_Defence (DefenceFloat + 0.25f);
	}

	public void RedoTraining ()
	{
		AdMAnagerGO.GetComponent<AdManager> ().Show_Training_Video ();
	}

	public void StartTraining ()
	{
				// The ticket count is read from ObscuredPrefs. When it is zero or less, nothing
				// starts and the No_Tickets object is shown instead.
				int i =CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("TrainingTickets");
		if (i > 0) {
						for (int j =0; j < ALL_Seq.Length; j++) {
								ALL_Seq [j].SetActive (true);
								ALL_Seq [j].GetComponent<UI_Training_Sequence> ().BlizzardFunc ();
						}
		
						TrainingInProgress_Text.gameObject.SetActive (true);
						CollectButtonGO.SetActive (false);
		Watch_Btn.SetActive (false);
						i--;

		// The decremented count is written back before the displayed ticket total is refreshed.
		CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("TrainingTickets", i);
						GlobalTraining_Tickets_GO.GetComponent<GlobalTrainingTickets> ().CalcTrainingTickets (0);
		
						// Random.Range(0, 420) returns 0 to 419, so each stat falls between 0 and
						// about 1.117.
						PowerFloat = (Random.Range (0, 420)) / 375.0f;
						HealthFloat = (Random.Range (0, 420)) / 375.0f;
						StaminaFloat = (Random.Range (0, 420)) / 375.0f;
						SpeedFloat = (Random.Range (0, 420)) / 375.0f;
						DefenceFloat = (Random.Range (0, 420)) / 375.0f;
		
						// Each counter is set to 5 to match the five loop passes that a
						// UI_Training_Sequence makes.
						StepCounterPower = 5;
						StepCounterHealth = 5;
						StepCounterDefence = 5;
						StepCounterSpeed = 5;
						StepCounterStamina = 5;
		
						Training_Border_GO.SetActive (true);
		
						for (int j = 0; j < Sequences.Length; j++) {
								Sequences [j].SetActive (true);
								Sequences [j].GetComponent<UI_Training_Sequence> ().BlizzardFunc ();
						}
				} else {
			No_Tickets.SetActive(true);
		}
	}

	public void RepeatTraining ()
	{
		PowerText.text = string.Empty;
		HealthText.text = string.Empty;
		DefenceText.text = string.Empty;
		SpeedText.text = string.Empty;
		StaminaText.text = string.Empty;
		
		for (int i =0; i < ALL_Seq.Length; i++) {
			ALL_Seq [i].SetActive (true);
			ALL_Seq [i].GetComponent<UI_Training_Sequence> ().BlizzardFunc ();
		}
		
		TrainingInProgress_Text.gameObject.SetActive (true);
		CollectButtonGO.SetActive (false);
		Watch_Btn.SetActive (false);
		
		GlobalTraining_Tickets_GO.GetComponent<GlobalTrainingTickets> ().CalcTrainingTickets (0);
		
		// The divisor here is 500 instead of 375, so repeat rolls only reach about 0.838. No
		// ticket is read or spent.
		PowerFloat = (Random.Range (0, 420)) / 500.0f;
		HealthFloat = (Random.Range (0, 420)) / 500.0f;
		StaminaFloat = (Random.Range (0, 420)) / 500.0f;
		SpeedFloat = (Random.Range (0, 420)) / 500.0f;
		DefenceFloat = (Random.Range (0, 420)) / 500.0f;
		
		StepCounterPower = 5;
		StepCounterHealth = 5;
		StepCounterDefence = 5;
		StepCounterSpeed = 5;
		StepCounterStamina = 5;
		
		Training_Border_GO.SetActive (true);
		
		for (int i = 0; i < Sequences.Length; i++) {
			Sequences [i].SetActive (true);
			Sequences [i].GetComponent<UI_Training_Sequence> ().BlizzardFunc ();
		}
	}
}
