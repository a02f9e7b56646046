/*
 * Runs a tattoo shop. It lists every prefab under Resources/TattoosPrefab whose SkinScript is not
 * marked AvaibleByStart and has no ownership record in ALL_MY_TATTOO.txt. The swipe methods move
 * SwipeCounterTattoo with wrap-around, show the gold price when one is set and the silver price
 * otherwise, and put the tattoo texture on TattooMesh. BuyThisTattoo charges gold or silver,
 * records ownership, removes the item and shows the one now in that slot. When the list is or
 * becomes empty, Hide_Show_GOS swaps the visible objects instead.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Tattoo_Store : MonoBehaviour {

	/// <summary>
	/// Holds the last loaded ownership record and carries over between loop passes; it changes only
	/// when a record exists for the current tattoo.
	/// </summary>
	string SavedString;

    public GameObject Tattoo_GO;
    public GameObject[] Hide;
    public GameObject[] Show;
	/// <summary>
	/// Index of the tattoo on show in ALL_AvaibleTattoo.
	/// </summary>
	int SwipeCounterTattoo;
	public MeshRenderer TattooMesh;
	public GameObject Gold_GO;
	public GameObject Global_Silver;
	public GameObject BeepSoundGO;
	public Text Short_Price_Text_Gold;
    public Text Short_Price_Text_Silver;
	public List<GameObject> ALL_Tattoo_Prefab = new List<GameObject>();
	public List<GameObject> ALL_AvaibleTattoo = new List<GameObject>();

	void Start () 
	{
		Object[] Tattoos= Resources.LoadAll("TattoosPrefab");

		for(int i=0; i<Tattoos.Length; i++)
		{
			ALL_Tattoo_Prefab.Add(Tattoos[i] as GameObject);
		}

		for (int i=0; i<ALL_Tattoo_Prefab.Count; i++) 
		{
			string tempString=ALL_Tattoo_Prefab[i].GetComponent<SkinScript>().NameString;
		
			if(ES2.Exists("ALL_MY_TATTOO.txt?tag=" + ALL_Tattoo_Prefab[i].GetComponent<SkinScript>().NameString))
			{
				SavedString=ES2.Load<string>("ALL_MY_TATTOO.txt?tag=" + ALL_Tattoo_Prefab[i].GetComponent<SkinScript>().NameString);
			}

			// An owned tattoo, whose record equals its name, is skipped, and a tattoo marked
			// AvaibleByStart is never listed.
			if(tempString==SavedString)
			{
				
			}
			else if(ALL_Tattoo_Prefab[i].GetComponent<SkinScript>().AvaibleByStart==false && tempString!=SavedString)
			{
				ALL_AvaibleTattoo.Add(ALL_Tattoo_Prefab[i]);
			}
		}

		// In Multiplayer mode the store opens itself at start.
		if (ES2.Load<string>("Current_GameMode.txt?tag=Name") == "Multiplayer") 
		{
			Activate_Visual_Store();
		}

	}

	public void Activate_Visual_Store()
	{
        Tattoo_GO.SetActive(true);

        // Starting from index 0, SwipeLeftTattoo wraps to the last entry, so the last listed
        // tattoo is shown first.
        if (ALL_AvaibleTattoo.Count > 0)
        {
            SwipeLeftTattoo();
        }
        else
        {
            Hide_Show_GOS();
        }
	}


    /// <summary>
    /// Turns on every Show object and turns off every Hide object; each caller uses it when there
    /// is nothing to sell.
    /// </summary>
    void Hide_Show_GOS()
    {
        for (int i = 0; i < Show.Length; i++)
        {
            Show[i].SetActive(true);
        }

        for (int i = 0; i < Hide.Length; i++)
        {
            Hide[i].SetActive(false);
        }
    }

	public void SwipeLeftTattoo()
	{
		SwipeCounterTattoo--;
		
		// With an empty list the wrap sets the counter to -1, and the else branch below runs
		// instead of any indexing.
		if(SwipeCounterTattoo<0)
		{
			SwipeCounterTattoo=ALL_AvaibleTattoo.Count-1;
		}

        if (ALL_AvaibleTattoo.Count > 0)
        {
            //Checking if the price is in gold or silver
            if (ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Gold_PriceInt > 0)
            {
                Short_Price_Text_Gold.text = ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Gold_PriceInt.ToString();
                Short_Price_Text_Silver.gameObject.SetActive(false);
                Short_Price_Text_Gold.gameObject.SetActive(true);
            }
            else
            {
                Short_Price_Text_Silver.text = ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Silver_PriceInt.ToString();
                Short_Price_Text_Gold.gameObject.SetActive(false);
                Short_Price_Text_Silver.gameObject.SetActive(true);
            }

            // The texture is loaded from Resources/Tattoos by NameString and goes in the
            // _Overlay_copy slot of TattooMesh's first material.
            TattooMesh.materials[0].SetTexture("_Overlay_copy", Resources.Load("Tattoos/" + ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().NameString) as Texture);
        }
        else
        {
            Hide_Show_GOS();
        }
	}


	public void SwipeRightTattoo()
	{
		SwipeCounterTattoo++;
		
		if(SwipeCounterTattoo>ALL_AvaibleTattoo.Count-1)
		{
			SwipeCounterTattoo=0;
		}

        if (ALL_AvaibleTattoo.Count > 0)
        {
            //Checking if the price is in gold or silver
            if (ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Gold_PriceInt > 0)
            {
                Short_Price_Text_Gold.text = ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Gold_PriceInt.ToString();
                Short_Price_Text_Silver.gameObject.SetActive(false);
                Short_Price_Text_Gold.gameObject.SetActive(true);
            }
            else
            {
                Short_Price_Text_Silver.text = ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Silver_PriceInt.ToString();
                Short_Price_Text_Gold.gameObject.SetActive(false);
                Short_Price_Text_Silver.gameObject.SetActive(true);
            }
            TattooMesh.materials[0].SetTexture("_Overlay_copy", Resources.Load("Tattoos/" + ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().NameString) as Texture);
        }
        else
        {
            Hide_Show_GOS();
        }
	}

	/// <summary>
	/// Needs a non-empty list, since it indexes without a count check. A non-zero gold price takes
	/// priority, otherwise silver is used, and if both prices are 0 nothing happens. The balance
	/// must be at least the price.
	/// </summary>
	public void BuyThisTattoo()
	{
		int CurrentGold=ObscuredPrefs.GetInt("Gold");
		int CurrentSilver=ObscuredPrefs.GetInt("Silver");

		if (ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Gold_PriceInt != 0)
		{
			if(CurrentGold >= ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Gold_PriceInt)
			{
				
				Gold_GO.GetComponent<GlobalGoldScript>().CalcGold(ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Gold_PriceInt);
				
				ES2.Save(ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().NameString, "ALL_MY_TATTOO.txt?tag=" + ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().NameString);
				
				// Removing the item and stepping back before SwipeRightTattoo steps forward leaves
				// the counter on the same slot. With [A,B,C] and B bought, the list becomes [A,C]
				// and C is shown; buying C from slot 2 wraps to A.
				ALL_AvaibleTattoo.RemoveAt(SwipeCounterTattoo);
				
				SwipeCounterTattoo--;

                if(ALL_AvaibleTattoo.Count>0)
                {
				    SwipeRightTattoo();
                }
                else
                {
                    Hide_Show_GOS();
                }

				GetComponent<PlaySingleAudio>().SucessSound();
			}
			else
			{
				BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
			}
		}
		else if (ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Silver_PriceInt != 0)
		{
			if(CurrentSilver >= ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Silver_PriceInt)
			{
				
				Global_Silver.GetComponent<GlobalExpScript>().CalcSilver(ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().Silver_PriceInt);
				
				ES2.Save(ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().NameString, "ALL_MY_TATTOO.txt?tag=" + ALL_AvaibleTattoo[SwipeCounterTattoo].GetComponent<SkinScript>().NameString);
				
				ALL_AvaibleTattoo.RemoveAt(SwipeCounterTattoo);
				
				SwipeCounterTattoo--;
				
                if (ALL_AvaibleTattoo.Count > 0)
                {
                    SwipeRightTattoo();
                }
                else
                {
                    Hide_Show_GOS();
                }

                GetComponent<PlaySingleAudio>().SucessSound();
			}
			else
			{
				
				BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
			}
		}
	}

}
