/*
 * Runs a shop page that sells ability points for gold. The swipe methods step a shared index
 * through two parallel lists of prices and point amounts, wrapping at either end, and refresh the
 * price and count labels. The buy method then charges the price at that index and adds the
 * matching points to the saved total.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Abilities_Store : MonoBehaviour
{
	public GameObject AbillityPointss_GO;
	
	/// <summary>
	/// Parallel to AbillityPointss: entry i is the gold price of the bundle holding
	/// AbillityPointss[i] points, so both lists need the same length.
	/// </summary>
	public List<int> AbillityPoints_Prices = new List<int>();	
	public List<int> AbillityPointss = new List<int>();
	
	public GameObject Gold_GO;
	public GameObject Global_Silver;
	public GameObject BeepSoundGO;
	
	public Text AbillityPoints_Count_Text;
	
	public Text AbillityPoints_Price_Text;
	
	/// <summary>
	/// The index shared by swiping and buying; it starts at 0.
	/// </summary>
	int Swipe_Counter;
	
	public GameObject GlobalAbilitesGO;
	
	public void Activate_Visual_Store()
	{
		AbillityPointss_GO.SetActive(true);
	
	}
	
	public void SwipeLeftAbillityPointss()
	{
	Swipe_Counter--;
		
			if(Swipe_Counter<0)
			{
			 	Swipe_Counter = AbillityPoints_Prices.Count - 1;
			}
		
		if(AbillityPoints_Prices.Count>0)
		{
		
			AbillityPoints_Price_Text.text = AbillityPoints_Prices[Swipe_Counter].ToString();	
			AbillityPoints_Count_Text.text = "X" + AbillityPointss[Swipe_Counter].ToString();	
		
			
		}			
		
					
	}
	
	public void SwipeRightAbillityPointss()
	{
		Swipe_Counter++;
		
			// Wraps past the last entry back to 0: with three prices, index 2 becomes 3 and resets
			// to 0.
			if(Swipe_Counter>AbillityPoints_Prices.Count-1)
			{
			Swipe_Counter = 0;
			}
		
		if(AbillityPoints_Prices.Count>0)
		{
		
			AbillityPoints_Price_Text.text = AbillityPoints_Prices[Swipe_Counter].ToString();	
			AbillityPoints_Count_Text.text = "X" + AbillityPointss[Swipe_Counter].ToString();	
		}			
		
					
	}
	
	
	public void BuyThisAbillityPoints()
	{
		int Gold = ObscuredPrefs.GetInt ("Gold");
		
		if(Gold>= AbillityPoints_Prices[Swipe_Counter])
		{
		
		Gold_GO.GetComponent<GlobalGoldScript>().CalcGold(AbillityPoints_Prices[Swipe_Counter]);
		
		int NewAbillityPoints = ObscuredPrefs.GetInt ("AbillityPoints");
		
		NewAbillityPoints = NewAbillityPoints + AbillityPointss[Swipe_Counter];

		ObscuredPrefs.SetInt("AbillityPoints",NewAbillityPoints);
		
		GlobalAbilitesGO.GetComponent<GlobalAbillityPoints>().CalcAbillityPoints(0);
	
		GetComponent<PlaySingleAudio>().SucessSound();
		}
		else
		{
		
		// With too little gold, this plays the beep object's sound instead, and nothing is
		// charged.
		BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
		
		}
	}
	
	
	
}
