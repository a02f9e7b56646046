/*
 * Runs the round clock down by Time.deltaTime scaled by SpeedTime. The close-to-the-end signal
 * fires once per round. At zero the timer turns itself off. Before the last round it hands over to
 * StartScript.NextRound. After the last round it scores that round here and calls WinPoints.
 * ResetTimer moves to the next round and restores the time, the speed and the flags.
 */
using UnityEngine;
using UnityEngine.UI;

//The round clock on the fight's logic object: runs down while enabled, ends the round through StartScript.NextRound,
//after the last round the fight goes to the decision (WinningByPoints.WinPoints)
public class RoundTimer : MonoBehaviour
{
	public Text TimerText;

	public Text RoundText;

	public float RoundTime = 300f;

	public float SpeedTime = 1f;

	public int MaxRounds = 3;

	public int RoundInt = 1;

	public float TimeLeft;

	public float CloseToTheEndTime = 10f;

	/// <summary>
	/// Captured in Awake so that ResetTimer can undo any change made to SpeedTime during a round.
	/// </summary>
	private float StartSpeedTime;

	private bool RoundOverBool;

	private bool CloseToTheEndBool;

	private void Awake()
	{
		StartSpeedTime = SpeedTime;
		TimeLeft = RoundTime;
		ShowTime();
	}

	private void Update()
	{
		if (RoundOverBool)
		{
			return;
		}
		TimeLeft -= Time.deltaTime * SpeedTime;
		// With RoundTime 300 and CloseToTheEndTime 10, this fires once, on the first frame
		// TimeLeft is 10 or less.
		if (!CloseToTheEndBool && TimeLeft <= CloseToTheEndTime)
		{
			CloseToTheEndBool = true;
			CloseToTheEnd(value: true);
		}
		if (TimeLeft <= 0f)
		{
			TimeLeft = 0f;
			ShowTime();
			RoundOver();
			return;
		}
		ShowTime();
	}

	private void RoundOver()
	{
		RoundOverBool = true;
		// Both this and RoundOverBool stop the countdown, so RoundOver runs only once per round.
		base.enabled = false;
		StartScript startScript = GetComponent<StartScript>();
		if (RoundInt < MaxRounds)
		{
			startScript.NextRound();
			return;
		}
		InputScript player1Inputscript = startScript.Player1.GetComponent<InputScript>();
		InputScript player2Inputscript = startScript.Player2.GetComponent<InputScript>();
		// A tie in RoundHits goes to Player1. The hit and knockdown counts are cleared only after
		// CalcRoundText2 has read them.
		bool blue = player1Inputscript.RoundHits >= player2Inputscript.RoundHits;
		GetComponent<RoundPoints>().CalcRoundText2(blue, startScript.KOPlayer1ThisRound, startScript.KOPlayer2ThisRound);
		player1Inputscript.RoundHits = 0;
		player2Inputscript.RoundHits = 0;
		startScript.KOPlayer1ThisRound = 0;
		startScript.KOPlayer2ThisRound = 0;
		GetComponent<WinningByPoints>().WinPoints();
	}

	public void ResetTimer()
	{
		RoundInt++;
		TimeLeft = RoundTime;
		SpeedTime = StartSpeedTime;
		RoundOverBool = false;
		CloseToTheEndBool = false;
		// Sets the same flags back to false, without the tapping sound that the true case plays.
		CloseToTheEnd(value: false);
		ShowTime();
	}

	private void CloseToTheEnd(bool value)
	{
		Controller controller = GetComponent<Controller>();
		if (controller)
		{
			controller.NotCloseToTheEndOfTheRound = value;
		}
		StartScript startScript = GetComponent<StartScript>();
		if (startScript && startScript.Player2 && startScript.Player2.GetComponent<AICombat>())
		{
			startScript.Player2.GetComponent<AICombat>().NotCloseToTheEndOfTheRound = value;
		}
		if (value && startScript && startScript.SoundsGO && startScript.SoundsGO.GetComponent<Sounds>())
		{
			startScript.SoundsGO.GetComponent<Sounds>().RoundEndsTappingFunc();
		}
	}

	private void ShowTime()
	{
		// Rounds up so that a part second still shows. For example, 59.2 shows "1:00", 0.4 shows
		// "0:01", and exactly 0 shows "0:00".
		int Seconds = Mathf.FloorToInt(TimeLeft);
		if (TimeLeft > Seconds)
		{
			Seconds++;
		}
		if (TimerText)
		{
			TimerText.text = Seconds / 60 + ":" + (Seconds % 60).ToString("00");
		}
		if (RoundText)
		{
			RoundText.text = "Round " + RoundInt;
		}
	}
}
