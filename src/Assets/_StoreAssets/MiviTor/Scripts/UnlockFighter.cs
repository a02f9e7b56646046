using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class UnlockFighter : MonoBehaviour
{

	public Text			Coins_Text;
	public GameObject	Selection_GO;
	public GameObject	SequenceGO;
	public GameObject	Player1GO;

	public AudioClip	Unlock_Sound;


	public void Player_UnlockSound ()
	{
		//custom sound sent
		this.gameObject.GetComponent<AudioSource> ().clip = Unlock_Sound;
		this.gameObject.GetComponent<AudioSource> ().Play ();
	}


	public void UnlockFighterFunc ()
	{
		//texti coins, all better
		int NumberInt = ObscuredPrefs.GetInt ("Coins");

		if (NumberInt >= Selection_GO.GetComponent<SelectionScene> ().Script_Prefab_Player1.Price) {

			//Take out the number
			NumberInt -= Selection_GO.GetComponent<SelectionScene> ().Script_Prefab_Player1.Price;

			//put into text
			Coins_Text.text = NumberInt.ToString (string.Empty);

			//and save
			ObscuredPrefs.SetInt ("Coins", NumberInt);




			//make sound
			SequenceGO.GetComponent<UI_Sequence> ().BlizzardFunc ();
			Player_UnlockSound ();

		
		
			//Save it to file system
		
		
			//saves the fighter name into the file, under a tag named after the fighter so no two repeat
			ES2.Save (Selection_GO.GetComponent<SelectionScene> ().Script_Prefab_Player1.Name, "ALL_MY_FIGHTERS.txt?tag=" + Selection_GO.GetComponent<SelectionScene> ().Script_Prefab_Player1.Name);

			//Div frame the other face
			GetComponent<ShowGameObject> ().Show ();
		

		} else {

			//sitch sound
			GetComponent<PlaySingleAudio> ().SucessSound ();
		
		}
	
	
	}

}
