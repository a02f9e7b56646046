/*
 * Button handler that maps the inspector string To_Add_Attribut to one of five Abillity_Script
 * methods. The match is exact and case-sensitive, and any other value does nothing.
 */
using UnityEngine;

public class Send_Training : MonoBehaviour {
	public Abillity_Script trainingScript;
	public string To_Add_Attribut;  //bEstimmt, auf welches Attribut der Knopf ads Training hinzufügen soll

	public void Add_training_P(){
		if (To_Add_Attribut == "Health") {
			trainingScript.ADD_Abillity_Points_Health ();
		}
		if (To_Add_Attribut == "Power") {
			trainingScript.ADD_Abillity_Points_Power ();
		}
		if (To_Add_Attribut == "Stamina") {
			trainingScript.ADD_Abillity_Points_Stamina ();
		}
		if (To_Add_Attribut == "Speed") {
			trainingScript.ADD_Abillity_Points_Speed ();
		}
		// The key is spelled "Defence", but it calls the method named with "Defense".
		if (To_Add_Attribut == "Defence") {
			trainingScript.ADD_Abillity_Points_Defense ();
		}
		
		
	}
}
