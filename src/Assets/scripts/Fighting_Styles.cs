using UnityEngine;
using System.Collections.Generic;

//sits on the Resources/Styles prefabs, the lists hold the move prefabs (with Moves) of the style
public class Fighting_Styles : MonoBehaviour {

	public string FightingStyle;
	public int SilverPrice;
	public bool Unlocked;
	public bool AvaibleOnStart;

	public List<GameObject> Standup_List = new List<GameObject> ();
	public List<GameObject> Ground_List = new List<GameObject> ();
}
