/*
 * Shows the saved multiplayer wins, losses, total fights and win percentage in four UI texts when
 * the scene starts, using "-" for the total and percentage while no fights are recorded.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;
public class MultiplayerStats : MonoBehaviour {
	public Text LoosesText;
	public Text Wins_Text;
	public Text TotalFights_Text;
	public Text Percentage_Text;
	// Use this for initialization
	void Start () {
		int MultiplayerWins = ObscuredPrefs.GetInt ("MultiplayerWins");
		int Multiplayerlosses = ObscuredPrefs.GetInt ("MultiplayerLooses");
		LoosesText.text = Multiplayerlosses.ToString ();
		Wins_Text.text = MultiplayerWins.ToString ();

		if(Multiplayerlosses+MultiplayerWins!=0)
			TotalFights_Text.text = (Multiplayerlosses+MultiplayerWins).ToString ();
		else
			TotalFights_Text.text="-";

		// Example: 3 wins and 1 loss give 75, shown as "75%" because the "0." format rounds to a
		// whole number. The value is computed before the zero check but displayed only when the
		// total is nonzero.
		float percentage = (float)MultiplayerWins/(float)(MultiplayerWins+Multiplayerlosses) * 100;
		if(Multiplayerlosses+MultiplayerWins!=0)
		Percentage_Text.text = percentage.ToString("0.") + "%";
		else
			Percentage_Text.text="-";
	}

}
