/*
 * Runs a swipeable boost shop. The two swipe methods move one wrapping index through the parallel
 * price and quantity lists and refresh the two HUD texts. BuyThisBoost uses that same index to
 * charge the player and credit boosts. Swipe_Counter starts at 0, and the texts only change after
 * the first swipe.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class Boost_Script_Store : MonoBehaviour {
   public GameObject Boosts_GO;
   /// <summary>
   /// Shared index into both Boost_Prices and Boosts, so the two lists must be the same length and
   /// in the same order.
   /// </summary>
   int Swipe_Counter;
   public GameObject Gold_GO;
   public GameObject Global_Silver;
   public GameObject BeepSoundGO;
   //HUD
   public Text Boost_Count_Text;
   public Text Boost_Price_Text;
   public List<int> Boost_Prices = new List<int>();
   public List<int> Boosts = new List<int>();
   public GameObject Global_BoostGO;


   public void Activate_Visual_Store() {
      Boosts_GO.SetActive (true);
   }

   public void SwipeLeftBoosts(){
      Swipe_Counter --;
      // Wraps backwards. With 3 prices, going left from 0 gives -1, which becomes 2. With an empty
      // list the counter becomes -1 and the guard below skips the texts.
      if (Swipe_Counter < 0) {
         Swipe_Counter = Boost_Prices.Count - 1;
      }
      if (Boost_Prices.Count > 0) {
         Boost_Price_Text.text = Boost_Prices [Swipe_Counter].ToString (string.Empty);
         Boost_Count_Text.text = "X"+ Boosts [Swipe_Counter].ToString (string.Empty);
      }
   }

   public void SwipeRightBoosts(){
      Swipe_Counter ++;
      // Wraps forwards. With 3 prices, going right from 2 gives 3, which becomes 0.
      if (Swipe_Counter > Boost_Prices.Count - 1) {
         Swipe_Counter = 0;
      }
      if (Boost_Prices.Count > 0) {
         Boost_Price_Text.text = Boost_Prices [Swipe_Counter].ToString (string.Empty);
         Boost_Count_Text.text = "X"+ Boosts [Swipe_Counter].ToString (string.Empty);
      }
   }

   public void BuyThisBoost(){
      int AddSilver = ObscuredPrefs.GetInt ("Silver");
      // Needs a non-empty list, since it indexes directly. Silver is read from the obscured prefs,
      // not from the HUD.
      if (AddSilver >= Boost_Prices [Swipe_Counter]) {
         // Passes the price to CalcSilver, and then the pack size is added to the stored "Boosts"
         // total.
         Global_Silver.GetComponent<GlobalExpScript> ().CalcSilver (Boost_Prices [Swipe_Counter]);
         int AddBoost = ObscuredPrefs.GetInt ("Boosts");
         AddBoost += Boosts [Swipe_Counter];
         ObscuredPrefs.SetInt ("Boosts", AddBoost);
         // Called only after the new total is saved.
         Global_BoostGO.GetComponent<Boosts> ().CalcBoost (0);
         GetComponent<PlaySingleAudio> ().SucessSound ();
      } else {
         // Not enough silver plays the sound from BeepSoundGO instead of this object.
         BeepSoundGO.GetComponent<PlaySingleAudio> ().SucessSound ();
      }
   }
}
