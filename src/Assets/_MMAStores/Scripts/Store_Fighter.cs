/*
 * Runs a fighter shop. On start it gathers every fighter prefab under Resources/Fighters that is
 * marked Avaible_Store and has no ownership record in ALL_MY_FIGHTERS.txt, then previews one
 * fighter at a time. SwipeLeft and SwipeRight move Player1Counter around AllAvaibleFighters with
 * wrap-around and call CreatePlayer1, which fills the name, country, price, style and strength
 * texts and rebuilds the 3D preview through ChangeTextures. A gold purchase in BuyFighter(false),
 * or Buy_Fighter_RealMoney, records ownership, writes the fighter's look and stats with
 * Save_Custom_SaveFile, removes the fighter from the list and swipes to another one.
 * BuyFighter(true) only starts an IAPManager consumable purchase.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class Store_Fighter : MonoBehaviour
{
	/// <summary>
	/// Anchor whose position and rotation place each preview; the preview model is parented to it
	/// and its Animator is rebound after each swap.
	/// </summary>
	public GameObject Player1GO;
	public Image Player1WeightClassImage;
	/// <summary>
	/// Stats of the fighter currently on show, taken from the temporary instance that CreatePlayer1
	/// spawns.
	/// </summary>
	public FighterStats Script_Prefab_Player1;
	/// <summary>
	/// Index into AllAvaibleFighters of the fighter on show; the swipe methods wrap it so it stays
	/// within 0..Count-1.
	/// </summary>
	public int Player1Counter = 0;
	/// <summary>
	/// PreviousPlayer1GO holds the current preview model so the next CreatePlayer1 can destroy it
	/// before spawning a new one.
	/// </summary>
	public GameObject PreviousPlayer1GO, PreviousPlayer2GO;
	public Text PlayerName_Text;
	public Text Country_Text;
	public Text FightingStyle_Text;
	public Text StartPrice_Text, EndPrice_Text;
	public Text TotalStartStrength;
	public Text TotalEndStrength;
    public GameObject Fighter_ShowBorderGO;
    public GameObject GlobalGold_GO, BeepSound;
	/// <summary>
	/// AllFighters holds every prefab found under Resources/Fighters; AllAvaibleFighters is the
	/// subset still for sale, and it shrinks as fighters are bought.
	/// </summary>
	public List<GameObject> AllFighters = new List<GameObject>();
	public List<GameObject> AllAvaibleFighters = new List<GameObject>();
    public IAPManager iapScript;

	void Start()
	{
    
		Object[] Fighters= Resources.LoadAll("Fighters");
		for(int i=0; i<Fighters.Length; i++)
		{
			AllFighters.Add(Fighters[i] as GameObject);
		}

		for(int j=0; j<AllFighters.Count; j++)
		{
			// A saved key in ALL_MY_FIGHTERS.txt tagged with the fighter's Name marks it as owned,
			// so owned fighters never enter the sale list.
			if(ES2.Exists("ALL_MY_FIGHTERS.txt?tag=" + AllFighters[j].GetComponent<FighterStats>().Name))
			{
				continue;
			}
			if(AllFighters[j].GetComponent<FighterStats>().Avaible_Store)
			{
				AllAvaibleFighters.Add(AllFighters[j]);
			}
		}

		// With nothing left to sell, no preview is built and the texts keep their scene values.
		if (AllAvaibleFighters.Count > 0)
			CreatePlayer1(AllAvaibleFighters[0].GetComponent<FighterStats>().Name, Player1GO);

        // A stored value of 1 is reset to 0 before the border is shown, so the border shows once
        // each time the flag is set.
        int IAP = ObscuredPrefs.GetInt("PurchasedFighter");

        if(IAP == 1)
        {
            ObscuredPrefs.SetInt("PurchasedFighter",0);
            Fighter_ShowBorderGO.GetComponent<ShowGameObject>().Show();
        }
    }

    /// <summary>
    /// Completes a real-money purchase of the fighter at Player1Counter. It follows the same steps
    /// as the gold branch of BuyFighter, but it charges no gold, saves stats at full value and
    /// leaves Current_Career_Fighter and Player1 unchanged.
    /// </summary>
    public void Buy_Fighter_RealMoney()
    {
            ES2.Save(AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name,"ALL_MY_FIGHTERS.txt?tag=" + AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name);

            Save_Custom_SaveFile(AllAvaibleFighters[Player1Counter],AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name,true);

            Debug.Log(ES2.Load<string>("ALL_MY_FIGHTERS.txt?tag=" + AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name));

            GetComponent<PlaySingleAudio>().SucessSound();

            // The entry is removed and the counter stepped back, then SwipeLeft steps back once
            // more: with four fighters and counter 2, the list drops to three, the counter goes to
            // 1 and SwipeLeft shows index 0. If the list is now empty, SwipeLeft returns without
            // rebuilding the preview.
            AllAvaibleFighters.RemoveAt(Player1Counter);
            Player1Counter--;

            SwipeLeft();
    }

    /// <summary>
    /// finalValues true starts a store purchase through IAPManager; false pays with gold. Both act
    /// on the fighter at Player1Counter.
    /// </summary>
    public void BuyFighter(bool finalValues)
	{
		int CurrentGold=ObscuredPrefs.GetInt("Gold");

        if (finalValues)
        {
            string sTemp = string.Empty;
            // The product id is "fighter" followed by FinalPrice cast to int, so a FinalPrice of
            // 499 requests "fighter499".
            int iTemp = (int)(AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().FinalPrice);
            sTemp = "fighter" + iTemp.ToString();

            // fighterString tells IAPManager which fighter the purchase is for; CreatePlayer1 also
            // sets it on each preview.
            GetComponent<IAPManager>().fighterString= AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name;
            GetComponent<IAPManager>().BuyConsumable(sTemp);


        }

        if (finalValues == false)
        {
            // Gold must be strictly greater than Price; holding exactly the price falls through to
            // the beep branch.
            if (CurrentGold > AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Price)
            {
                ES2.Save(AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name, "ALL_MY_FIGHTERS.txt?tag=" + AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name);
                // The bought fighter becomes both the current career fighter and Player1.
                ObscuredPrefs.SetString("Current_Career_Fighter", AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name);
                ObscuredPrefs.SetString("Player1", AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name);
                Debug.Log(AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name);

                // finalValues is false here, so Save_Custom_SaveFile stores each stat divided by
                // 10.
                Save_Custom_SaveFile(AllAvaibleFighters[Player1Counter], AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name,finalValues);

                // The price is read from the list entry before RemoveAt drops it.
                GlobalGold_GO.GetComponent<GlobalGoldScript>().CalcGold(AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Price);

                GetComponent<PlaySingleAudio>().SucessSound();

                AllAvaibleFighters.RemoveAt(Player1Counter);
                Player1Counter--;

                SwipeLeft();
            }
            else
            {
                BeepSound.GetComponent<PlaySingleAudio>().SucessSound();
            }
        }
    }

    /// <summary>
    /// Writes the fighter's appearance and stats into its own ES2 file, Fighter_File_Name + ".txt",
    /// one tag per field; FinalValues chooses between full stats and stats divided by 10.
    /// </summary>
    void Save_Custom_SaveFile(GameObject Fighter, string Fighter_File_Name,bool FinalValues)
    {
        FighterStats Fighter_Scrip = Fighter.GetComponent<FighterStats>();

            ES2.Save(Fighter_Scrip.Name, Fighter_File_Name + ".txt?tag=Name");
            ES2.Save(Fighter_Scrip.ShownName, Fighter_File_Name + ".txt?tag=ShownName");
            ES2.Save(Fighter_Scrip.Skin_Name, Fighter_File_Name + ".txt?tag=Skin_Name");
            ES2.Save(Fighter_Scrip.Surname, Fighter_File_Name + ".txt?tag=Surname");
            ES2.Save(Fighter_Scrip.CountryName, Fighter_File_Name + ".txt?tag=CountryName");
            ES2.Save(Fighter_Scrip.Prefab_MeshName, Fighter_File_Name + ".txt?tag=Prefab_MeshName");
            ES2.Save(Fighter_Scrip.PantsBool, Fighter_File_Name + ".txt?tag=PantsBool");
            ES2.Save(Fighter_Scrip.Shorts_Name, Fighter_File_Name + ".txt?tag=Shorts_Name");
            ES2.Save(Fighter_Scrip.Gloves_Name, Fighter_File_Name + ".txt?tag=Gloves_Name");

            // HairColorSwitch runs before ColorSwitchInt is read, and the same value is saved
            // under both ColorEnum and ColorEnum_Beard.
            Fighter_Scrip.HairColorSwitch();
            ES2.Save(Fighter_Scrip.ColorSwitchInt, Fighter_File_Name + ".txt?tag=ColorEnum");

            int EnumConversion = Fighter_Scrip.ColorSwitchInt;
            ES2.Save(EnumConversion, Fighter_File_Name + ".txt?tag=ColorEnum_Beard");


            ES2.Save(Fighter_Scrip.NormalMap_Name, Fighter_File_Name + ".txt?tag=NormalMap_Name");
            ES2.Save(Fighter_Scrip.SpecularMap_Name, Fighter_File_Name + ".txt?tag=SpecularMap_Name");
            ES2.Save(Fighter_Scrip.Tattoo_Name, Fighter_File_Name + ".txt?tag=Tattoo_Name");
            ES2.Save(Fighter_Scrip.Hair_Name, Fighter_File_Name + ".txt?tag=Hair_Name");
            ES2.Save(Fighter_Scrip.Beard_Name, Fighter_File_Name + ".txt?tag=Beard_Name");

            ES2.Save(Fighter_Scrip.Height, Fighter_File_Name + ".txt?tag=Height");
            ES2.Save(Fighter_Scrip.Fat, Fighter_File_Name + ".txt?tag=Fat");
            ES2.Save(Fighter_Scrip.Muscle, Fighter_File_Name + ".txt?tag=Muscle");
            ES2.Save(Fighter_Scrip.Afrof, Fighter_File_Name + ".txt?tag=Afro");
            ES2.Save(Fighter_Scrip.Chinesef, Fighter_File_Name + ".txt?tag=Chinese");

            // Real-money purchases get full stats; gold purchases keep a tenth, so a Power of 80
            // is saved as 8.
            if(FinalValues)
            {
                ES2.Save(Fighter_Scrip.Health, Fighter_File_Name + ".txt?tag=Health");
                ES2.Save(Fighter_Scrip.Power, Fighter_File_Name + ".txt?tag=Power");
                ES2.Save(Fighter_Scrip.Speed, Fighter_File_Name + ".txt?tag=Speed");
                ES2.Save(Fighter_Scrip.Stamina, Fighter_File_Name + ".txt?tag=Stamina");
                ES2.Save(Fighter_Scrip.Defense, Fighter_File_Name + ".txt?tag=Defense");
            }
            else
            {
                ES2.Save(Fighter_Scrip.Health/(10), Fighter_File_Name + ".txt?tag=Health");
                ES2.Save(Fighter_Scrip.Power/(10), Fighter_File_Name + ".txt?tag=Power");
                ES2.Save(Fighter_Scrip.Speed / (10), Fighter_File_Name + ".txt?tag=Speed");
                ES2.Save(Fighter_Scrip.Stamina / (10), Fighter_File_Name + ".txt?tag=Stamina");
                ES2.Save(Fighter_Scrip.Defense / (10), Fighter_File_Name + ".txt?tag=Defense");
            }

            ES2.Save(Fighter_Scrip.IdleFloat, Fighter_File_Name + ".txt?tag=IdleFloat");

            // Weight_Classes and Fighting_Style each run just before the fields saved after them
            // are read.
            Fighter_Scrip.Weight_Classes();
            ES2.Save(Fighter_Scrip.WeightClassString, Fighter_File_Name + ".txt?tag=weightclass");

            Fighter_Scrip.Fighting_Style();
            ES2.Save((int)Fighter_Scrip.fightingStyle, Fighter_File_Name + ".txt?tag=fightingStyleInt");
            ES2.Save(Fighter_Scrip.FightinStyle_String, Fighter_File_Name + ".txt?tag=fightingStyle");
            ES2.Save(Fighter_Scrip.haircolor, Fighter_File_Name + ".txt?tag=haircolor");
       
    }

	/// <summary>
	/// Dresses a freshly spawned preview model. Skin, normal and specular maps go on material 0 for
	/// every mesh, while gloves, hair, beard and shorts are applied only when Prefab_MeshName is
	/// Base, BasePants or empty.
	/// </summary>
	void ChangeTextures(SkinnedMeshRenderer PlayerMesh,FighterStats Playerer_Script, GameObject PlayerGO)
	{
		// Reading .materials gives this renderer its own material copies, so the prefab's shared
		// materials stay unchanged. The skin path uses Name, not Skin_Name.
		PlayerMesh.materials[0].SetTexture("_DiffuseBase",Resources.Load("Skins/" + Playerer_Script.Name) as Texture);
		PlayerMesh.materials[0].SetTexture("_NormalMap",Resources.Load("Normalmap/" + Playerer_Script.NormalMap_Name) as Texture);
		PlayerMesh.materials[0].SetTexture("_Spec", Resources.Load("SpecularMap/" + Playerer_Script.SpecularMap_Name) as Texture);


        if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == string.Empty || Playerer_Script.Prefab_MeshName == "BasePants")
        {
            PlayerMesh.materials[1].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;

            // Blend shapes 2, 3, 5 and 6 take Fat, Muscle, Afrof and Chinesef only on Base and
            // BasePants; an empty mesh name gets gloves and hair but keeps its default shape.
            if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
            {
                PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(2, Playerer_Script.Fat);
                PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(3, Playerer_Script.Muscle);
                PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(5, Playerer_Script.Afrof);
                PlayerMesh.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(6, Playerer_Script.Chinesef);
            }

            // Hair and beard are children of the "Bip001 Head" bone; only a child whose name
            // matches Hair_Name or Beard_Name is switched on and tinted with HairColorSetup.
            Transform Player_Head = TransformDeepChildExtension.FindDeepChild(PlayerGO.transform, "Bip001 Head");

            foreach (Transform child in Player_Head)
            {
                if (child.name == Playerer_Script.Hair_Name)
                {
                    child.gameObject.SetActive(true);

                    Playerer_Script.HairColorSwitch();
                    Playerer_Script.ColorSwitchFunc();

                    child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
                }

            }

            foreach (Transform child in Player_Head)
            {
                if (child.name == Playerer_Script.Beard_Name)
                {
                    child.gameObject.SetActive(true);

                    Playerer_Script.HairColorSwitch();
                    Playerer_Script.ColorSwitchFunc();

                    // A beard may use either a skinned or a plain mesh renderer, so both are
                    // checked.
                    if (child.gameObject.GetComponent<SkinnedMeshRenderer>())
                    {
                        child.gameObject.GetComponent<SkinnedMeshRenderer>().material.color = Playerer_Script.HairColorSetup;
                    }

                    if (child.gameObject.GetComponent<MeshRenderer>())
                    {
                        child.gameObject.GetComponent<MeshRenderer>().material.color = Playerer_Script.HairColorSetup;
                    }
                }
            }


            // A fighter with pants has the Shorts object destroyed. Otherwise the shorts texture
            // is loaded from Shorts/ for a skinned mesh or from Clothes/ for a plain one.
            if (Playerer_Script.PantsBool == true)
            {
                Transform Player_Shorts = TransformDeepChildExtension.FindDeepChild(PlayerGO.transform, "Shorts");

                Destroy(Player_Shorts.gameObject);
            }
            else
            {
                Transform Player_Shorts = TransformDeepChildExtension.FindDeepChild(PlayerGO.transform, "Shorts");


                if (Player_Shorts.GetComponent<SkinnedMeshRenderer>())
                {
                    Player_Shorts.GetComponent<SkinnedMeshRenderer>().materials[0].mainTexture = Resources.Load("Shorts/" + Playerer_Script.Shorts_Name) as Texture;
                }

                if (Player_Shorts.GetComponent<MeshRenderer>())
                {
                    Player_Shorts.GetComponent<MeshRenderer>().materials[0].mainTexture = Resources.Load("Clothes/" + Playerer_Script.Shorts_Name) as Texture;
                }

                // Shorts blend shapes 0 and 1 take the body's Fat and Muscle values.
                if (Playerer_Script.Prefab_MeshName == "Base" || Playerer_Script.Prefab_MeshName == "BasePants")
                {
                    Player_Shorts.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(0, Playerer_Script.Fat);
                    Player_Shorts.GetComponent<SkinnedMeshRenderer>().SetBlendShapeWeight(1, Playerer_Script.Muscle);
                }
            }

            PlayerMesh.materials[0].mainTexture = Resources.Load("Gloves/" + Playerer_Script.Gloves_Name) as Texture;
        }
    }

	/// <summary>
	/// Builds the preview for the named fighter. A throwaway instance of
	/// Resources/Fighters/&lt;name&gt; supplies the FighterStats that fill the UI. A separate model
	/// from PrefabMeshes/&lt;Prefab_MeshName&gt; is then spawned, scaled, dressed and parented to
	/// Player_GO, and the throwaway is destroyed at the end.
	/// </summary>
	void CreatePlayer1(string Player_To_Load, GameObject Player_GO)
	{
		GameObject PreviousFighter=Instantiate(Resources.Load("Fighters/" + Player_To_Load, typeof(GameObject)), Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;
      
		Script_Prefab_Player1 = PreviousFighter.GetComponent<FighterStats>();
        GetComponent<IAPManager>().fighterString = Script_Prefab_Player1.Name;

        // Height is multiplied by 0.16438356 to give the anchor's Y scale: a Height of 182.5 gives
        // 30, equal to the fixed X and Z scale.
        float Height_Conversion =0.16438356f*Script_Prefab_Player1.Height;
      
            Player_GO.transform.localScale = new Vector3(30, Height_Conversion, 30);
      
		Script_Prefab_Player1.Weight_Classes();
		Player1WeightClassImage.sprite = Resources.Load<Sprite> ("Weights/" + Script_Prefab_Player1.WeightClassString);

		PlayerName_Text.text =Script_Prefab_Player1.ShownName + " " + Script_Prefab_Player1.Surname;
		Country_Text.text = Script_Prefab_Player1.CountryName;
		StartPrice_Text.text = Script_Prefab_Player1.Price.ToString();
		// FinalPrice/100 is formatted with the current culture and any dot is swapped for a comma,
		// so 4.99 shows as "4,99$".
		float price = Script_Prefab_Player1.FinalPrice / 100;
		string priceString = price.ToString ();
		string priceStringFinal= priceString.Replace (".", ",");
		EndPrice_Text.text = priceStringFinal + "$";
		Script_Prefab_Player1.Fighting_Style();
		FightingStyle_Text.text = Script_Prefab_Player1.FightinStyle_String;

		// Start strength is the stat sum divided by 10 and end strength is the full sum, both
		// truncated: a sum of 437 shows 43 and 437. These match the divided stats a gold purchase
		// saves and the full stats a real-money purchase saves.
		float Total_Strenth =	Script_Prefab_Player1.Power+	Script_Prefab_Player1.Speed+	Script_Prefab_Player1.Health+	Script_Prefab_Player1.Stamina+	Script_Prefab_Player1.Defense;
		TotalStartStrength.text = ((int)(Total_Strenth/10)).ToString ();
		TotalEndStrength.text = ((int)(Total_Strenth)).ToString();

        if(!ES2.Exists("ALL_MY_FIGHTERS.txt?tag=" + Script_Prefab_Player1.Name) && Script_Prefab_Player1.ChallengeUnlock == true)
        {

        }
      

        Script_Prefab_Player1.Fighting_Style();

		Script_Prefab_Player1.Weight_Classes();

		// The old preview is destroyed before the new one is spawned, so only one model stands at
		// the anchor.
		if(PreviousPlayer1GO)
		{
			Destroy(PreviousPlayer1GO);
		}

		GameObject CurrentFighter = Instantiate(Resources.Load("PrefabMeshes/" + Script_Prefab_Player1.Prefab_MeshName, typeof(GameObject)), Player_GO.transform.position, Player_GO.transform.rotation) as GameObject;
		PreviousPlayer1GO = CurrentFighter;

		Transform Player1MeshTransform = TransformDeepChildExtension.FindDeepChild (CurrentFighter.transform, "Mesh");
      
        // Model scale follows the screen aspect relative to 16:9. It is 30 at 16:9, and at 4:3 it
        // is 30 / (16/9) * (4/3) = 22.5 on each axis.
        float minScreenResFloat = 16f / 9f;
        float currentResFloat = (float)Screen.width / (float)Screen.height;
        Vector3 minScreenResVector = new Vector3(30, 30, 30);

        CurrentFighter.transform.localScale = (minScreenResVector/ minScreenResFloat)* currentResFloat;

        ChangeTextures(Player1MeshTransform.GetComponent<SkinnedMeshRenderer>(), Script_Prefab_Player1, CurrentFighter);
	
		// The preview runs the SelectionAnimP1 controller. After parenting, Rebind on the anchor's
		// Animator rebinds its animated properties to the changed hierarchy.
		CurrentFighter.GetComponent<Animator>().runtimeAnimatorController = Resources.Load ("SelectionAnimP1",typeof(RuntimeAnimatorController)) as RuntimeAnimatorController;
		CurrentFighter.GetComponent<Animator> ().enabled = true;
		CurrentFighter.transform.SetParent (Player_GO.transform);
		Player_GO.GetComponent<Animator> ().Rebind ();

		// Destroying the throwaway stats instance last leaves only the dressed model in the scene.
		Destroy (PreviousFighter);
	}

	/// <summary>
	/// Steps one fighter back, wrapping from 0 to the last index (with three fighters, 0 becomes
	/// 2), then rebuilds the preview; an empty list is left untouched.
	/// </summary>
	public void SwipeLeft()
	{
		if (AllAvaibleFighters.Count == 0)
			return;
		Player1Counter--;

		if(Player1Counter<0)
		{
			Player1Counter=AllAvaibleFighters.Count -1;
		}
		CreatePlayer1(AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name,Player1GO);
	}

	/// <summary>
	/// Steps one fighter forward, wrapping from the last index back to 0.
	/// </summary>
	public void SwipeRight()
	{
		if (AllAvaibleFighters.Count == 0)
			return;
		Player1Counter++;

		if(Player1Counter>AllAvaibleFighters.Count-1)
		{
			Player1Counter=0;
		}
		CreatePlayer1(AllAvaibleFighters[Player1Counter].GetComponent<FighterStats>().Name,Player1GO);
	}
}
