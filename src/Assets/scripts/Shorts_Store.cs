/*
 * Shop for shorts skins. Start loads every prefab under Resources "ShortsPrefab". It keeps those
 * with a non-empty SkinScript name that are neither free at start nor excluded from the store, and
 * not already recorded as owned in ES2. In multiplayer mode it opens the visual store directly.
 * The swipe methods move a wrapping index through that list, show the gold price when it is
 * positive and the silver price otherwise, and put the matching "Shorts/" texture on the mesh.
 * BuyThisShort charges gold or silver, saves ownership, removes the item and shows a neighbour;
 * when the list runs out, the Show and Hide object sets are toggled.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
	
public class Shorts_Store : MonoBehaviour {

	public List<GameObject> ALL_Shorts_Prefab = new List<GameObject>();
	public List<GameObject> ALL_AvaibleShorts = new List<GameObject> ();
	public GameObject VisualBtnGO;
	public GameObject BackBtn_Multiplayer_GO;
	public GameObject NormalBacktnGO;
	private string SavedString;

	// To SKin And Show GO
	public GameObject Shorts_GO;

	public GameObject[] Hide;
	public GameObject[] Show;

	private int SwipeCounterShorts;

	public MeshRenderer ShortsMesh;
	public GameObject Gold_GO;
	public GameObject Global_Silver;
	public GameObject BeepSoundGO;

	public Text Short_Price_Text_Gold;
	public Text Short_Price_Text_Silver;

	void Start ()
	{
		Object[] ALL_Short_Textures = Resources.LoadAll ("ShortsPrefab");
		for (int i = 0; i < ALL_Short_Textures.Length; i++) {
			ALL_Shorts_Prefab.Add (ALL_Short_Textures [i] as GameObject);
		}
		for (int i = 0; i < ALL_Shorts_Prefab.Count; i++) {
			string CheckAvaibleShortName = ALL_Shorts_Prefab[i].GetComponent<SkinScript>().NameString;
			if(CheckAvaibleShortName != string.Empty){
			// Ownership is recorded by saving the name under a tag of that same name, so an owned
			// short loads a SavedString equal to its own name.
			if (ES2.Exists ("ALL_MY_SHORTS.txt?tag=" + ALL_Shorts_Prefab [i].GetComponent<SkinScript> ().NameString)) {
					SavedString = ES2.Load<string>("ALL_MY_SHORTS.txt?tag=" + ALL_Shorts_Prefab [i].GetComponent<SkinScript> ().NameString);
			}
				if (ALL_Shorts_Prefab[i].GetComponent<SkinScript>().AvaibleByStart == false && CheckAvaibleShortName != SavedString && ALL_Shorts_Prefab [i].GetComponent<SkinScript> ().NotInStore == false) {
						ALL_AvaibleShorts.Add (ALL_Shorts_Prefab [i]);
				}
			}
		}
		// In multiplayer mode the normal back button is swapped for the multiplayer one, and the
		// store opens at once.
		if (ES2.Load<string> ("Current_GameMode.txt?tag=Name") == "Multiplayer") {
			NormalBacktnGO.SetActive (false);
			BackBtn_Multiplayer_GO.SetActive (true);
			Activate_Visual_Store ();
			VisualBtnGO.GetComponent<ShowGameObject> ().Show ();
		}
	}
	public void Activate_Visual_Store(){
		Shorts_GO.SetActive (true);
		// Starting from index 0, SwipeLeftShorts steps to -1 and wraps to Count-1, so the last
		// short in the list is shown first.
		if (ALL_AvaibleShorts.Count > 0) {
			SwipeLeftShorts ();
		}else{
				Hide_Show_GOS();
			}
		}
	private void Hide_Show_GOS(){
		for (int i = 0; i < Show.Length; i++) {
			Show[i].SetActive(true);
		}
		for (int i = 0; i < Hide.Length; i++) {
			Hide[i].SetActive (false);
		}
	}
	public void SwipeLeftShorts ()
	{
		SwipeCounterShorts--;
		if (SwipeCounterShorts < 0) {
			// With an empty list this gives -1, which is why the Count check below runs before any
			// indexing.
			SwipeCounterShorts = ALL_AvaibleShorts.Count - 1;
		}
		if (ALL_AvaibleShorts.Count > 0) {
			// A positive gold price wins; otherwise the silver label is shown, even when the
			// silver price is 0.
			if(ALL_AvaibleShorts[SwipeCounterShorts].GetComponent<SkinScript>().Gold_PriceInt > 0){
			Short_Price_Text_Gold.text = ALL_AvaibleShorts[SwipeCounterShorts].GetComponent<SkinScript>().Gold_PriceInt.ToString();
				Short_Price_Text_Gold.gameObject.SetActive(true);
				Short_Price_Text_Silver.gameObject.SetActive (false);
			}else{
				Short_Price_Text_Silver.text = ALL_AvaibleShorts[SwipeCounterShorts].GetComponent<SkinScript>().Silver_PriceInt.ToString();
				Short_Price_Text_Gold.gameObject.SetActive (false);
				Short_Price_Text_Silver.gameObject.SetActive (true);
			}
			ShortsMesh.materials [0].SetTexture ("_MainTex", Resources.Load ("Shorts/" + ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().NameString) as Texture);
			}else{
				Hide_Show_GOS();
			}

	}
	public void SwipeRightShorts ()
	{
		SwipeCounterShorts++;
		// Wraps past the end: with 3 shorts, index 2 plus 1 becomes 0.
		if (SwipeCounterShorts > ALL_AvaibleShorts.Count - 1) {
			SwipeCounterShorts = 0;
		}
		if (ALL_AvaibleShorts.Count > 0) {

			if(ALL_AvaibleShorts[SwipeCounterShorts].GetComponent<SkinScript>().Gold_PriceInt > 0){
				Short_Price_Text_Gold.text = ALL_AvaibleShorts[SwipeCounterShorts].GetComponent<SkinScript>().Gold_PriceInt.ToString();
				Short_Price_Text_Gold.gameObject.SetActive(true);
				Short_Price_Text_Silver.gameObject.SetActive (false);
			}else{
				
				Short_Price_Text_Silver.text = ALL_AvaibleShorts[SwipeCounterShorts].GetComponent<SkinScript>().Silver_PriceInt.ToString();
				Short_Price_Text_Gold.gameObject.SetActive (false);
				Short_Price_Text_Silver.gameObject.SetActive (true);
			}

			ShortsMesh.materials [0].SetTexture ("_MainTex", Resources.Load ("Shorts/" + ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().NameString) as Texture);
		}else{
			Hide_Show_GOS();
		}
	}
	public void BuyThisShort ()
	{
		int TempGold = ObscuredPrefs.GetInt ("Gold");
		int TempSilver = ObscuredPrefs.GetInt ("Silver");

		// A non-zero gold price takes priority over silver; a short with both prices at 0 falls
		// through both branches and nothing happens.
		if (ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().Gold_PriceInt != 0) {
			if (TempGold >= ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().Gold_PriceInt) {
				Gold_GO.GetComponent<GlobalGoldScript> ().CalcGold (ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().Gold_PriceInt);
				ES2.Save<string> (ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().NameString, "ALL_MY_SHORTS.txt?tag=" + ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().NameString);
				ALL_AvaibleShorts.RemoveAt (SwipeCounterShorts);
				// Steps back so that SwipeRightShorts lands on the short that moved into the freed
				// slot. Example: with 4 shorts, buying index 3 leaves 3 shorts and index 2; the
				// right swipe gives 3, which wraps to 0.
				SwipeCounterShorts--;

				if (ALL_AvaibleShorts.Count > 0) {
					SwipeRightShorts ();
				} else {
					Hide_Show_GOS ();
				}

				GetComponent<PlaySingleAudio> ().SucessSound ();

			} else {

				// Balance too low: the beep object's sound plays and the list is unchanged.
				BeepSoundGO.GetComponent<PlaySingleAudio> ().SucessSound ();

			}
		}
		else if (ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().Silver_PriceInt != 0) {
		
			if (TempSilver >= ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().Silver_PriceInt) {
				Global_Silver.GetComponent<GlobalExpScript> ().CalcSilver (ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().Silver_PriceInt);
				ES2.Save<string> (ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().NameString, "ALL_MY_SHORTS.txt?tag=" + ALL_AvaibleShorts [SwipeCounterShorts].GetComponent<SkinScript> ().NameString);
				ALL_AvaibleShorts.RemoveAt (SwipeCounterShorts);
				SwipeCounterShorts--;

				if (ALL_AvaibleShorts.Count > 0) {
					SwipeRightShorts ();
				} else {
					Hide_Show_GOS ();
				}

				GetComponent<PlaySingleAudio> ().SucessSound ();
			
			} else {
			
				BeepSoundGO.GetComponent<PlaySingleAudio> ().SucessSound ();
			
			}
		}
	}
}
