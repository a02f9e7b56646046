/*
 * Builds one fighter's move set for a match and writes the resulting damage numbers and lists into
 * the Tackle, InputScript and HealthScript components of the two player objects, and into
 * CornerMiniGame. Both public loaders follow the same path. They clear the shared lists, compute
 * DamageMultiplicator from Power and Speed, instantiate every prefab under Resources "MovesPrefab"
 * and "GroundPrefabs", pick stand-up and ground moves, and scale each move's BaseDamage by a saved
 * per-move level when the ES2 store has one. They then fill a 150-entry damage table indexed by
 * Attack_Int, shuffle kicks and punches into the input lists, and queue sprites.
 * Load_CustomFighter picks stand-up moves by id from the fighter's own lists, while
 * Load_MY_Fighter takes them from the style prefab's Standup_List. The instantiated catalogue
 * copies are destroyed last, after every value has been read from them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

/// <summary>
/// Expects a Controller component on the same GameObject, because both loaders append takedown
/// codes to its TakeDownList, and expects CornerMiniGame_GO to be assigned in the Inspector before
/// either loader runs.
/// </summary>
public class Load_Moves : MonoBehaviour {

	///////////////
	//Holds the moves that I create for characters
	//////////////////
	public List<GameObject> All_Moves = new List<GameObject> ();
	//Holds the character moves
	public GameObject CornerMiniGame_GO;
	/// <summary>
	/// Holds live instances of every prefab under Resources "GroundPrefabs". It is filled and then
	/// destroyed within the same loader call, so outside a call it holds only destroyed objects.
	/// </summary>
	public List<GameObject> All_Moves_Ground = new List<GameObject>();

	/// <summary>
	/// Cleared by both loaders but never filled here.
	/// </summary>
	public List<Sprite> All_Move_Images = new List<Sprite>();


	//--------------------

	public List<GameObject> MY_Punches = new List<GameObject>();
	/// <summary>
	/// Kick moves picked for the fighter. Load_CustomFighter shares these objects with All_Moves,
	/// while Load_MY_Fighter uses separate instances of the style prefab's moves.
	/// </summary>
	public List<GameObject> My_Kicks = new List<GameObject>();
	/// <summary>
	/// Takedown moves, as fresh instances of the style prefab's ground moves, with BaseDamage
	/// already scaled when the takedown damage slots are read from them.
	/// </summary>
	public List<GameObject> My_TakeDowns = new List<GameObject>();
	/// <summary>
	/// Submission instances, always stored in the order of armbar, then kneebar, then "Guitine",
	/// because each of the three is gathered in its own pass over Ground_List.
	/// </summary>
	public List<GameObject> My_Submissions = new List<GameObject>();
	/// <summary>
	/// Ground strikes. Their scaled damage goes straight into Tackle fields, and their own
	/// BaseDamage is left unchanged.
	/// </summary>
	public List<GameObject> My_GroundPunches = new List<GameObject>();
	/// <summary>
	/// Clinch moves picked by the "CK" and "CD" entries of the fighter's style order list. Both
	/// loaders fill this list, but nothing else in them reads it.
	/// </summary>
	public List<GameObject> My_Clinch = new List<GameObject>();
	//----

	//Player 1/2 scripts

	InputScript Player1InputScript;
	/// <summary>
	/// Tackle, InputScript and the two HealthScripts are cached again at the start of each loader
	/// call from the GameObjects passed in, so they always refer to the most recent call's players.
	/// </summary>
	Tackle Player1TackleScript;
	HealthScript player2HelathScript;
	HealthScript player1HealthScript;

	/// <summary>
	/// Set at the start of each loader call from Power and Speed, and used by every damage formula
	/// that follows. See the worked example in Load_CustomFighter.
	/// </summary>
	float DamageMultiplicator;


	/// <summary>
	/// Loads a fighter whose punches and kicks are chosen by id from SuperPunchesList and
	/// SuperKicksList. AIBOOL picks the AI path: that path writes the P2 submission slots, adds no
	/// sprites to player 2's HealthScript, and shuffles kicks and punches only once. Every output
	/// list written here (AttackListDmg, SuperKicksF, SubmissionList, TakeDownList and the image
	/// lists) is appended to and not cleared. Indexing AttackListDmg by Attack_Int therefore
	/// assumes that list was empty on entry.
	/// </summary>
	public void Load_CustomFighter(FighterStats Fighter_Script, GameObject Player1, GameObject Player2, bool AIBOOL)
	{

		Player1TackleScript = Player1.GetComponent<Tackle> ();
		Player1InputScript = Player1.GetComponent<InputScript> ();

		player2HelathScript = Player2.GetComponent<HealthScript> ();
		player1HealthScript = Player1.GetComponent<HealthScript> ();

		// Clearing first lets a second call rebuild the set from scratch. It does not destroy
		// objects left from an earlier call.
		All_Moves.Clear ();
		All_Moves_Ground.Clear ();

		All_Move_Images.Clear ();
		MY_Punches.Clear ();
		My_Kicks.Clear ();
		My_TakeDowns.Clear ();
		My_Submissions.Clear ();
		My_GroundPunches.Clear ();
		My_Clinch.Clear ();

		float TotalCommunity;
		// Sum of the five stats, used only when no saved level exists for a move. The move's
		// damage is then scaled by (1 + sum/7000). With a sum of 3500 that factor is 1.5.
		TotalCommunity = Fighter_Script.Health + Fighter_Script.Power + Fighter_Script.Speed + Fighter_Script.Stamina + Fighter_Script.Defense;

		// Power and Speed map to a multiplier. With Power 1000 and Speed 1000: 0.1 + 0.5 +
		// 0.5*0.5*0.5 = 0.725, then 0.725*3*0.75 ≈ 1.631. With both stats at 0 the result is
		// 0.1*2.25 = 0.225.
		DamageMultiplicator = ((0.1f + (((float)Fighter_Script.Power / 2000f))+((float)Fighter_Script.Power / 2000f)*0.5f*((float)Fighter_Script.Speed/2000f)))*3f*0.75f;

		// Every prefab in the Resources folder is instantiated, so BaseDamage can be changed on
		// copies without touching the prefab assets.
		Object[] tempObjs = Resources.LoadAll("MovesPrefab");
		for (int i = 0; i < tempObjs.Length; i++)
		{
			All_Moves.Add((Instantiate(tempObjs[i] as GameObject) as GameObject));
			// Removing "(Clone)" matters because the sprite lookups below build "MoveSprites/" +
			// the object's name.
			All_Moves[i].name = All_Moves[i].name.Replace("(Clone)", string.Empty);
		}

		//These will hold the moves that the fighter uses and will be used in the game a lot.

		////////		PUNCHES



		int Holder = 0;

		// For each wanted id, every catalogue move with that Attack_Int is added. Two catalogue
		// moves sharing an id are both taken. An id listed twice adds the same instance twice and
		// scales its damage twice.
		for (int i = 0; i < Fighter_Script.SuperPunchesList.Count; ++i) {
			for (int e = 0; e < All_Moves.Count; ++e) {

				//so I can cycle through any punch or kick but not moves that are parrys/arm catches/leg catches
				if (Fighter_Script.SuperPunchesList[i] == All_Moves [e].GetComponent<Moves> ().Attack_Int) {
					MY_Punches.Add (All_Moves [e]);
					// Holder is the index of the move just added, equal to MY_Punches.Count - 1,
					// because the list was cleared above. The ES2 key combines the fighter's name
					// and the move's Name, so each fighter keeps its own level per move.
					if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + MY_Punches [Holder].GetComponent<Moves> ().Name)) {
					
						int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + MY_Punches [Holder].GetComponent<Moves> ().Name);
						// With a saved level, damage is multiplied by (1 + level/6.666). For
						// example, BaseDamage 10 at level 3 with multiplier 1.631 gives
						// 10*1.45*1.631 ≈ 23.6.
						MY_Punches [Holder].GetComponent<Moves> ().BaseDamage = (MY_Punches [Holder].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f))*DamageMultiplicator);
					} else {
						// With no saved level, the stat sum stands in for it. BaseDamage 10, a sum
						// of 3500 and multiplier 1.631 give 10*1.5*1.631 ≈ 24.5.
						MY_Punches [Holder].GetComponent<Moves> ().BaseDamage = (MY_Punches [Holder].GetComponent<Moves> ().BaseDamage * (1 + (TotalCommunity / 7000)))*DamageMultiplicator;
					}
					Holder = Holder+1;
				}
			}
		}
		///////
		/// End of punches


		///////////
		///Kicks
		///
		/// 
	
		int HolderTwo = 0;

		// Same selection and scaling as for punches, using SuperKicksList, with HolderTwo tracking
		// the last kick added.
		for (int i = 0; i < Fighter_Script.SuperKicksList.Count; ++i) {
			for (int e = 0; e < All_Moves.Count; ++e) {
				//so I can cycle through any punch or kick but not moves that are parrys/arm catches/leg catches
				if (All_Moves[e].GetComponent<Moves>().Attack_Int == Fighter_Script.SuperKicksList[i]) {
					My_Kicks.Add (All_Moves [e]);
					if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Kicks [HolderTwo].GetComponent<Moves> ().Name)) {
						int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Kicks [HolderTwo].GetComponent<Moves> ().Name);
						My_Kicks[HolderTwo].GetComponent<Moves> ().BaseDamage = (My_Kicks[HolderTwo].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f))*DamageMultiplicator);
					} else {
						My_Kicks[HolderTwo].GetComponent<Moves> ().BaseDamage = (My_Kicks[HolderTwo].GetComponent<Moves> ().BaseDamage* (1 + (TotalCommunity / 7000)))*DamageMultiplicator;
					}
					HolderTwo = HolderTwo + 1;
				}
			}
		}
		///////End of kicks

		for(int i = 0; i < Fighter_Script.FightingStyle_Order_List.Count;++i)
		{
			// Each "CK" entry adds all catalogue moves named "Knee Clinch", and each "CD" entry
			// adds those named "Clinch". A style code that appears twice adds its moves twice.
			if(Fighter_Script.FightingStyle_Order_List[i] == "CK")
			{
				for(int e = 0; e < All_Moves.Count;++e)
				{
					if(All_Moves[e].GetComponent<Moves>().Name == "Knee Clinch")
					{
						My_Clinch.Add(All_Moves[e]);
					}
				}
			}
			if(Fighter_Script.FightingStyle_Order_List[i] == "CD")
			{
				for(int e = 0; e < All_Moves.Count;++e)
				{
					if(All_Moves[e].GetComponent<Moves>().Name == "Clinch")
					{
						My_Clinch.Add(All_Moves[e]);
					}
				}
			}
		}

		//Here comes the ground Prefabs

		Object[] GroundObjs = Resources.LoadAll("GroundPrefabs");
		// The ground catalogue is instantiated only so that it can be destroyed at the end. Ground
		// moves themselves come from the style prefab below.
		for (int i = 0; i < GroundObjs.Length; i++)
		{
			All_Moves_Ground.Add((Instantiate(GroundObjs[i] as GameObject) as GameObject));
			All_Moves_Ground[i].name = All_Moves_Ground[i].name.Replace("(Clone)", string.Empty);
		}
		// Called just before the prefab path is built from FightinStyle_String, so any change it
		// makes to that string is seen here.
		Fighter_Script.Fighting_Style();
		// Resources.Load returns null when "Styles/<name>" is missing, and the GetComponent call
		// below would then throw.
		GameObject Opponent_Prefab = Resources.Load<GameObject>("Styles/" + Fighter_Script.FightinStyle_String);

		Fighting_Styles Opponent_Script = Opponent_Prefab.GetComponent<Fighting_Styles>();

		int Holder_One = 0;
		int Holder_Two = 0;
		int Holder_Three = 0;
		// One pass over the style's ground moves handles takedowns, armbars and ground strikes. A
		// move that has more than one flag set is handled by each matching branch.
		for (int i = 0; i < Opponent_Script.Ground_List.Count; ++i) 
		{

			if (Opponent_Script.Ground_List [i].GetComponent<Moves> ().TakeDownBool) {
			
				// A fresh instance is made, so the scaling below does not change the style
				// prefab's move.
				My_TakeDowns.Add (Instantiate (Opponent_Script.Ground_List [i]) as GameObject);
				My_TakeDowns [Holder_One].name = My_TakeDowns [Holder_One].name.Replace ("(Clone)", string.Empty);
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [Holder_One].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [Holder_One].GetComponent<Moves> ().Name);
					My_TakeDowns [Holder_One].GetComponent<Moves> ().BaseDamage = (My_TakeDowns [Holder_One].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f))*DamageMultiplicator);
				} else {
					My_TakeDowns [Holder_One].GetComponent<Moves> ().BaseDamage = (My_TakeDowns [Holder_One].GetComponent<Moves> ().BaseDamage * (1 + (TotalCommunity / 7000)))*DamageMultiplicator;
				}
				Holder_One = Holder_One+1;
			}

			// Only the armbar is taken in this pass. The kneebar and "Guitine" passes follow,
			// which fixes the order of submissions.
			if (Opponent_Script.Ground_List [i].GetComponent<Moves> ().SubmissionBool && Opponent_Script.Ground_List [i].GetComponent<Moves> ().Name == "Armbar") {
				My_Submissions.Add (Instantiate (Opponent_Script.Ground_List [i]) as GameObject);
				My_Submissions [Holder_Two].name = My_Submissions [Holder_Two].name.Replace ("(Clone)", string.Empty);
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Two].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Two].GetComponent<Moves> ().Name);
					// Submission damage uses the same scaling and is then divided by 6. For
					// example, 24.5 becomes about 4.08.
					My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator)/(6f);
				} else {
					My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage * (1 + (TotalCommunity / 7000)))*DamageMultiplicator)/(6f);
				}
				// The human side writes the P1 slot, and the AI side writes the P2 slot of the
				// corner minigame.
				if(!AIBOOL)
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().ArmbarDmg_P1 = My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage;
				}
				else
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().ArmbarDmg_P2 = My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage;
				}

				// Submission codes are 1 for armbar, 2 for kneebar and 3 for "Guitine". They are
				// appended in the same order as My_Submissions and SubmissionImage.
				Player1TackleScript.SubmissionList.Add (1);

				Holder_Two = Holder_Two + 1;
			}

			// Only the four names checked below set a Tackle damage field. Other ground strikes
			// are listed but get no damage.
			if (Opponent_Script.Ground_List [i].GetComponent<Moves> ().GroundPunchesBool) {
				// The style prefab itself is added here, not an instance. Its BaseDamage is only
				// read, never written.
				My_GroundPunches.Add (Opponent_Script.Ground_List [i]);
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name);
					// The scaled value goes to Tackle and not back into BaseDamage. The formula is
					// the same as for punches.
					if (My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name == "Ground Elbow Left") {
						Player1TackleScript.Damage_LeftElbow = (My_GroundPunches [Holder_Three].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name == "Ground Elbow Right") {
						Player1TackleScript.Damage_RightElbow = (My_GroundPunches [Holder_Three].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name == "Left Hammer") {
						Player1TackleScript.Damage_LeftGroundHammer = (My_GroundPunches [Holder_Three].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name == "Right Hammer") {
						Player1TackleScript.Damage_RightGroundHammer = (My_GroundPunches [Holder_Three].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator;
					} 
				} else {
					if (My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name == "Ground Elbow Left") {
						Player1TackleScript.Damage_LeftElbow = (My_GroundPunches [Holder_Three].GetComponent<Moves> ().BaseDamage * (1 + ((float)TotalCommunity / 7000)))*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name == "Ground Elbow Right") {
						Player1TackleScript.Damage_RightElbow = (My_GroundPunches [Holder_Three].GetComponent<Moves> ().BaseDamage * (1 + ((float)TotalCommunity / 7000)))*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name == "Left Hammer") {
						Player1TackleScript.Damage_LeftGroundHammer = (My_GroundPunches [Holder_Three].GetComponent<Moves> ().BaseDamage * (1 + ((float)TotalCommunity / 7000)))*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Three].GetComponent<Moves> ().Name == "Right Hammer") {
						Player1TackleScript.Damage_RightGroundHammer = (My_GroundPunches [Holder_Three].GetComponent<Moves> ().BaseDamage * (1 + ((float)TotalCommunity / 7000)))*DamageMultiplicator;
					} 
				}

				Holder_Three = Holder_Three + 1;
			}
		}
		// Holder_Two carries on from the armbar pass, so it still points at the entry just added.
		for(int i = 0; i < Opponent_Script.Ground_List.Count;++i)
		{
			if (Opponent_Script.Ground_List [i].GetComponent<Moves>().SubmissionBool && Opponent_Script.Ground_List [i].GetComponent<Moves>().Name == "Kneebar")
			{
				My_Submissions.Add (Instantiate (Opponent_Script.Ground_List [i]) as GameObject);
				My_Submissions [Holder_Two].name = My_Submissions [Holder_Two].name.Replace ("(Clone)", string.Empty);
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Two].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Two].GetComponent<Moves> ().Name);
					My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator)/(6f);
				} else {
					My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage * (1 + (TotalCommunity / 7000)))*DamageMultiplicator)/(6f);
				}
				if(!AIBOOL)
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().KneeBarDmg_P1 = My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage;
				}
				else
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().KneeBarDmg_P2 = My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage;
				}


				Player1TackleScript.SubmissionList.Add (2);

				Holder_Two = Holder_Two + 1;
			}
		}
		// Last submission pass, for the move named "Guitine", which takes code 3.
		for(int i = 0; i < Opponent_Script.Ground_List.Count;++i)
		{
			if (Opponent_Script.Ground_List [i].GetComponent<Moves>().SubmissionBool && Opponent_Script.Ground_List [i].GetComponent<Moves>().Name == "Guitine") 
			{
				My_Submissions.Add (Instantiate (Opponent_Script.Ground_List [i]) as GameObject);
				My_Submissions [Holder_Two].name = My_Submissions [Holder_Two].name.Replace ("(Clone)", string.Empty);
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Two].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Two].GetComponent<Moves> ().Name);
					My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator)/(6f);
				} else {
					My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage * (1 + (TotalCommunity / 7000)))*DamageMultiplicator)/(6f);
				}
				if(!AIBOOL)
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().GuitineDmg_P1 = My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage;
				}
				else
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().GuitineDmg_P2 = My_Submissions [Holder_Two].GetComponent<Moves> ().BaseDamage;
				}


				Player1TackleScript.SubmissionList.Add (3);

				Holder_Two = Holder_Two + 1;
			}
		}
		//Here comes the action moves


		////////////
		///Will set the damage for actions and counters the will put them not in front of the image
		///

		for(int i = 0;i<150;++i)
		{
			// The table gets 150 entries: ids 0–12 get the plain punch value, 13–100 the special
			// kick default, and 101–149 the special punch default. Picked moves then overwrite
			// their own Attack_Int slot. An Attack_Int of 150 or more would throw.
			if(i <= 12)
			{
				// Values are negative, so AttackListDmg holds damage as amounts taken off health.
				Player1InputScript.AttackListDmg.Add (-50f*Fighter_Script.PunchDmg*DamageMultiplicator);
			}
			else if(i <= 100)
			{
				// Defaults for kick and punch slots leave out DamageMultiplicator, while the
				// picked moves' overwrites below already include it through BaseDamage.
				Player1InputScript.AttackListDmg.Add (-150f*Fighter_Script.SpecialKickDmg);

			}
			else
			{
				Player1InputScript.AttackListDmg.Add (-150f*Fighter_Script.SpecialPunchDmg);
			}
		}


		// The shuffle reorders My_Kicks in place, which sets the order of the kick ids in
		// SuperKicksF and the matching KickImage entries.
		Fisher_Yates_CardDeck_Shuffle (My_Kicks);
		for (int i = 0; i < My_Kicks.Count; ++i) {

			// The move's slot now holds its scaled BaseDamage times SpecialKickDmg, made negative.
			Player1InputScript.AttackListDmg [My_Kicks [i].GetComponent<Moves> ().Attack_Int] = My_Kicks [i].GetComponent<Moves> ().BaseDamage * Fighter_Script.SpecialKickDmg * -1f;
			Player1InputScript.SuperKicksF.Add(My_Kicks [i].GetComponent<Moves> ().Attack_Int);
			// The lookup uses the GameObject name with "(Clone)" removed, not Moves.Name.
			// Resources.Load returns null if no sprite matches, and that null is still added.
			Sprite TempSprite = Resources.Load<Sprite>("MoveSprites/" + My_Kicks[i].GetComponent<Moves>().name);
			if (!AIBOOL) {
				player2HelathScript.KickImage.Add (TempSprite as Sprite);
			}

		}	
		// The human side gets a second, separately shuffled copy of every kick, so SuperKicksF and
		// KickImage hold each kick twice. The AI side holds each kick once.
		if (!AIBOOL) {
			Fisher_Yates_CardDeck_Shuffle (My_Kicks);
			for (int i = 0; i < My_Kicks.Count; ++i) {
				Player1InputScript.AttackListDmg [My_Kicks [i].GetComponent<Moves> ().Attack_Int] = My_Kicks [i].GetComponent<Moves> ().BaseDamage * Fighter_Script.SpecialKickDmg * -1f;
				Player1InputScript.SuperKicksF.Add (My_Kicks [i].GetComponent<Moves> ().Attack_Int);
				Sprite TempSprite = Resources.Load<Sprite> ("MoveSprites/" + My_Kicks [i].GetComponent<Moves> ().name);
				player2HelathScript.KickImage.Add (TempSprite as Sprite);
			}
		}

		// Punches follow the same two-pass pattern as kicks, filling SuperPunchesF and PunchImage.
		Fisher_Yates_CardDeck_Shuffle (MY_Punches);
		for (int i = 0; i < MY_Punches.Count; ++i) {
			Player1InputScript.SuperPunchesF.Add(MY_Punches [i].GetComponent<Moves> ().Attack_Int);
			Player1InputScript.AttackListDmg [MY_Punches [i].GetComponent<Moves> ().Attack_Int] = MY_Punches [i].GetComponent<Moves> ().BaseDamage * Fighter_Script.SpecialPunchDmg * -1f;
			Sprite TempSprite = Resources.Load<Sprite>("MoveSprites/" + MY_Punches[i].GetComponent<Moves>().name);
			if (!AIBOOL) {
				player2HelathScript.PunchImage.Add (TempSprite as Sprite);
			}
		}
		if (!AIBOOL) {
			Fisher_Yates_CardDeck_Shuffle (MY_Punches);
			for (int i = 0; i < MY_Punches.Count; ++i) {
				Player1InputScript.SuperPunchesF.Add (MY_Punches [i].GetComponent<Moves> ().Attack_Int);
				Player1InputScript.AttackListDmg [MY_Punches [i].GetComponent<Moves> ().Attack_Int] = MY_Punches [i].GetComponent<Moves> ().BaseDamage * Fighter_Script.SpecialPunchDmg * -1f;
				Sprite TempSprite = Resources.Load<Sprite> ("MoveSprites/" + MY_Punches [i].GetComponent<Moves> ().name);
				player2HelathScript.PunchImage.Add (TempSprite as Sprite);
			}
		}
		////////////
		//Ground Takedown moves
		for(int i = 0;i<My_TakeDowns.Count;++i)
		{

			// Each takedown name maps to a fixed slot: Slam is 0 with code 1, Throw is 1 with code
			// 2, Trip is 2 with code 3. The TakeDownDamageF array must have at least three
			// entries.
			if (My_TakeDowns[i].GetComponent<Moves>().Name == "Slam Takedown") 
			{
				Sprite TempSprite = Resources.Load<Sprite>("GroundSprites/" + My_TakeDowns[i].GetComponent<Moves>().name);

				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [i].GetComponent<Moves> ().Name)) {
					// Both branches store the same value, which is the BaseDamage already scaled
					// when the takedowns were gathered.
					Player1TackleScript.TakeDownDamageF [0] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				} else {
					Player1TackleScript.TakeDownDamageF [0] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				}

				// Takedown codes go to the Controller on this object. For Slam the code is added
				// before the image, and for Throw and Trip after it, but both lists get entries in
				// the same order.
				GetComponent<Controller> ().TakeDownList.Add (1);


				if (!AIBOOL) {
					player2HelathScript.GroundImage.Add (TempSprite as Sprite);
				}
			}
			if (My_TakeDowns [i].GetComponent<Moves> ().Name == "Throw Takedown") 
			{
				Sprite TempSprite = Resources.Load<Sprite>("GroundSprites/" + My_TakeDowns[i].GetComponent<Moves>().name);
				GetComponent<Controller> ().TakeDownList.Add (2);
				if (!AIBOOL) {
					player2HelathScript.GroundImage.Add (TempSprite as Sprite);
				}
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [i].GetComponent<Moves> ().Name)) {
					Player1TackleScript.TakeDownDamageF [1] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				} else {
					Player1TackleScript.TakeDownDamageF [1] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				}
			}
			if (My_TakeDowns [i].GetComponent<Moves> ().Name == "Trip Takedown") 
			{
				Sprite TempSprite = Resources.Load<Sprite>("GroundSprites/" + My_TakeDowns[i].GetComponent<Moves>().name);
				GetComponent<Controller> ().TakeDownList.Add (3);
				if (!AIBOOL) {
					player2HelathScript.GroundImage.Add (TempSprite as Sprite);
				}
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [i].GetComponent<Moves> ().Name)) {
					Player1TackleScript.TakeDownDamageF [2] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				} else {
					Player1TackleScript.TakeDownDamageF [2] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				}
			}
		}

		//////
		////Submission Images
		///
		///


		for(int i = 0;i<My_Submissions.Count;++i)
		{
			// Submission sprites come from "GroundSprites" and follow My_Submissions order:
			// armbar, kneebar, then "Guitine".
			Sprite TempSprite = Resources.Load<Sprite>("GroundSprites/" + My_Submissions[i].GetComponent<Moves>().name);
			if(!AIBOOL)
			{
				player2HelathScript.SubmissionImage.Add(TempSprite as Sprite);
			}
		}


		// Runs last because the loops above read BaseDamage and names from these instances.
		// My_Kicks, MY_Punches and My_Clinch share these objects, so after this they refer to
		// destroyed objects.
		for(int i = 0;i<All_Moves.Count;++i)
		{
			Destroy (All_Moves[i]);
		}
		for(int i = 0;i<All_Moves_Ground.Count;++i)
		{
			Destroy (All_Moves_Ground[i]);
		}

	}
	/// <summary>
	/// Shuffles the list in place with Fisher–Yates and returns the same list. An empty list is
	/// left as it is.
	/// </summary>
	public static List<GameObject> Fisher_Yates_CardDeck_Shuffle(List<GameObject> aList)
	{

		// A new System.Random is made on each call and seeded from the clock, so two calls close
		// together can give the same order.
		System.Random _random = new System.Random();

		GameObject myGO;

		int n = aList.Count;
		for (int i = 0; i < n; ++i) 
		{
			// r falls in [i, n-1]. For n = 3 and i = 1, NextDouble 0.7 gives 1 + (int)(0.7*2) = 2,
			// so elements 1 and 2 swap.
			int r = i + (int)(_random.NextDouble() * (n - i));
			myGO = aList[r];
			aList[r] = aList[i];
			aList[i] = myGO;
		}

		// Callers ignore the return value and rely on the in-place change.
		return aList;
	}


	/// <summary>
	/// Loads a fighter whose stand-up moves come from the style prefab's Standup_List, split by
	/// Attack_Int: below 100 are kicks, and 100–199 are punches. Unlike Load_CustomFighter,
	/// stand-up BaseDamage is scaled only by the saved level here, and DamageMultiplicator is
	/// applied when the damage table is written. With no saved level, the stat-sum factor is not
	/// used at all. It does not call Fighting_Style before reading FightinStyle_String.
	/// </summary>
	public void Load_MY_Fighter(FighterStats Fighter_Script, GameObject Player1, GameObject Player2, bool AIBOOL)
	{

		Player1TackleScript = Player1.GetComponent<Tackle> ();
		Player1InputScript = Player1.GetComponent<InputScript> ();

		player2HelathScript = Player2.GetComponent<HealthScript> ();
		player1HealthScript = Player1.GetComponent<HealthScript> ();

		// Read with the ObscuredPrefs API under a key built from the fighter's name. The value is
		// not used later in this method.
		int DmgMultiplicator = CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.GetInt ("PermanentBoost"+Fighter_Script.Name+"");


		// Same formula as in Load_CustomFighter, with the factors multiplied in a different order.
		DamageMultiplicator = ((0.1f + (((float)Fighter_Script.Power / 2000f))+((float)Fighter_Script.Power / 2000f)*0.5f*((float)Fighter_Script.Speed/2000f)))*0.75f*3f;

		// Shared lists are reset before they are refilled. Objects from an earlier call are not
		// destroyed here.
		All_Moves.Clear ();
		All_Moves_Ground.Clear ();

		All_Move_Images.Clear ();
		MY_Punches.Clear ();
		My_Kicks.Clear ();
		My_TakeDowns.Clear ();
		My_Submissions.Clear ();
		My_GroundPunches.Clear ();
		My_Clinch.Clear ();

		// The stand-up catalogue is instantiated here only for the clinch lookup and for the final
		// destroy.
		Object[] tempObjs = Resources.LoadAll("MovesPrefab");
		for (int i = 0; i < tempObjs.Length; i++)
		{
			All_Moves.Add((Instantiate(tempObjs[i] as GameObject) as GameObject));
			All_Moves[i].name = All_Moves[i].name.Replace("(Clone)", string.Empty);
		}

		//These will hold the moves that the fighter uses and will be used in the game a lot.
		////////////
		///
		/// 
		GameObject Opponent_Prefab = Resources.Load<GameObject>("Styles/" + Fighter_Script.FightinStyle_String);

		// If the style prefab is missing, this line throws before any stand-up move is picked.
		Fighting_Styles Opponent_Script = Opponent_Prefab.GetComponent<Fighting_Styles>();
		////////		PUNCHES

		//Moves below 100 are kicks and moves from 100 up to 200 are punches


		int Holder_One = 0;

		int Holder_Two = 0;

		// A move whose Attack_Int is 200 or more matches neither branch and is skipped.
		for (int i = 0; i < Opponent_Script.Standup_List.Count; ++i) {




			///////////////// Punch section
			if ((Opponent_Script.Standup_List [i].GetComponent<Moves> ().Attack_Int >= 100) && (Opponent_Script.Standup_List [i].GetComponent<Moves> ().Attack_Int< 200)) 
			{


				//so I can cycle through any punch or kick but not moves that are parrys/arm catches/leg catches
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + Opponent_Script.Standup_List[i].GetComponent<Moves> ().Name)) {
					
					// With a saved level, damage becomes BaseDamage*(1 + level/6.666). For
					// example, 10 at level 3 gives about 14.5. DamageMultiplicator is applied
					// later, in the damage table.
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + Opponent_Script.Standup_List[i].GetComponent<Moves> ().Name);
					// Each punch is a fresh instance with "(Clone)" removed from its name, so
					// "MoveSprites/" + name finds its sprite. Holder_One is the index of the
					// instance just added.
					MY_Punches.Add(Instantiate(Opponent_Script.Standup_List[i]) as GameObject);
					MY_Punches[Holder_One].name = MY_Punches[Holder_One].name.Replace("(Clone)", string.Empty);
					MY_Punches[Holder_One].GetComponent<Moves>().BaseDamage = (MY_Punches[Holder_One].GetComponent<Moves>().BaseDamage * (1+((float)mylevel/6.666f)));
					Holder_One = Holder_One+1;

				
				} else {
					MY_Punches.Add(Instantiate(Opponent_Script.Standup_List[i]) as GameObject);
					MY_Punches[Holder_One].name = MY_Punches[Holder_One].name.Replace("(Clone)", string.Empty);
					// With no saved level, BaseDamage is left as set on the prefab.
					MY_Punches[Holder_One].GetComponent<Moves>().BaseDamage = (MY_Punches[Holder_One].GetComponent<Moves>().BaseDamage);
					Holder_One = Holder_One+1;

				}

			}


			/////End of Punch section
			//
			//
			//Kick section!


			if (Opponent_Script.Standup_List [i].GetComponent<Moves> ().Attack_Int < 100) 
			{



				// Kicks take the same level rule as punches, with Holder_Two indexing My_Kicks.
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + Opponent_Script.Standup_List[i].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + Opponent_Script.Standup_List[i].GetComponent<Moves> ().Name);
					My_Kicks.Add(Instantiate(Opponent_Script.Standup_List[i]) as GameObject);
					My_Kicks[Holder_Two].name = My_Kicks[Holder_Two].name.Replace("(Clone)", string.Empty);
					My_Kicks[Holder_Two].GetComponent<Moves> ().BaseDamage = (My_Kicks[Holder_Two].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)));
					Holder_Two = Holder_Two + 1;

				}
				else
				{
					My_Kicks.Add(Instantiate(Opponent_Script.Standup_List[i]) as GameObject);
					My_Kicks[Holder_Two].name = My_Kicks[Holder_Two].name.Replace("(Clone)", string.Empty);
					My_Kicks[Holder_Two].GetComponent<Moves> ().BaseDamage = (My_Kicks[Holder_Two].GetComponent<Moves> ().BaseDamage);
					Holder_Two = Holder_Two + 1;

				}
			}
		}
		//End of kicks secion

		for(int i = 0; i < Fighter_Script.FightingStyle_Order_List.Count;++i)
		{
			// Clinch picking is the same as in Load_CustomFighter: "Knee Clinch" for "CK" and
			// "Clinch" for "CD".
			if(Fighter_Script.FightingStyle_Order_List[i] == "CK")
			{
				for(int e = 0; e < All_Moves.Count;++e)
				{
					if(All_Moves[e].GetComponent<Moves>().Name == "Knee Clinch")
					{
						My_Clinch.Add(All_Moves[e]);
					}
				}
			}
			if(Fighter_Script.FightingStyle_Order_List[i] == "CD")
			{
				for(int e = 0; e < All_Moves.Count;++e)
				{
					if(All_Moves[e].GetComponent<Moves>().Name == "Clinch")
					{
						My_Clinch.Add(All_Moves[e]);
					}
				}
			}
		}

		//Here comes the ground Prefabs

		Object[] GroundObjs = Resources.LoadAll("GroundPrefabs");
		// The ground catalogue is instantiated only to be destroyed at the end. Ground moves come
		// from Ground_List.
		for (int i = 0; i < GroundObjs.Length; i++)
		{
			All_Moves_Ground.Add((Instantiate(GroundObjs[i] as GameObject) as GameObject));
			All_Moves_Ground[i].name = All_Moves_Ground[i].name.Replace("(Clone)", string.Empty);
		}



		int Holder_Three = 0;
		int Holder_Four = 0;
		int Holder_Five = 0;
		// One pass over Ground_List handles takedowns, armbars and ground strikes, each branch
		// with its own index counter.
		for (int i = 0; i < Opponent_Script.Ground_List.Count; ++i) 
		{

			// Takedowns get the level factor if one is saved, and then always DamageMultiplicator.
			// For example, base 10 at level 0 with multiplier 1.631 gives 16.31.
			if (Opponent_Script.Ground_List [i].GetComponent<Moves> ().TakeDownBool) {
				My_TakeDowns.Add (Instantiate (Opponent_Script.Ground_List [i]) as GameObject);
				My_TakeDowns [Holder_Three].name = My_TakeDowns [Holder_Three].name.Replace ("(Clone)", string.Empty);
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [Holder_Three].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [Holder_Three].GetComponent<Moves> ().Name);
					My_TakeDowns [Holder_Three].GetComponent<Moves> ().BaseDamage = (My_TakeDowns [Holder_Three].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator;
				} else {
					My_TakeDowns [Holder_Three].GetComponent<Moves> ().BaseDamage = (My_TakeDowns [Holder_Three].GetComponent<Moves> ().BaseDamage)*DamageMultiplicator;
				}
				Holder_Three++;

			}

			// Submission damage here is (level factor)*BaseDamage*DamageMultiplicator/6. With no
			// saved level the level factor is dropped. Human and AI write the P1 and P2 corner
			// slots in turn.
			if(Opponent_Script.Ground_List[i].GetComponent<Moves>().SubmissionBool && Opponent_Script.Ground_List[i].GetComponent<Moves>().Name == "Armbar"){
				My_Submissions.Add(Instantiate(Opponent_Script.Ground_List[i]) as GameObject);
				My_Submissions[Holder_Four].name = My_Submissions[Holder_Four].name.Replace("(Clone)", string.Empty);

				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Four].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Four].GetComponent<Moves> ().Name);
					My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator)/6f;
				} else {
					My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage)*DamageMultiplicator)/6f;
				}
				if(!AIBOOL)
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().ArmbarDmg_P1 = My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage;
				}
				else
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().ArmbarDmg_P2 = My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage;
				}


				// Code 1 marks the armbar in Tackle's SubmissionList, matching the order of
				// My_Submissions.
				Player1TackleScript.SubmissionList.Add (1);
				Holder_Four++;

			}
			if(Opponent_Script.Ground_List[i].GetComponent<Moves>().GroundPunchesBool)
			{
				// Unlike Load_CustomFighter, ground strikes are instanced and renamed here, though
				// only their BaseDamage is read.
				My_GroundPunches.Add(Instantiate(Opponent_Script.Ground_List[i]) as GameObject);
				My_GroundPunches[Holder_Five].name = My_GroundPunches[Holder_Five].name.Replace("(Clone)", string.Empty);

				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name);
					if (My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name == "Ground Elbow Left") {
						Player1TackleScript.Damage_LeftElbow = (My_GroundPunches [Holder_Five].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name == "Ground Elbow Right") {
						Player1TackleScript.Damage_RightElbow = (My_GroundPunches [Holder_Five].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name == "Left Hammer") {
						Player1TackleScript.Damage_LeftGroundHammer = (My_GroundPunches [Holder_Five].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name == "Right Hammer") {
						Player1TackleScript.Damage_RightGroundHammer = (My_GroundPunches [Holder_Five].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator;
					} 
				} else {
					if (My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name == "Ground Elbow Left") {
						// With no saved level, the strike damage is BaseDamage times
						// DamageMultiplicator, with no stat-sum factor.
						Player1TackleScript.Damage_LeftElbow = (My_GroundPunches [Holder_Five].GetComponent<Moves> ().BaseDamage)*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name == "Ground Elbow Right") {
						Player1TackleScript.Damage_RightElbow = (My_GroundPunches [Holder_Five].GetComponent<Moves> ().BaseDamage)*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name == "Left Hammer") {
						Player1TackleScript.Damage_LeftGroundHammer = (My_GroundPunches [Holder_Five].GetComponent<Moves> ().BaseDamage)*DamageMultiplicator;
					} 
					if (My_GroundPunches [Holder_Five].GetComponent<Moves> ().Name == "Right Hammer") {
						Player1TackleScript.Damage_RightGroundHammer = (My_GroundPunches [Holder_Five].GetComponent<Moves> ().BaseDamage)*DamageMultiplicator;
					} 
				}

				Holder_Five = Holder_Five + 1;

			}
		}
		// The kneebar pass continues Holder_Four from the armbar pass and appends code 2.
		for(int i = 0; i < Opponent_Script.Ground_List.Count;++i)
		{
			if (Opponent_Script.Ground_List [i].GetComponent<Moves>().SubmissionBool && Opponent_Script.Ground_List [i].GetComponent<Moves>().Name == "Kneebar")
			{
				My_Submissions.Add (Instantiate(Opponent_Script.Ground_List[i]) as GameObject);
				My_Submissions[Holder_Four].name = My_Submissions[Holder_Four].name.Replace("(Clone)", string.Empty);
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Four].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Four].GetComponent<Moves> ().Name);
					My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator)/6f;
				} else {
					My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage)*DamageMultiplicator)/6f;
				}
				if(!AIBOOL)
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().KneeBarDmg_P1 = My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage;
				}
				else
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().KneeBarDmg_P2 = My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage;
				}


				Player1TackleScript.SubmissionList.Add (2);
				Holder_Four++;

			}
		}
		// The "Guitine" pass comes last and appends code 3, so submissions stay in the order
		// armbar, kneebar, "Guitine".
		for(int i = 0; i < Opponent_Script.Ground_List.Count;++i)
		{
			if (Opponent_Script.Ground_List [i].GetComponent<Moves>().SubmissionBool && Opponent_Script.Ground_List [i].GetComponent<Moves>().Name == "Guitine") 
			{
				My_Submissions.Add (Instantiate(Opponent_Script.Ground_List[i]) as GameObject);
				My_Submissions[Holder_Four].name = My_Submissions[Holder_Four].name.Replace("(Clone)", string.Empty);
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Four].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_Submissions [Holder_Four].GetComponent<Moves> ().Name);
					My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage * (1 + ((float)mylevel / 6.666f)))*DamageMultiplicator)/6f;
				} else {
					My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage = ((My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage)*DamageMultiplicator)/6f;
				}
				if(!AIBOOL)
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().GuitineDmg_P1 = My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage;
				}
				else
				{
					CornerMiniGame_GO.GetComponent<CornerMiniGame> ().GuitineDmg_P2 = My_Submissions [Holder_Four].GetComponent<Moves> ().BaseDamage;
				}


				Player1TackleScript.SubmissionList.Add (3);
				Holder_Four++;

			}
		}
		//Here comes the action moves


		////////////
		///Will set the damage for actions and counters the will put them not in front of the image
		///

		for(int i = 0;i<150;++i)
		{
			// Default table as in Load_CustomFighter: 150 negative entries split at ids 12 and
			// 100. Picked moves overwrite their Attack_Int slot below.
			if(i <= 12)
			{
				Player1InputScript.AttackListDmg.Add (-50f*Fighter_Script.PunchDmg*DamageMultiplicator);
			}
			else if(i <= 100)
			{
				Player1InputScript.AttackListDmg.Add (-150f*Fighter_Script.SpecialKickDmg);

			}
			else
			{
				Player1InputScript.AttackListDmg.Add (-150f*Fighter_Script.SpecialPunchDmg);
			}
		}




////
		if(!AIBOOL)
		{
			// The AI side skips the shuffle and keeps the Standup_List order. The human side
			// shuffles and then adds a second shuffled copy below.
			Fisher_Yates_CardDeck_Shuffle (My_Kicks);
		}
		for (int i = 0; i < My_Kicks.Count; ++i) {

			Player1InputScript.SuperKicksF.Add(My_Kicks [i].GetComponent<Moves> ().Attack_Int);

			// DamageMultiplicator is applied here because stand-up BaseDamage was not scaled by
			// it. For example, base 14.5, SpecialKickDmg 1 and multiplier 1.631 give about -23.7.
			Player1InputScript.AttackListDmg [My_Kicks [i].GetComponent<Moves> ().Attack_Int] = My_Kicks [i].GetComponent<Moves> ().BaseDamage * Fighter_Script.SpecialKickDmg*DamageMultiplicator * -1f;
			Sprite TempSprite = Resources.Load<Sprite>("MoveSprites/" + My_Kicks[i].GetComponent<Moves>().name);

			if (!AIBOOL) {
				player2HelathScript.KickImage.Add (TempSprite as Sprite);
			}

		}	
		// Second copy, for the human side only. The inner !AIBOOL check is always true at this
		// point.
		if (!AIBOOL) {
			Fisher_Yates_CardDeck_Shuffle (My_Kicks);
			for (int i = 0; i < My_Kicks.Count; ++i) {
				Player1InputScript.SuperKicksF.Add (My_Kicks [i].GetComponent<Moves> ().Attack_Int);
				Player1InputScript.AttackListDmg [My_Kicks [i].GetComponent<Moves> ().Attack_Int] = My_Kicks [i].GetComponent<Moves> ().BaseDamage * Fighter_Script.SpecialKickDmg*DamageMultiplicator * -1f;
				Sprite TempSprite = Resources.Load<Sprite> ("MoveSprites/" + My_Kicks [i].GetComponent<Moves> ().name);

				if (!AIBOOL) {
					player2HelathScript.KickImage.Add (TempSprite as Sprite);
				}

			}
		}
		///////////End of kicks
		///
		///

		if(!AIBOOL)
		{
			Fisher_Yates_CardDeck_Shuffle (MY_Punches);
		}
		// Punches use the same pattern as kicks, filling SuperPunchesF and PunchImage, with the
		// shuffle and the second copy for the human side only.
		for (int i = 0; i < MY_Punches.Count; ++i) {

			Player1InputScript.SuperPunchesF.Add(MY_Punches [i].GetComponent<Moves> ().Attack_Int);

			Player1InputScript.AttackListDmg [MY_Punches [i].GetComponent<Moves> ().Attack_Int] = MY_Punches [i].GetComponent<Moves> ().BaseDamage * Fighter_Script.SpecialPunchDmg*DamageMultiplicator * -1f;
			Sprite TempSprite = Resources.Load<Sprite>("MoveSprites/" + MY_Punches[i].GetComponent<Moves>().name);

			if (!AIBOOL) {
				player2HelathScript.PunchImage.Add (TempSprite as Sprite);
			}

		}
		if (!AIBOOL) {
			Fisher_Yates_CardDeck_Shuffle (MY_Punches);
			for (int i = 0; i < MY_Punches.Count; ++i) {
				Player1InputScript.SuperPunchesF.Add (MY_Punches [i].GetComponent<Moves> ().Attack_Int);

				Player1InputScript.AttackListDmg [MY_Punches [i].GetComponent<Moves> ().Attack_Int] = MY_Punches [i].GetComponent<Moves> ().BaseDamage * Fighter_Script.SpecialPunchDmg*DamageMultiplicator * -1f;
				Sprite TempSprite = Resources.Load<Sprite> ("MoveSprites/" + MY_Punches [i].GetComponent<Moves> ().name);

				if (!AIBOOL) {
					player2HelathScript.PunchImage.Add (TempSprite as Sprite);
				}
			}
		}

		/////////////End of punches, if statement checks to see if computer is copying, the regular AI copies layout of moves so I just disable this.
//////////

		//This is for images of the ground moves

		for(int i = 0;i<My_TakeDowns.Count;++i)
		{
			
			// Slot and code mapping is the same as in Load_CustomFighter. The level read in each
			// branch is not used, and the stored value is the BaseDamage already scaled above.
			if (My_TakeDowns[i].GetComponent<Moves>().Name == "Slam Takedown") 
			{
				Sprite TempSprite = Resources.Load<Sprite>("GroundSprites/" + My_TakeDowns[i].GetComponent<Moves>().name);

				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [i].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [i].GetComponent<Moves> ().Name);
					Player1TackleScript.TakeDownDamageF [0] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				} else {
					Player1TackleScript.TakeDownDamageF [0] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				}

				// Appended to this object's Controller list, which is never cleared here, so
				// repeated loads accumulate codes.
				GetComponent<Controller> ().TakeDownList.Add (1);


				if (!AIBOOL) {
					player2HelathScript.GroundImage.Add (TempSprite as Sprite);
				}
			}
			if (My_TakeDowns [i].GetComponent<Moves> ().Name == "Throw Takedown") 
			{
				Sprite TempSprite = Resources.Load<Sprite>("GroundSprites/" + My_TakeDowns[i].GetComponent<Moves>().name);
				GetComponent<Controller> ().TakeDownList.Add (2);
				if (!AIBOOL) {
					player2HelathScript.GroundImage.Add (TempSprite as Sprite);
				}
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [i].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [i].GetComponent<Moves> ().Name);
					Player1TackleScript.TakeDownDamageF [1] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				} else {
					Player1TackleScript.TakeDownDamageF [1] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				}
			}
			if (My_TakeDowns [i].GetComponent<Moves> ().Name == "Trip Takedown") 
			{
				Sprite TempSprite = Resources.Load<Sprite>("GroundSprites/" + My_TakeDowns[i].GetComponent<Moves>().name);
				GetComponent<Controller> ().TakeDownList.Add (3);
				if (!AIBOOL) {
					player2HelathScript.GroundImage.Add (TempSprite as Sprite);
				}
				if (ES2.Exists ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [i].GetComponent<Moves> ().Name)) {
					int mylevel = ES2.Load<int> ("ALL_MY_MOVES" + Fighter_Script.Name + ".txt?tag=" + My_TakeDowns [i].GetComponent<Moves> ().Name);
					Player1TackleScript.TakeDownDamageF [2] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				} else {
					Player1TackleScript.TakeDownDamageF [2] = My_TakeDowns [i].GetComponent<Moves> ().BaseDamage;
				}
			}
		}

		//////
		////Submission Images
		///
		///


		for(int i = 0;i<My_Submissions.Count;++i)
		{
			// Submission sprites are added in submission order, for the human side only.
			Sprite TempSprite = Resources.Load<Sprite>("GroundSprites/" + My_Submissions[i].GetComponent<Moves>().name);
			if(!AIBOOL)
			{
				player2HelathScript.SubmissionImage.Add(TempSprite as Sprite);
			}
		}
		///
		///
		///
		///
		////Here and down is for deleting and destroying the prefabs that the images were coming from


		for(int i = 0;i<All_Moves.Count;++i)
		{
			
			// Destroys only the catalogue copies, after all reads from them are done. The punch,
			// kick, takedown and submission instances made from the style prefab are not destroyed
			// here.
			Destroy (All_Moves[i]);
		}
		for(int i = 0;i<All_Moves_Ground.Count;++i)
		{
			
			// Every ground catalogue copy is destroyed. My_GroundPunches and the other ground
			// lists hold separate instances and are left alive.
			Destroy (All_Moves_Ground[i]);
		}

	}
}
