/*
 * Asks the scroll object to load its level, then saves this object's name as an integer.
 */
using UnityEngine;

public class SendIfClickMultiplayer : MonoBehaviour {

public GameObject ScrollGO;


public void MultiplayerPressed ()
{
	ScrollGO.GetComponent<ScrollScript> ().LoadLevelIfClicked ();
	// The object's name must be digits only, or int.Parse throws.
	CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt ("MultiplayerEvent", int.Parse (gameObject.name));
}

}
