/*
 * Manages boost points. A shared pool is kept in the ObscuredPrefs key "Boosts" and shown in this
 * object's Text. Separately, the boosts applied to the current fighter are saved with ES2 under
 * the Player1 name, capped at 10. Add_Boost_Points moves one point from the pool to the fighter,
 * saves the new count, and then calls CalcAndShow_Boosts. That method redraws the fighter's stats
 * with the applied and permanent boosts added as percentages.
 */
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class Boosts : MonoBehaviour {

	/// <summary>
	/// Cached pool size, read by Add_Boost_Points; Start and CalcBoost keep it current.
	/// </summary>
	int CurrentBoost;

	public Text Power_Text;
	public Text Health_Text;
	public Text Speed_Text;
	public Text Stamina_Text;
	public Text Defence_Text;
    public Text TotalStrength_Text;


	public GameObject UI_SequenceGO;

	public GameObject Boost_Flash_Light_GO;

	public GameObject UnlockBorder_GO;

	int ExtraBoosts;
	FighterStats Script_Prefab_Player1;


	public GameObject SelectionScript;


    public GameObject InfoBorder;

    int Load_All_Boosts;




	void Start ()
	{

		CurrentBoost = ObscuredPrefs.GetInt("Boosts");


		GetComponent<Text>().text = CurrentBoost.ToString(string.Empty);
	}

	/// <summary>
	/// Reloads the stored pool before adding, so changes saved elsewhere are not overwritten. A
	/// negative addBoost subtracts, and there is no lower bound.
	/// </summary>
	public void CalcBoost (int addBoost) {

	
		CurrentBoost = ObscuredPrefs.GetInt("Boosts");



		CurrentBoost = CurrentBoost + addBoost;
		
		
		GetComponent<Text>().text = CurrentBoost.ToString(string.Empty);
		
		
		
		ObscuredPrefs.SetInt("Boosts", CurrentBoost);

	}




	/// <summary>
	/// Redraws the stats only when the fighter has a saved ES2 boost count; otherwise the texts
	/// stay unchanged.
	/// </summary>
	public void CalcAndShow_Boosts()
	{
	    
        if (ES2.Exists(ObscuredPrefs.GetString("Player1")+".txt?tag=Boosts")== true){

				
				
				int Boost = ES2.Load<int>(ObscuredPrefs.GetString("Player1")+".txt?tag=Boosts");



           
            // The fighter comes from whichever of SelectionScene, Load_Career_Fighters or Career
            // sits on SelectionScript. If several are present, the last one checked wins.
            if(SelectionScript.GetComponent<SelectionScene>())
            {
                Script_Prefab_Player1 = SelectionScript.GetComponent<SelectionScene>().Script_Prefab_Player1;

            }
            if(SelectionScript.GetComponent<Load_Career_Fighters>())
            {

                Script_Prefab_Player1 = SelectionScript.GetComponent<Load_Career_Fighters>().Script_Prefab_Player1;

            }
            if(SelectionScript.GetComponent<Career>())
            {
                Script_Prefab_Player1 = SelectionScript.GetComponent<Career>().Script_Prefab_Player1;

            }



 			var PermanentBoost = ObscuredPrefs.GetInt("PermanentBoost" + Script_Prefab_Player1.Name);



            // Each stat is base + base*Boost/100 + base*PermanentBoost/100, with 100f keeping the
            // fractions until the "0" format rounds. For example, Health 80 with Boost 3 and
            // PermanentBoost 5 gives 80 + 2.4 + 4 = 86.4, shown as "86".
            Health_Text.text = (Script_Prefab_Player1.Health + Script_Prefab_Player1.Health * Boost / 100f + Script_Prefab_Player1.Health * PermanentBoost / 100f).ToString("0");
            Stamina_Text.text = (Script_Prefab_Player1.Stamina + Script_Prefab_Player1.Stamina * Boost / 100f + Script_Prefab_Player1.Stamina * PermanentBoost / 100f).ToString("0");
            Power_Text.text = (Script_Prefab_Player1.Power + Script_Prefab_Player1.Power * Boost / 100f + Script_Prefab_Player1.Power * PermanentBoost / 100f).ToString("0");
            Defence_Text.text = (Script_Prefab_Player1.Defense + Script_Prefab_Player1.Defense * Boost / 100f + Script_Prefab_Player1.Defense * PermanentBoost / 100f).ToString("0");
            Speed_Text.text = (Script_Prefab_Player1.Speed + Script_Prefab_Player1.Speed * Boost / 100f + Script_Prefab_Player1.Speed * PermanentBoost / 100f).ToString("0");
         
            // The total is built from unrounded values, so it can differ from the sum of the shown
            // texts: two stats of 86.4 each show 86 and 86, but the total reads 173.
            TotalStrength_Text.text = (Script_Prefab_Player1.Health
	                                          + Script_Prefab_Player1.Stamina 
	                                          + Script_Prefab_Player1.Power
	                                          + Script_Prefab_Player1.Defense 
	                                          + Script_Prefab_Player1.Speed
	                                          + Script_Prefab_Player1.Health * Boost / 100f
	                                          + Script_Prefab_Player1.Stamina * Boost / 100f
	                                          + Script_Prefab_Player1.Power * Boost / 100f
	                                          + Script_Prefab_Player1.Defense * Boost / 100f
	                                          + Script_Prefab_Player1.Speed * Boost / 100f
	                                          + Script_Prefab_Player1.Health * PermanentBoost / 100f
	                                          + Script_Prefab_Player1.Stamina * PermanentBoost / 100f
	                                          + Script_Prefab_Player1.Power * PermanentBoost / 100f
	                                          + Script_Prefab_Player1.Defense * PermanentBoost / 100f
	                                          + Script_Prefab_Player1.Speed * PermanentBoost / 100f
	                                         ).ToString("0");
            
				
				
				
				
				
			}
	}



	/// <summary>
	/// Load_All_Boosts is the fighter's saved count, or 0 if nothing is saved. Boosting needs a
	/// pool above 0 and fewer than 10 boosts already applied.
	/// </summary>
	public void Add_Boost_Points()
	{


        if (ES2.Exists(ObscuredPrefs.GetString("Player1")+".txt?tag=Boosts")== true){



			 Load_All_Boosts = ES2.Load<int>(ObscuredPrefs.GetString("Player1")+".txt?tag=Boosts");


		}

		else 
		{
			Load_All_Boosts = 0;
		}

		if (CurrentBoost > 0 && Load_All_Boosts < 10)
		{
		 
			// Nothing happens if UnlockBorder_GO is unassigned. If the border is visible, only the
			// success sound plays.
			if (UnlockBorder_GO)
			{
		 
				if (UnlockBorder_GO.activeSelf == false)
					{

				Boost_Flash_Light_GO.SetActive(true);
				Boost_Flash_Light_GO.GetComponent<Animator>().Play("ColorFlash");



                    var PlayerName = ObscuredPrefs.GetString("Player1");
                    
                    
                    
                    ExtraBoosts = 0;
                    
                    
                    if (ES2.Exists(PlayerName+".txt?tag=Boosts")== true){
                
                        
                        
                        ExtraBoosts = ES2.Load<int>(PlayerName+".txt?tag=Boosts");
                        
                        
                    }
                    
                    
                    
                    
                    
                    ExtraBoosts = ExtraBoosts + 1;
                    
                    
                    
                    // The pool is decremented and the new fighter count is saved before
                    // CalcAndShow_Boosts reads ES2, so a pool of 4 with 2 applied becomes a pool
                    // of 3 with 3 applied.
                    CalcBoost(-1);
                    
                    ES2.Save(ExtraBoosts

                        , PlayerName+".txt?tag=Boosts");


                    CalcAndShow_Boosts();
                    
                  
					UI_SequenceGO.GetComponent<UI_Sequence> ().BlizzardFunc ();

				}
				else{



                    GetComponent<PlaySingleAudio>().SucessSound();
				
			}
		
			}
		
		}

		else 	{

			// This branch runs when the pool is empty or the cap is reached. The info border opens
			// only at exactly 10 applied; otherwise only the sound plays.
			if ( Load_All_Boosts == 10)
			{
				InfoBorder.SetActive(true);
			}

            GetComponent<PlaySingleAudio>().SucessSound();
		
		}


	}
}
