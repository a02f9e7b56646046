/*
 * Runs a ticket shop in which Ticket_Prices and Tickets are parallel lists: the same index gives a
 * bundle's silver price and the number of training tickets it adds. Swipes move Swipe_Counter with
 * wrap-around and update both texts, and BuyThisTicket pays in silver and adds the bundle to the
 * TrainingTickets count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class TicketScript : MonoBehaviour {


    public GameObject Tickets_GO;
	int Swipe_Counter;
	public GameObject Gold_GO;
	public GameObject Global_Silver;
	public GameObject BeepSoundGO;
	public Text Ticket_Count_Text;
    public Text Ticket_Price_Text;
	public List<int> Ticket_Prices = new List<int>();
    /// <summary>
    /// Must have at least as many entries as Ticket_Prices, since both are read with Swipe_Counter.
    /// </summary>
    public List<int> Tickets = new List<int>();

	void Start () 
	{
    
	}

	public void Activate_Visual_Store()
	{
        Tickets_GO.SetActive(true);
    }

    public void SwipeLeftTickets()
    {
        Swipe_Counter--;

        if (Swipe_Counter < 0)
        {
            Swipe_Counter = Ticket_Prices.Count - 1;
        }

        if (Ticket_Prices.Count > 0)
        {
            Ticket_Price_Text.text = Ticket_Prices[Swipe_Counter].ToString();
            Ticket_Count_Text.text ="X"+Tickets[Swipe_Counter].ToString();
        }
    }

    public void SwipeRightTickets()
    {
        Swipe_Counter++;

        if (Swipe_Counter > Ticket_Prices.Count - 1)
        {
            Swipe_Counter = 0;
        }

        if (Ticket_Prices.Count > 0)
        {
            Ticket_Price_Text.text = Ticket_Prices[Swipe_Counter].ToString();
            Ticket_Count_Text.text = "X" + Tickets[Swipe_Counter].ToString();
        }
    }

    public void BuyThisTicket()
	{
		int CurrentSilver=ObscuredPrefs.GetInt("Silver");

		// Silver must be at least the price. With 5 saved tickets, buying a bundle of 10 stores
		// 15.
		if (CurrentSilver >= Ticket_Prices[Swipe_Counter])
		{
			
			Global_Silver.GetComponent<GlobalExpScript>().CalcSilver(Ticket_Prices[Swipe_Counter]);
			int ExistingTickers=ObscuredPrefs.GetInt("TrainingTickets");
            ExistingTickers += Tickets[Swipe_Counter];
            
            ObscuredPrefs.SetInt("TrainingTickets", ExistingTickers);

            GetComponent<PlaySingleAudio>().SucessSound();
		}
		else
		{
			
			BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
		}
		}

}
