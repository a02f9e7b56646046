/*
 * Scores one round and shows it. CalcRoundText2 gives the round's winner 10 points and the loser
 * 9, minus knockdowns. It adds both scores to the WinningByPoints totals and counts the round.
 * ShowRoundText then writes that round's scores into the text slot for the round, updates the
 * totals and shows ScoreGO.
 */
using UnityEngine;
using UnityEngine.UI;

//Scores a round on the 10-point must system and adds it to the points the decision is made on (WinningByPoints)
public class RoundPoints : MonoBehaviour
{
	public GameObject ScoreGO;

	public Text[] Player1RoundTexts;

	public Text[] Player2RoundTexts;

	public Text Player1PointsText;

	public Text Player2PointsText;

	public int RoundCounter;

	public int Player1RoundPoints;

	public int Player2RoundPoints;

	public WinningByPoints WinningByPoints_S;

	//blue: Player1 (blue corner) won the round, else Player2 (red corner)
	//KOPlayer1ThisRound/KOPlayer2ThisRound: how often Player1/Player2 went down this round
	public void CalcRoundText2(bool blue, int KOPlayer1ThisRound, int KOPlayer2ThisRound)
	{
		int WinnerKO = KOPlayer1ThisRound;
		int LooserKO = KOPlayer2ThisRound;
		if (!blue)
		{
			WinnerKO = KOPlayer2ThisRound;
			LooserKO = KOPlayer1ThisRound;
		}
		int WinnerPoints = 10;
		int LooserPoints = 9;
		// Only knockdowns beyond the winner's count are taken off. For example, 3 for the loser
		// and 1 for the winner gives 9 - 2 = 7; if the loser went down fewer times, they still get
		// 9.
		if (LooserKO > WinnerKO)
		{
			LooserPoints -= LooserKO - WinnerKO;
		}
		// The loser never gets under 7: 4 knockdowns against 0 would give 5, which is raised to 7.
		if (LooserPoints < 7)
		{
			LooserPoints = 7;
		}
		if (blue)
		{
			Player1RoundPoints = WinnerPoints;
			Player2RoundPoints = LooserPoints;
		}
		else
		{
			Player1RoundPoints = LooserPoints;
			Player2RoundPoints = WinnerPoints;
		}
		// WinningByPoints is looked up on this same object when it isn't set. ShowRoundText also
		// reads it.
		if (!WinningByPoints_S)
		{
			WinningByPoints_S = GetComponent<WinningByPoints>();
		}
		WinningByPoints_S.Player1Points += Player1RoundPoints;
		WinningByPoints_S.Player2Points += Player2RoundPoints;
		RoundCounter++;
		ShowRoundText();
	}

	private void ShowRoundText()
	{
		// RoundCounter is raised before this call, so round 1 uses slot 0. Rounds past the arrays'
		// length leave the per-round texts as they are, but the totals still update.
		int index = RoundCounter - 1;
		if (Player1RoundTexts != null && index < Player1RoundTexts.Length && Player1RoundTexts[index])
		{
			Player1RoundTexts[index].text = Player1RoundPoints.ToString();
		}
		if (Player2RoundTexts != null && index < Player2RoundTexts.Length && Player2RoundTexts[index])
		{
			Player2RoundTexts[index].text = Player2RoundPoints.ToString();
		}
		if (Player1PointsText)
		{
			Player1PointsText.text = WinningByPoints_S.Player1Points.ToString();
		}
		if (Player2PointsText)
		{
			Player2PointsText.text = WinningByPoints_S.Player2Points.ToString();
		}
		if (ScoreGO)
		{
			ScoreGO.SetActive(value: true);
		}
	}
}
