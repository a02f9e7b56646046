using UnityEngine;
using System.Collections.Generic;

public class SpecialOfferPopup : MonoBehaviour {

	//los pupups werden hier angezeigt.
	public GameObject BorderGameObject;
	private bool once;
	public List<GameObject> SpecialOfferBorders = new List<GameObject>();

	//es gibt nur noch diesen popup cslot für ALLE offers 
	public List<string> SpecialOffersPlayerPrefs = new List<string>(); // hier stehen alle prefs für die Special offers drinnen

	//hier stehen dann die bool welches angezeigt werden muss.
	public List<int> AvaibleSpecialOffersID = new List<int>(); // hier werden dann alle einträge von special offers rein geladen welche angezeigt wird



	// PopupInt schaut so aus: 1 propup zu zeigen oder 2 popup zu zeigen bzw. ein popup was noch nicht gezeigt wurde und nun als 2te gezeigt wird.
	public int PopupInt;
	//die neuen GO hier sind immer nur das NEUSTE zu zeigene YEAH
	public List<GameObject> NewAvaibleSpecialOfferBorders = new List<GameObject>();

	//Und hier werden nun die Buttons links und rechts angesteruet
	public GameObject BtnLeftGO;
	public GameObject BtnRightGO;
	public GameObject ALlSpecialOfferGOBorder;

	// hiermit wird nachher nacheinander geswipt. ist der zähler nicht mehr equal zu der Anzahhl der verschiednen popups wird 
	//der zähler wieder auf NULL gesetzt.
	public int SwipeInt;

	//und zu letzt noch die buttons ausblenden wenn nichts besseres geladen worden ist.


	//beim start des levelends wird der Popup zu zeigen aktiviert.
	public void StartSpecial()
	{
		// Resetting here lets repeated calls rebuild the lists instead of appending to the
		// previous run.
		NewAvaibleSpecialOfferBorders.Clear ();
		AvaibleSpecialOffersID.Clear ();
		PopupInt = 0;
		SwipeInt = 0;

		//schaut nach den playerprefs ob specialoffers noch da sind 
		for (int i = 0; i < SpecialOffersPlayerPrefs.Count; i++)
		{
			// PlayerPrefs.GetInt returns 0 for a missing key, so an offer counts as available
			// until its pref holds a non-zero value. SpecialOfferBorders is indexed with the same
			// i, so it needs at least as many entries as SpecialOffersPlayerPrefs.
			if(PlayerPrefs.GetInt(SpecialOffersPlayerPrefs[i]) == 0)
			{
				// Noch nicht gedroped
				NewAvaibleSpecialOfferBorders.Add(SpecialOfferBorders[i]);
				//entsprechend der liste wird der popupint anfangend mitgezählt 1,2,3... etc.
				AvaibleSpecialOffersID.Add(PopupInt);
				// PopupInt ends equal to the number of borders added, which the PopupInt > 0
				// branch below relies on when it shows entry 0.
				PopupInt++;
			}
		}



		//wenn der Popupint oder die Anzahl der sonstigen Special offers größer als 1 ist 
		//und eines nicht angezeigt worden ist wird das nachfolgende in einen IF statement getafelt um den noch nicht gezeigte besondere angebote anzuzeigen.
		if (PopupInt > 0)
		{
			//einmal nicht nötig;)
			int SpecialOfferInt = PlayerPrefs.GetInt("SpecialOfferBorder");

				//immer gleiche art um die Buttons oben anzuzeigen.
				ALlSpecialOfferGOBorder.SetActive (true);
			//enabled ist unten immer gleich und da nur entweder 1 oder 2 offers angezeigt werden ist die defination: [0]
			NewAvaibleSpecialOfferBorders[0].SetActive(true);

			once = true;
			//bei der indifferenziierung nach 1 und 2 wird dann der special offer playerpref umgestellt.
			PlayerPrefs.SetInt ("SpecialOfferBorder", 1);


		}
		else
		{
			this.gameObject.SetActive(false);
		}

	}

	/// <summary>
	/// Hides every offer border and the outer container, whether or not the offer is still open.
	/// </summary>
	public void Hide_All()
	{
		for (int i = 0; i < SpecialOfferBorders.Count; i++)
		{
			SpecialOfferBorders[i].SetActive(false);
		}
		BorderGameObject.SetActive(false);
	}

	/// <summary>
	/// Start only counts the open offers and sets the flag. It does not fill the lists, so swiping
	/// needs StartSpecial or ReShowIt to have run first.
	/// </summary>
	void Start () {

		//schaut nach den playerprefs ob specialoffers noch da sind 
		for (int i = 0; i < SpecialOffersPlayerPrefs.Count; i++)
		{
			if(PlayerPrefs.GetInt(SpecialOffersPlayerPrefs[i]) == 0)
			{

				// Nicht zu besondere angebot
				//entsprechend der liste wird der popupint anfangend mitgezählt 1,2,3... etc.
				PopupInt++;
			}
		}


		//wenn der Popupint oder die Anzahl der sonstigen Special offers größer als 1 ist 
		//und eines nicht angezeigt worden ist wird das nachfolgende in einen IF statement getafelt um den noch nicht gezeigte besondere angebote anzuzeigen.
		if (PopupInt > 0)
		{
			//einmal nicht nötig;)
			int SpecialOfferInt = PlayerPrefs.GetInt("SpecialOfferBorder");


			//bei der indifferenziierung nach 1 und 2 wird dann der special offer playerpref umgestellt.
			if (SpecialOfferInt == 0)
			{
				PlayerPrefs.SetInt ("SpecialOfferBorder", 1);
			}




		}
		else
		{
			this.gameObject.SetActive(false);
		}


	}

	//beim spil neustart wird der counter zurück,und man muss wieder raus chauen ob Special offers aktiviert werden gehen.
	//beim Applicationexit ist es in Unity nicht möglich ständig gegen die Logik des programmierers anzugehen... Somit versucht man stetiger aufzubauen
	//damit nicht soviel geheuschelt werden muss um mit der vorzulegenden Logik zu arbeiten.
	void OnApplicationQuit(){
		// The flag is cleared on quit, so the next launch begins with it at 0.
		PlayerPrefs.SetInt ("SpecialOfferBorder", 0);
	}



	public void ReShowIt()
	{

		// Every border is hidden first, so an offer shown by an earlier swipe does not stay
		// visible next to the new first one.
		for (int i = 0; i < SpecialOfferBorders.Count; i++)
		{
			SpecialOfferBorders[i].SetActive(false);
		}

		NewAvaibleSpecialOfferBorders.Clear ();
		AvaibleSpecialOffersID.Clear ();
		PopupInt = 0;
		SwipeInt = 0;
		//schaut nach den playerprefs ob specialoffers noch da sind 
		for (int i = 0; i < SpecialOffersPlayerPrefs.Count; i++)
		{
			if(PlayerPrefs.GetInt(SpecialOffersPlayerPrefs[i]) == 0)
			{
				// Noch nicht gedroped
				NewAvaibleSpecialOfferBorders.Add(SpecialOfferBorders[i]);
				//entsprechend der liste wird der popupint anfangend mitgezählt 1,2,3... etc.
				PopupInt++;
				// Here the increment comes first, so the stored IDs start at 1. In this class only
				// the count of this list is read.
				AvaibleSpecialOffersID.Add(PopupInt);
			}
		}


		//wenn der Popupint oder die Anzahl der sonstigen Special offers größer als 1 ist 
		//und eines nicht angezeigt worden ist wird das nachfolgende in einen IF statement getafelt um den noch nicht gezeigte besondere angebote anzuzeigen.
		if (PopupInt > 0)
		{
			//einmal nicht nötig;)
			int SpecialOfferInt = PlayerPrefs.GetInt("SpecialOfferBorder");



			//enabled ist unten immer gleich und da nur entweder 1 oder 2 offers angezeigt werden ist die defination: [0]
			NewAvaibleSpecialOfferBorders[0].SetActive(true);

			//bei der indifferenziierung nach 1 und 2 wird dann der special offer playerpref umgestellt.
			PlayerPrefs.SetInt ("SpecialOfferBorder", 1);




		}
		else
		{
			BorderGameObject.SetActive (false);
			this.gameObject.SetActive(false);
		}



		// Arrows are hidden when there is nothing to swipe to.
		if (AvaibleSpecialOffersID.Count <= 1) 
		{
		BtnLeftGO.SetActive (false);
		BtnRightGO.SetActive (false);
		}

		if (AvaibleSpecialOffersID.Count == 0) 
		{
			//immer gleiche art um die Buttons oben anzuzeigen.
			ALlSpecialOfferGOBorder.SetActive (false);
		}

	}




	public void SwapRight(){
		// Both lists are filled together, so this count equals the number of borders indexed
		// below. With one offer or none, swiping does nothing.
		if (AvaibleSpecialOffersID.Count > 1) {
			SwipeInt++;
			//hide them all und one again ... :)
			if (SwipeInt > AvaibleSpecialOffersID.Count - 1) {
				SwipeInt = 0;
			}

			for (int a = 0; a < NewAvaibleSpecialOfferBorders.Count; a++) {
				NewAvaibleSpecialOfferBorders [a].SetActive (false);
			}

			NewAvaibleSpecialOfferBorders [SwipeInt].SetActive (true);


		}


	}


	public void SwapLeft(){
		if (AvaibleSpecialOffersID.Count > 1) {
			SwipeInt--;
			// Wraps to the last offer. With three offers, stepping back from 0 gives 2.
			if (SwipeInt < 0) {
				SwipeInt = AvaibleSpecialOffersID.Count - 1;
			}

			for (int a = 0; a < NewAvaibleSpecialOfferBorders.Count; a++) {
				NewAvaibleSpecialOfferBorders [a].SetActive (false);
			}

			NewAvaibleSpecialOfferBorders [SwipeInt].SetActive (true);
		}
	}






}
