/*
 * Syncs a player's saved game state with a remote server keyed by the Android device ID, both
 * uploading local data and restoring it from downloads. While FirstTimeOnline is 0 and the network
 * is reachable, Start registers the device and runs a chain of coroutines that download general
 * progress, then fighter records, then move values, parsing each slash-delimited reply into
 * ObscuredPrefs and ES2 keys. Otherwise, once per app session, it posts the device ID to a support
 * check: an empty reply makes it serialize prefs, owned items, fighters and moves into three
 * strings and post them, while any other reply starts the same restore chain. The tokenizers share
 * field-level parsing state, and the upload and download formats must agree field by field.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;

using UnityEngine.UI;


public class UploadDB : MonoBehaviour {

	/// <summary>
	/// Names of integer ObscuredPrefs entries that are serialized as name/value pairs at the head
	/// of the progress string; an empty list sends no pairs.
	/// </summary>
	public List<string> PlayerPrefStrings = new List<string>();
	/// <summary>
	/// Shown while a restore is running; it is hidden again only by DownloadFuncMoves after the
	/// last download has been parsed.
	/// </summary>
	public GameObject SyncGO;

	public bool FullVersionBool;
	public GameObject FullVersionGO;

	/// <summary>
	/// Android secure ID read in Start and sent as DeviceID in every request, so every server call
	/// depends on Start having set it first.
	/// </summary>
	string android_id;

	/// <summary>
	/// Glove prefabs loaded by UploadClothes and the names that go into the _CLOTHES section; like
	/// the other lists here, they are only appended to and are not cleared.
	/// </summary>
	public List<GameObject> AvaibleGloves = new List<GameObject>();
	public List<string > AvaibleGloves_String_list = new List<string>();

	public List<GameObject> ALL_Shorts_Prefab = new List<GameObject>();
	public List<string > ALL_AvaibleShorts = new List<string>();

	public List<GameObject> ALL_Hairs_Prefab = new List<GameObject>();
	public List<string > ALL_AvaibleHairs = new List<string>();

	public List<GameObject> ALL_Tattoo_Prefab = new List<GameObject>();
	public List<string > ALL_AvaibleTattoo = new List<string>();

	/// <summary>
	/// Every fighter prefab, the ones that have an ALL_MY_FIGHTERS entry, and the reloaded prefabs
	/// whose stats were serialized; UploadMoves walks the last list, so UploadFighters must run
	/// before it.
	/// </summary>
	public List<GameObject> All_MY_Fighters = new List<GameObject>();
	public List<GameObject> All_MY_Avaible_Fighters = new List<GameObject>();

	public List<GameObject> All_MY_Avaible_CustomFighters = new List<GameObject>();

	public List<GameObject> All_Moves = new List<GameObject>();
	public List<GameObject> All_Moves_Ground = new List<GameObject>();

	/// <summary>
	/// Activated once the whole restore chain has finished.
	/// </summary>
	public GameObject FirstTimeGO;

	/// <summary>
	/// Upload payload of move key suffixes and integer values in pairs, built by UploadMoves.
	/// </summary>
	string  MovesString;
	/// <summary>
	/// One _FIGHTER-prefixed record of 35 fields per owned fighter, appended by
	/// Load_Saved_PlayerStats_To_GO.
	/// </summary>
	string  FightersString;
	string SavedString;

	/// <summary>
	/// Save-file prefix of the fighter currently being restored, taken from field 1 of each record.
	/// </summary>
	string  FighterFileName ;

	/// <summary>
	/// Upload payload: pref pairs first, then the _CLOTHES, _SHORTS, _HAIRS and _TATTOOS sections,
	/// with every token followed by '/'.
	/// </summary>
	string PlayerProgress;
	string successLogin;




	/// <summary>
	/// Last name token and current value token, shared by all the parsers below.
	/// </summary>
	string PlayerPrefsString;
	string PlayerPrefsValue;

	/// <summary>
	/// Characters read since the token buffer was last cleared, including the '/' separators; the
	/// parsers strip those and then strip PlayerPrefsString to isolate a value.
	/// </summary>
	string successLogin1;

	/// <summary>
	/// Count of '/' seen since the last reset; 1 selects the name position and 2 the value
	/// position.
	/// </summary>
	int counter;

	string vergleich;
	string PlayerDLString;
	int PrefCounter ;

	/// <summary>
	/// Becomes true when the progress parser meets _CLOTHES; from then on each token is an item
	/// name rather than a pref pair, and nothing here sets it back to false.
	/// </summary>
	public bool NonPrefabs;
	/// <summary>
	/// Section index for item names: 1 gloves, 2 shorts, 3 hairs, 4 tattoos; _CLOTHES and each
	/// later section marker raise it by one.
	/// </summary>
	int EasySaveOtherCounterInt;
	/// <summary>
	/// Position, 1 to 35, within the current fighter record; each _FIGHTER marker resets it to 0.
	/// </summary>
	int TotalFightersDownload;
	int TotalFightersOld;

	string MovesStringDL;
	/// <summary>
	/// ES2 key that the next move value is saved under, built as 'ALL_MY_MOVES' plus the received
	/// key suffix.
	/// </summary>
	string SaveFileNameMove;

	int DownloadingFightersInt;

	string MovesString_DL;
	// Use this for initialization
	void Start () {

		// Reads Settings.Secure android_id through the Android Java bridge, which requires the
		// Android player.
		AndroidJavaClass jc = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
		AndroidJavaObject currentActivity = jc.GetStatic<AndroidJavaObject>("currentActivity");
		
		AndroidJavaObject contentResolver = currentActivity.Call<AndroidJavaObject>("getContentResolver");
		AndroidJavaClass Secure = new AndroidJavaClass("android.provider.Settings$Secure");
		android_id = Secure.CallStatic<string>("getString", contentResolver, "android_id");


		// FirstTimeOnline becomes 1 only after DownloadFuncMoves finishes, so a restore that is
		// interrupted or fails is attempted again on the next launch.
		int FirstTimeInt = ObscuredPrefs.GetInt("FirstTimeOnline");
		if (FirstTimeInt == 0) {
			// With no network nothing happens and the flag stays 0, so the attempt repeats the
			// next time Start runs.
			if (Application.internetReachability != NetworkReachability.NotReachable) {
				SyncGO.SetActive(true);
				FirstTime ();
			} else {

			}
		} else {

			// StartedFirstTime limits the support check to once per session: it is set to 1 right
			// after the check starts and cleared by OnApplicationQuit.
			int StartedFirstTime = ObscuredPrefs.GetInt("StartedFirstTime");

			if (StartedFirstTime == 0) {

	
				// Posts only the device ID; CheckSupport then chooses between uploading and
				// restoring from the reply.
				WWWForm form = new WWWForm();
				form.AddField("DeviceID", android_id);
				WWW w =  new WWW("http://203.0.113.10/SupportMMA.php", form);

				StartCoroutine (CheckSupport (w));
				ObscuredPrefs.SetInt("StartedFirstTime",1);
			}
		}
	}

	/// <summary>
	/// Clears the per-session flag so the next launch runs the support check again.
	/// </summary>
	void OnApplicationQuit(){
		ObscuredPrefs.SetInt("StartedFirstTime",0);
	}




	/// <summary>
	/// Waits for the support check and does nothing on a network error. An empty reply uploads
	/// local data; any other text restores from the server.
	/// </summary>
	IEnumerator CheckSupport(WWW w){
		yield return w;
		if (w.error == null) {
			string vergleich = w.text;
			if (w.isDone) {
				if (vergleich == string.Empty) {
					// Builds 'name/value/' for each listed pref; for example, Coins with 250 gives
					// 'Coins/250/'.
					for (int i = 0; i < PlayerPrefStrings.Count; i++) {

						PlayerProgress+= PlayerPrefStrings [i]+ "/"+ ObscuredPrefs.GetInt(PlayerPrefStrings[i]) + "/";
					}

					// Order matters: the four item methods append their sections to PlayerProgress
					// after the pref pairs, and UploadMoves reads the fighters that UploadFighters
					// collects.
					UploadClothes ();
					UploadShorts ();
					UploadHairs ();
					UploadTattoos ();
					UploadFighters ();
					UploadMoves();

					// Sends the three payloads in one request; Update2 does not use the reply.
					WWWForm form1 = new WWWForm();
					form1.AddField("DeviceID", android_id);
					form1.AddField("GameProgress", PlayerProgress);
					form1.AddField("Fighters", FightersString);
					form1.AddField("Others", MovesString);
					WWW w1 =  new WWW("http://203.0.113.10/UpdateMMA.php", form1);
					StartCoroutine (Update2 (w1));

				} else {

							// Non-empty reply: shows the sync UI, posts an empty GameProgress for
							// this device, and starts the register-and-download chain through
							// FirstTime.
							SyncGO.SetActive(true);
							WWWForm form6 = new WWWForm();
							form6.AddField("DeviceID", android_id);
							form6.AddField("GameProgress", string.Empty);
							WWW w6 =  new WWW("http://203.0.113.10/UpdateSupport.php", form6);
							StartCoroutine (SupportUpdate(w6));

							FirstTime();

			}
		}
	}
	}





	/// <summary>
	/// Waits for the request; the success branch is empty, so the reply is not used.
	/// </summary>
	IEnumerator SupportUpdate(WWW w6){
		yield return w6;
		if(w6.error==null&&w6.isDone){

		}
	} 

	/// <summary>
	/// Collects glove names for the _CLOTHES section: a glove counts if its SkinScript is available
	/// from the start or if an ALL_MY_GLOVES entry tagged with its name exists.
	/// </summary>
	void UploadClothes(){
		
		Object[] ObjArray = Resources.LoadAll("GlovesPrefab");

		for(int i=0; i<ObjArray.Length; i++)
		{
			AvaibleGloves.Add(ObjArray[i] as GameObject);
		}

		for (int i = 0; i < AvaibleGloves.Count; i++) {

			if(AvaibleGloves[i].GetComponent<SkinScript>().AvaibleByStart==true){

				AvaibleGloves_String_list.Add (AvaibleGloves[i].GetComponent<SkinScript>().NameString);
			}
			if(ES2.Exists ("ALL_MY_GLOVES.txt?tag=" + AvaibleGloves [i].GetComponent<SkinScript> ().NameString)){

				SavedString = ES2.Load<string>("ALL_MY_GLOVES.txt?tag=" +AvaibleGloves [i].GetComponent<SkinScript> ().NameString);

					AvaibleGloves_String_list.Add (AvaibleGloves[i].GetComponent<SkinScript>().NameString);
			}

		} 

		// Appends '_CLOTHES/' and then 'name/' for each glove; with no gloves only the marker is
		// sent, which keeps the section order the parser relies on.
		PlayerProgress += "_CLOTHES" + "/";
		for(int i=0; i<AvaibleGloves_String_list.Count; i++)
		{
			PlayerProgress += AvaibleGloves_String_list[i]  +"/";
		}
	}

	/// <summary>
	/// Lists shorts that have a non-empty name, are not available from the start, and have an
	/// ALL_MY_SHORTS entry; unlike gloves, starting items are left out.
	/// </summary>
	void UploadShorts(){
		Object[] ObjArray = Resources.LoadAll("ShortsPrefab");

		for(int i=0; i<ObjArray.Length; i++)
		{
			ALL_Shorts_Prefab.Add(ObjArray[i] as GameObject);
		}

		for (int i = 0; i < ALL_Shorts_Prefab.Count; i++) {

			string ShortsName = ALL_Shorts_Prefab[i].GetComponent<SkinScript>().NameString;

			if (ShortsName != string.Empty) {
				if (ALL_Shorts_Prefab[i].GetComponent<SkinScript>().AvaibleByStart == false) {
					if(ES2.Exists ("ALL_MY_SHORTS.txt?tag=" + ALL_Shorts_Prefab [i].GetComponent<SkinScript> ().NameString)){


						ALL_AvaibleShorts.Add(ALL_Shorts_Prefab[i].GetComponent<SkinScript>().NameString);
					}

				}
			}
		}

		PlayerProgress += "_SHORTS/";
		for (int i = 0; i < ALL_AvaibleShorts.Count; i++) {
			PlayerProgress += ALL_AvaibleShorts[i]+"/";
		}


	}

	/// <summary>
	/// Same selection as UploadShorts, applied to hairs and ALL_MY_HAIRS, but without the
	/// empty-name check.
	/// </summary>
	void UploadHairs(){
		Object[] ObjArray = Resources.LoadAll("HairsPrefab");

		for(int i=0; i<ObjArray.Length; i++)
		{
			ALL_Hairs_Prefab.Add(ObjArray[i] as GameObject);
		}

		for (int i = 0; i < ALL_Hairs_Prefab.Count; i++) {

			string ShortsName = ALL_Hairs_Prefab[i].GetComponent<SkinScript>().NameString;

			if (ALL_Hairs_Prefab[i].GetComponent<SkinScript>().AvaibleByStart == false) {
					if(ES2.Exists ("ALL_MY_HAIRS.txt?tag=" + ALL_Hairs_Prefab [i].GetComponent<SkinScript> ().NameString)){


						ALL_AvaibleHairs.Add(ALL_Hairs_Prefab[i].GetComponent<SkinScript>().NameString);
					}

				}
		}

		PlayerProgress += "_HAIRS/";
		for (int i = 0; i < ALL_AvaibleHairs.Count; i++) {
			PlayerProgress += ALL_AvaibleHairs[i]+"/";
		}
	}





	/// <summary>
	/// Same selection as UploadHairs, applied to tattoos and ALL_MY_TATTOO.
	/// </summary>
	void UploadTattoos(){
		Object[] ObjArray = Resources.LoadAll("TattoosPrefab");

		for(int i=0; i<ObjArray.Length; i++)
		{
			ALL_Tattoo_Prefab.Add(ObjArray[i] as GameObject);
		}

		for (int i = 0; i < ALL_Tattoo_Prefab.Count; i++) {

			string ShortsName = ALL_Tattoo_Prefab[i].GetComponent<SkinScript>().NameString;

				if (ALL_Tattoo_Prefab[i].GetComponent<SkinScript>().AvaibleByStart == false) {
				if(ES2.Exists ("ALL_MY_TATTOO.txt?tag=" + ALL_Tattoo_Prefab [i].GetComponent<SkinScript> ().NameString)){


						ALL_AvaibleTattoo.Add(ALL_Tattoo_Prefab[i].GetComponent<SkinScript>().NameString);
					}

				}
		}

		PlayerProgress += "_TATTOOS/";
		for (int i = 0; i < ALL_AvaibleTattoo.Count; i++) {
			PlayerProgress += ALL_AvaibleTattoo[i]+"/";
		}


	}
	/// <summary>
	/// Keeps the fighter prefabs whose FighterStats.Name has an ALL_MY_FIGHTERS entry, then reloads
	/// each one by name from Resources/Fighters and serializes its saved stats into FightersString.
	/// </summary>
	void UploadFighters(){
		Object[] ObjArray = Resources.LoadAll("Fighters");

		for(int i=0; i<ObjArray.Length; i++)
		{
			All_MY_Fighters.Add(ObjArray[i] as GameObject);
		}

		for (int i = 0; i < All_MY_Fighters.Count; i++) {
			if (ES2.Exists ("ALL_MY_FIGHTERS.txt?tag=" + All_MY_Fighters [i].GetComponent<FighterStats> ().Name)) {
					
				All_MY_Avaible_Fighters.Add (All_MY_Fighters [i]);

			}
		}

		for (int i = 0; i < All_MY_Avaible_Fighters.Count; i++) {
			// The reloaded prefab gets PantsBool and FightinStyle_String written by
			// Load_Saved_PlayerStats_To_GO and is kept for UploadMoves.
			GameObject GoStats = Resources.Load("Fighters/" + All_MY_Avaible_Fighters[i].GetComponent<FighterStats>().Name, typeof(GameObject)) as GameObject;
			Load_Saved_PlayerStats_To_GO (GoStats, All_MY_Avaible_Fighters[i].GetComponent<FighterStats>().Name);
			All_MY_Avaible_CustomFighters.Add (GoStats);
		}
	}


	/// <summary>
	/// Rebuilds MovesString from scratch as 'F.txt?tag=M/value/' pairs for every saved move of each
	/// collected fighter, first over all MovesPrefab moves and then over the ground list of the
	/// fighter's style.
	/// </summary>
	void UploadMoves(){
	
		MovesString = string.Empty;
		Object[] ObjArray = Resources.LoadAll("MovesPrefab");

		for(int i=0; i<ObjArray.Length; i++)
		{
			All_Moves.Add(ObjArray[i] as GameObject);
			// Strips '(Clone)' from each loaded asset's name.
			All_Moves [i].name = All_Moves [i].name.Replace ("(Clone)",string.Empty);

		}


		for (int a = 0; a < All_MY_Avaible_CustomFighters.Count; a++) {
			FighterStats NewFighterStats = All_MY_Avaible_CustomFighters [a].GetComponent<FighterStats> ();
			NewFighterStats.CalcAvaiblePunches ();
			for (int i = 0; i < All_Moves.Count; i++) {

				if(ES2.Exists ("ALL_MY_MOVES" + NewFighterStats.Name + ".txt?tag=" + All_Moves[i].GetComponent<Moves>().Name))
				{
					
					
					// The pair leaves out the 'ALL_MY_MOVES' prefix and the download parsers add
					// it back. Example: fighter F1, move M and value 3 give 'F1.txt?tag=M/3/',
					// which is restored to key 'ALL_MY_MOVESF1.txt?tag=M' with value 3.
					MovesString += NewFighterStats.Name + ".txt?tag=" + All_Moves [i].GetComponent<Moves> ().Name +"/";
					
					int MoveValueString = ES2.Load<int>("ALL_MY_MOVES" + NewFighterStats.Name + ".txt?tag=" +All_Moves[i].GetComponent<Moves>().Name);
					MovesString += MoveValueString.ToString ()  +"/";

				}
			}
			

			int ggg = 0;
			NewFighterStats.Fighting_Style ();
			string SettingStyle = NewFighterStats.FightinStyle_String;
			// Style prefab named by the fighter's FightinStyle_String; its Ground_List moves are
			// checked with the same key pattern.
			GameObject StyleGO = Resources.Load ("Styles/"+SettingStyle ) as GameObject;
			for (int i = 0; i < StyleGO.GetComponent<Fighting_Styles>().Ground_List.Count; i++) {
				if(ES2.Exists ("ALL_MY_MOVES" + NewFighterStats.Name + ".txt?tag=" + StyleGO.GetComponent<Fighting_Styles>().Ground_List[i].GetComponent<Moves>().Name))
				{
					
					
					MovesString += NewFighterStats.Name + ".txt?tag=" + StyleGO.GetComponent<Fighting_Styles>().Ground_List [i].GetComponent<Moves> ().Name +"/";
					
					int MoveValueString = ES2.Load<int>("ALL_MY_MOVES" + NewFighterStats.Name + ".txt?tag=" + StyleGO.GetComponent<Fighting_Styles>().Ground_List[i].GetComponent<Moves>().Name);
					MovesString += MoveValueString.ToString () +"/";
					
				}
				ggg++;
			}

		}
	}



	/// <summary>
	/// Writes one field of a downloaded fighter record, chosen by its 1-based position. The order
	/// must match Load_Saved_PlayerStats_To_GO exactly, and callers reset TotalFightersDownload to
	/// 0 at each _FIGHTER marker. Positions past 35 match no case and are ignored.
	/// </summary>
	void Save_Custom_SaveFile(string DB_SubString){
		TotalFightersDownload++;

		switch(TotalFightersDownload){
		// Field 1 is the fighter name and becomes the prefix of every later key, so it must come
		// first.
		case 1: FighterFileName = DB_SubString; ES2.Save(FighterFileName, FighterFileName+".txt?tag="+"Name");break;
		case 2: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"ShownName");break;
		case 3: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"Skin_Name");break;
		case 4: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"Surname");break;
		case 5: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"CountryName");break;
		case 6: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"Prefab_MeshName");break;
		case 7: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"Shorts_Name");break;
		case 8: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"Gloves_Name");break;
		case 9: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"NormalMap_Name");break;
		case 10: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"SpecularMap_Name");break;
		case 11: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"Tattoo_Name");break;
		case 12: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"Hair_Name");break;
		case 13: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"Beard_Name");break;
		case 14: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"weightclass");break;
		case 15: ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"fightingStyle");break;
			
		// Floats accept ',' or '.' as the decimal separator and parse invariantly, matching the
		// invariant formatting used on upload; a failed parse stores 0. Example: '1,5' becomes
		// '1.5' and saves 1.5.
		case 16: float Afroier ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Afroier); ES2.Save(Afroier, FighterFileName+".txt?tag="+"Afro");break;
		case 17: float Chiner ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Chiner); ES2.Save(Chiner, FighterFileName+".txt?tag="+"Chinese");break;
		case 18: float Fatter ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Fatter); ES2.Save(Fatter, FighterFileName+".txt?tag="+"Fat");break;
		case 19: float Musclier ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Musclier); ES2.Save(Musclier, FighterFileName+".txt?tag="+"Muscle");break;
		case 20: float Healthier ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Healthier); ES2.Save(Healthier, FighterFileName+".txt?tag="+"Health");break;
		case 21: float Powerier ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Powerier); ES2.Save(Powerier, FighterFileName+".txt?tag="+"Power");break;
		case 22: float Speedier ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Speedier); ES2.Save(Speedier, FighterFileName+".txt?tag="+"Speed");break;
		case 23: float Statier ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Statier); ES2.Save(Statier, FighterFileName+".txt?tag="+"Stamina");break;
		case 24: float Defenser ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out Defenser); ES2.Save(Defenser, FighterFileName+".txt?tag="+"Defense");break;
		case 25: float idler ; float.TryParse(DB_SubString.Replace(',', '.'), NumberStyles.Float, CultureInfo.InvariantCulture, out idler); ES2.Save(idler, FighterFileName+".txt?tag="+"IdleFloat");break;
			
		// Integer fields also store 0 when parsing fails.
		case 26: int Colorier ; int.TryParse(DB_SubString, out Colorier); ES2.Save(Colorier, FighterFileName+".txt?tag="+"ColorEnum");break;
		case 27: int Heighter ; int.TryParse(DB_SubString, out Heighter); ES2.Save(Heighter, FighterFileName+".txt?tag="+"Height");break;
		case 28: int Styler ; int.TryParse(DB_SubString, out Styler); ES2.Save(Styler, FighterFileName+".txt?tag="+"fightingStyleInt");break;
			
		case 29: 
			// Only the exact text 'true' gives true; anything else stores false.
			if(DB_SubString=="true"){
				ES2.Save(true, FighterFileName+".txt?tag="+"PantsBool");
			}else{
				ES2.Save(false, FighterFileName+".txt?tag="+"PantsBool");
			}
			break;
		// Career values go to a separate save file named after the fighter plus 'Career'.
		case 30: int CareerStager ; int.TryParse(DB_SubString, out CareerStager); ES2.Save(CareerStager, FighterFileName+"Career"+".txt?tag="+"CareerStage");break;
		case 31: int CareerStageMaxer ; int.TryParse(DB_SubString, out CareerStageMaxer); ES2.Save(CareerStageMaxer, FighterFileName+"Career"+".txt?tag="+"Career_Max_Stages");break;
		// Field 32 ignores its text and registers the fighter in ALL_MY_FIGHTERS under its own
		// name, the same entry UploadFighters checks for.
		case 32: ES2.Save(FighterFileName, "ALL_MY_FIGHTERS.txt?tag="+FighterFileName); break;

		// Field 33 adds a coach entry for this fighter and overwrites fightingStyle from field 15;
		// field 34 likewise overwrites fightingStyleInt from field 28.
		case 33: ES2.Save(DB_SubString, "ALL_MY_COACHES" + FighterFileName + ".txt?tag=" + DB_SubString); ES2.Save(DB_SubString, FighterFileName+".txt?tag="+"fightingStyle");break;
		case 34: int Styler2 ; int.TryParse(DB_SubString, out Styler2); ES2.Save(Styler2, FighterFileName+".txt?tag="+"fightingStyleInt");break;
		// The boost is kept in ObscuredPrefs rather than ES2, keyed by PermanentBoost plus the
		// fighter name.
		case 35: int CurrentBoost ; int.TryParse(DB_SubString, out CurrentBoost); ObscuredPrefs.SetInt("PermanentBoost"+FighterFileName,CurrentBoost);break;
			
		}





	}



	/// <summary>
	/// Appends one record to FightersString: '_FIGHTER/' followed by 35 fields, each ending in '/',
	/// in the order Save_Custom_SaveFile reads them back. Missing Afro, Chinese, CareerStage and
	/// Career_Max_Stages keys fall back to 0, 0, 0 and 26; the other keys are loaded without an
	/// existence check.
	/// </summary>
	void Load_Saved_PlayerStats_To_GO(GameObject PrefabGO, string Player_SaveFileName){

		FightersString += "_FIGHTER" + "/";

		FighterStats FighterStatsScript = PrefabGO.GetComponent<FighterStats>();

		FightersString +=  ES2.Load<string>(Player_SaveFileName+".txt?tag="+"Name") + "/";

		FightersString += ES2.Load<string>(Player_SaveFileName+".txt?tag="+"ShownName") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"Skin_Name") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"Surname") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"CountryName") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"Prefab_MeshName") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"Shorts_Name") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"Gloves_Name") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"NormalMap_Name") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"SpecularMap_Name") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"Tattoo_Name") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"Hair_Name") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"Beard_Name") + "/";
		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"weightclass") + "/";

		FightersString +=ES2.Load<string>(Player_SaveFileName+".txt?tag="+"fightingStyle") + "/";
	
		// Floats are written with the invariant culture so the download side parses them the same
		// way whatever the device locale.
		if(ES2.Exists(Player_SaveFileName+".txt?tag="+"Afro")){
		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"Afro").ToString(CultureInfo.InvariantCulture) + "/";
		}else{
		FightersString += "0/";
		}
		if(ES2.Exists(Player_SaveFileName+".txt?tag="+"Chinese")){
		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"Chinese").ToString(CultureInfo.InvariantCulture) + "/";
		}else{
		FightersString += "0/";
		}
		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"Fat").ToString(CultureInfo.InvariantCulture) + "/";

		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"Muscle").ToString(CultureInfo.InvariantCulture) + "/";

		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"Health").ToString(CultureInfo.InvariantCulture) + "/";

		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"Power").ToString(CultureInfo.InvariantCulture) + "/";

		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"Speed").ToString(CultureInfo.InvariantCulture) + "/";

		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"Stamina").ToString(CultureInfo.InvariantCulture) + "/";

		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"Defense").ToString(CultureInfo.InvariantCulture) + "/";

		FightersString +=ES2.Load<float>(Player_SaveFileName+".txt?tag="+"IdleFloat").ToString(CultureInfo.InvariantCulture) + "/";

		FightersString +=ES2.Load<int>(Player_SaveFileName+".txt?tag="+"ColorEnum").ToString() + "/";

		FightersString +=ES2.Load<int>(Player_SaveFileName+".txt?tag="+"Height").ToString() + "/";

		FightersString +=ES2.Load<int>(Player_SaveFileName+".txt?tag="+"fightingStyleInt").ToString() + "/";

		// Also stores PantsBool on the passed prefab's FighterStats before writing it as 'true' or
		// 'false'.
		FighterStatsScript.PantsBool = ES2.Load<bool>(Player_SaveFileName+".txt?tag="+"PantsBool");
		if(FighterStatsScript.PantsBool  == true){FightersString += "true" + "/";}else{FightersString += "false" + "/";}

		if(ES2.Exists(Player_SaveFileName+"Career"+".txt?tag="+"CareerStage")){
		FightersString +=ES2.Load<int>(Player_SaveFileName+"Career"+".txt?tag="+"CareerStage").ToString() + "/";
		}else{
		FightersString += "0/";
		}
		if(ES2.Exists(Player_SaveFileName+"Career"+".txt?tag="+"Career_Max_Stages")){
		FightersString +=ES2.Load<int>(Player_SaveFileName+"Career"+".txt?tag="+"Career_Max_Stages").ToString() + "/";
		}else{
		FightersString += "26/";
		}
		// Field 32 is the ALL_MY_FIGHTERS value itself; fields 33 and 34 repeat fightingStyle and
		// fightingStyleInt.
		FightersString += ES2.Load<string>("ALL_MY_FIGHTERS.txt?tag=" + Player_SaveFileName) + "/";

		FighterStatsScript.FightinStyle_String = ES2.Load<string>(Player_SaveFileName+".txt?tag="+"fightingStyle");
		string Coach =  FighterStatsScript.FightinStyle_String;
		FightersString += Coach + "/";

		FightersString +=ES2.Load<int>(Player_SaveFileName+".txt?tag="+"fightingStyleInt") + "/";
		FightersString += ObscuredPrefs.GetInt ("PermanentBoost" +  Player_SaveFileName).ToString() + "/";


	}



	/// <summary>
	/// Appends the pref pairs to PlayerProgress, posts them as a registration for this device, and
	/// continues through Register into the download chain.
	/// </summary>
	public void FirstTime(){

		for (int i = 0; i < PlayerPrefStrings.Count; i++) {
			
			PlayerProgress+= PlayerPrefStrings [i]+"/"+ ObscuredPrefs.GetInt(PlayerPrefStrings[i]) +"/";
		}

		WWWForm form = new WWWForm();
		form.AddField("DeviceID", android_id);
		form.AddField("GameProgress", PlayerProgress);
		WWW w =  new WWW("http://203.0.113.10/InsertMMA.php", form);
		StartCoroutine (Register (w));

	}

	/// <summary>
	/// Waits for the upload; the reply is not used.
	/// </summary>
	IEnumerator Update2(WWW w){

		yield return w;
		if(w.error==null&&w.isDone){

			}
	}

	/// <summary>
	/// After registration succeeds, logs the reply and requests the progress download; on an error
	/// the chain stops and SyncGO stays visible.
	/// </summary>
	IEnumerator Register(WWW w){
		yield return w;


		if (w.error == null) {

			string vergleich = w.text;


			Debug.Log (vergleich);
			if (w.isDone) {
					
				


					WWWForm form2 = new WWWForm();
					form2.AddField("DeviceID", android_id);
					WWW w2 =  new WWW("http://203.0.113.10/DownloadMMA.php", form2);
				StartCoroutine (DownloadFunc (w2));

			} 
		}
	}

	/// <summary>
	/// Parses PlayerProgress with the same tokenizer as DownloadFunc, writing prefs and item
	/// entries locally, but without the Current_Career_Fighter special case.
	/// </summary>
	void SimulateDownload(){

		PlayerDLString = PlayerProgress;
		for(int CharIndex = 0; CharIndex < PlayerDLString.Length; CharIndex++){
			
			
			successLogin1 += PlayerDLString[CharIndex];
			if(PlayerDLString[CharIndex] == '/')
				
			{
				
				counter++;

				if(NonPrefabs==false){
					// Pref phase: the first '/' closes a name, and successLogin1 is kept so that
					// the second '/' sees 'name/value/'. Example: 'Coins/250/' becomes 'Coins250',
					// and removing the name leaves '250'.
					if(counter==1){
						

						PlayerPrefsString = successLogin1;
						PlayerPrefsString = PlayerPrefsString.Replace("/", string.Empty);

							// The _CLOTHES marker switches to item mode and sets section 1.
							// successLogin1 is not cleared, so the next token arrives as
							// '_CLOTHES/g/', and removing PlayerPrefsString ('_CLOTHES') leaves
							// just 'g'.
							if(PlayerPrefsString=="_CLOTHES"){NonPrefabs = true;EasySaveOtherCounterInt++;counter =0;}
							
						
				
						
					}					
					
				
					if(counter==2 && NonPrefabs == false){
						
						
						PlayerPrefsValue = successLogin1;
						PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
						PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);
						
						int ValueInt ; 	int.TryParse(PlayerPrefsValue, out ValueInt);
						ObscuredPrefs.SetInt(PlayerPrefsString, ValueInt);
						
						
						counter = 0;
						
						successLogin1 = string.Empty;
					}

				}else{
					// Item mode: every token is one item, and a section marker raises
					// EasySaveOtherCounterInt before the saves below, so items after _SHORTS go to
					// ALL_MY_SHORTS, and so on.
					if(NonPrefabs == true){
						if(counter==1){
							
							
							PlayerPrefsValue = successLogin1;
							PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
							PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);
							
							if(PlayerPrefsValue == "_SHORTS"){
								EasySaveOtherCounterInt++;
																
							}
							
							if(PlayerPrefsValue == "_HAIRS"){
								EasySaveOtherCounterInt++;
								
							}
							
							if(PlayerPrefsValue == "_TATTOOS"){
								EasySaveOtherCounterInt++;
								
							}
							
							if(EasySaveOtherCounterInt==1){

								
								ES2.Save(PlayerPrefsValue, "ALL_MY_GLOVES.txt?tag="+PlayerPrefsValue);
								
								
							}
							
							if(EasySaveOtherCounterInt==2){
								
								ES2.Save(PlayerPrefsValue, "ALL_MY_SHORTS.txt?tag="+PlayerPrefsValue);
								
							}
							
							if(EasySaveOtherCounterInt==3){
								
								ES2.Save(PlayerPrefsValue, "ALL_MY_HAIRS.txt?tag="+PlayerPrefsValue);
								
							}
							
							if(EasySaveOtherCounterInt==4){
								
								
								ES2.Save(PlayerPrefsValue, "ALL_MY_TATTOO.txt?tag="+PlayerPrefsValue);
								
								
							}
							
							counter = 0;
							
							successLogin1 = string.Empty;
						}	
					}
				}
				
				
			}
		}
	}





	/// <summary>
	/// Parses FightersString one token at a time: _FIGHTER starts a new record, and any other token
	/// is passed to Save_Custom_SaveFile as the next field.
	/// </summary>
	void SimulateDownloadFighters(){

		PlayerDLString = FightersString;
		for(int CharIndex = 0; CharIndex < PlayerDLString.Length; CharIndex++){
			
			
			successLogin1 += PlayerDLString[CharIndex];
			if(PlayerDLString[CharIndex] == '/')
				
			{
				
				counter++;
				
				if(counter==1){
					
					
					PlayerPrefsValue = successLogin1;
					PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
					PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);


						if(PlayerPrefsValue == "_FIGHTER"){
							
							TotalFightersDownload = 0;
							
							
						}
						if(PlayerPrefsValue != "_FIGHTER"){
							Save_Custom_SaveFile(PlayerPrefsValue);
							
						}
						
						counter = 0;
						
						successLogin1 = string.Empty;

				}
			}
		}
	}

	/// <summary>
	/// Parses MovesString as key/value pairs like DownloadFuncMoves, but saves a value only when it
	/// is greater than 1.
	/// </summary>
	void SimulateDownloadMoves(){
	
		MovesStringDL = MovesString;
		for(int CharIndex = 0; CharIndex < MovesStringDL.Length; CharIndex++){
			
			
			successLogin1 += MovesStringDL[CharIndex];
			if(MovesStringDL[CharIndex] == '/')
			{
				
				counter++;
				
				// Key token: rebuilds the full ES2 key by adding the ALL_MY_MOVES prefix.
				if(counter==1){
					
					PlayerPrefsString = successLogin1;
					PlayerPrefsString = PlayerPrefsString.Replace("/", string.Empty);
					
					SaveFileNameMove = "ALL_MY_MOVES" + PlayerPrefsString;
					
					
					
				}
				
				
				if(counter==2 && NonPrefabs == false){
					
					PlayerPrefsValue = successLogin1;
					PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
					PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);
					
					int ValueInt ; 	int.TryParse(PlayerPrefsValue, out ValueInt);
					
					if(ValueInt > 1){
						ES2.Save(ValueInt, SaveFileNameMove);
					}
					
					counter = 0;
					
					successLogin1 = string.Empty;
				}
				
				
			}
		}
		
	}


	/// <summary>
	/// Last step of the restore chain: parses the moves reply into ES2 keys, then marks the device
	/// as online and swaps the sync UI for FirstTimeGO. On a request error it stops and none of
	/// that happens.
	/// </summary>
	IEnumerator DownloadFuncMoves(WWW w4 ){
		yield return w4;
		
		
		if (w4.error == null) {
			
			
			MovesString_DL = w4.text;
			successLogin1 = string.Empty;
		} else {
			yield break;
		}

		if (w4.isDone) {
			
			
			
			SaveFileNameMove = string.Empty;
			
			
			for(int CharIndex = 0; CharIndex < MovesString_DL.Length; CharIndex++){
				
				successLogin1 += MovesString_DL[CharIndex];
				if(MovesString_DL[CharIndex] == '/')
				{
					
					counter++;
					
					if(counter==1){
						
						
						
						PlayerPrefsString = successLogin1;
						PlayerPrefsString = PlayerPrefsString.Replace("/", string.Empty);
						
						SaveFileNameMove = "ALL_MY_MOVES" + PlayerPrefsString;



					}
					
					
					// The value is read from 'key/value/' with the key removed; unlike
					// SimulateDownloadMoves, every value is saved, including 0 from a failed
					// parse.
					if(counter==2){
						
						PlayerPrefsValue = successLogin1;
						PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
						PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);
						
						int ValueInt ; 	int.TryParse(PlayerPrefsValue, out ValueInt);
						
						Debug.Log (SaveFileNameMove);
							ES2.Save(ValueInt, SaveFileNameMove);
						
						counter = 0;
						
						successLogin1 = string.Empty;
					}
					
					
				}
			}
			
			// Because FirstTimeOnline is set only here, Start reruns the whole restore until all
			// three downloads have succeeded.
			ObscuredPrefs.SetInt("FirstTimeOnline",1);
			FirstTimeGO.SetActive (true);
			SyncGO.SetActive (false);
		}
	}


	/// <summary>
	/// Parses the fighter reply token by token into per-fighter ES2 keys through
	/// Save_Custom_SaveFile, then requests the moves download.
	/// </summary>
	IEnumerator DownloadFuncFighter(WWW w3 ){
		yield return w3;


		if (w3.error == null) {

			PlayerDLString = w3.text;
			successLogin1 = string.Empty;
		} else {
			yield break;
		}

		if (w3.isDone) {



			// Any text after the last '/' is never handled, since a token is processed only when a
			// '/' is read.
			for(int CharIndex = 0; CharIndex < PlayerDLString.Length; CharIndex++){

					successLogin1 += PlayerDLString[CharIndex];


				if(PlayerDLString[CharIndex] == '/')

				{

					counter++;
					
					if(counter==1){
						
						
						PlayerPrefsValue = successLogin1;
						PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
						PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);


						
						// _FIGHTER resets the field position so that the next token is field 1,
						// the fighter name.
						if(PlayerPrefsValue == "_FIGHTER"){
							
							TotalFightersDownload = 0;
							
							
						}
						if(PlayerPrefsValue != "_FIGHTER"){
							Save_Custom_SaveFile(PlayerPrefsValue);
							
						}
						
						counter = 0;
						
						successLogin1 = string.Empty;
					}
				}
			}








			
			WWWForm form4 = new WWWForm();
			form4.AddField("DeviceID", android_id);

			WWW w4 =  new WWW("http://203.0.113.10/DownloadMMA_Others.php", form4);
			StartCoroutine (DownloadFuncMoves (w4));

		}
	}




	/// <summary>
	/// Parses the progress reply: name/value pref pairs until _CLOTHES, then item names section by
	/// section. It requests the fighter download only after the loop.
	/// </summary>
	IEnumerator DownloadFunc(WWW w2 ){
		yield return w2;
		
		
		if (w2.error == null) {
			
			
			PlayerDLString = w2.text;
			successLogin1 = string.Empty;
		} else {
			yield break;
		}
		
		if (w2.isDone) {
			
			
			
			for(int CharIndex = 0; CharIndex < PlayerDLString.Length; CharIndex++){
				
				
				successLogin1 += PlayerDLString[CharIndex];
				if(PlayerDLString[CharIndex] == '/')
					
				{
					
					counter++;
					
					if(NonPrefabs==false){
						if(counter==1){
							
							
							PlayerPrefsString = successLogin1;
							PlayerPrefsString = PlayerPrefsString.Replace("/", string.Empty);
							
							if(PlayerPrefsString=="_CLOTHES"){NonPrefabs = true;EasySaveOtherCounterInt++;counter =0;}
							
							
							
							
						}					
						
						
						if(counter==2 && NonPrefabs == false){
							
							
							PlayerPrefsValue = successLogin1;
							PlayerPrefsValue = PlayerPrefsValue.Replace("/", string.Empty);
							PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);
							// Current_Career_Fighter is stored as a string with a fixed value
							// instead of the received one.
							if(PlayerPrefsString != "Current_Career_Fighter"){
								int ValueInt ; 	int.TryParse(PlayerPrefsValue, out ValueInt);
								ObscuredPrefs.SetInt(PlayerPrefsString, ValueInt);
							}else{
								ObscuredPrefs.SetString("Current_Career_Fighter","My_HW_Fighter");

							}
								
							
							
							counter = 0;
							
							successLogin1 = string.Empty;
						}
						
					}else{
						if(NonPrefabs == true){
							if(counter==1){
								
								
								PlayerPrefsValue = successLogin1;
								PlayerPrefsValue =  PlayerPrefsValue.Replace("/", string.Empty);
								PlayerPrefsValue = PlayerPrefsValue.Replace(PlayerPrefsString, string.Empty);
								
								if(PlayerPrefsValue == "_SHORTS"){
									EasySaveOtherCounterInt += 1;
									
								}
								
								if(PlayerPrefsValue == "_HAIRS"){
									EasySaveOtherCounterInt += 1;
									
								}
								
								if(PlayerPrefsValue == "_TATTOOS"){
									EasySaveOtherCounterInt += 1;
									
								}
								
								if(EasySaveOtherCounterInt==1){
									
									
									ES2.Save(PlayerPrefsValue, "ALL_MY_GLOVES.txt?tag="+PlayerPrefsValue);
									
									
								}
								
								if(EasySaveOtherCounterInt==2){
									
									ES2.Save(PlayerPrefsValue, "ALL_MY_SHORTS.txt?tag="+PlayerPrefsValue);
									
								}
								
								if(EasySaveOtherCounterInt==3){
									
									ES2.Save(PlayerPrefsValue, "ALL_MY_HAIRS.txt?tag="+PlayerPrefsValue);
									
								}
								
								if(EasySaveOtherCounterInt==4){
									
									
									ES2.Save(PlayerPrefsValue, "ALL_MY_TATTOO.txt?tag="+PlayerPrefsValue);
									
									
								}
								
								counter = 0;
								
								successLogin1 = string.Empty;
							}	
						}
					}
					
				} 						
				
			}


			WWWForm form3 = new WWWForm();
			form3.AddField("DeviceID", android_id);
			
			WWW w3 =  new WWW("http://203.0.113.10/DownloadMMA_Fighter.php", form3);

			// Overwrites any Current_Career_Fighter value set by the parse above, before the
			// fighter download starts.
			ObscuredPrefs.SetString("Current_Career_Fighter","My_LW_Fighter");

			StartCoroutine (DownloadFuncFighter (w3));


		} 
	}
}
