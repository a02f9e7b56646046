/*
 * Sells fighting-style coaches for gold. Start rebuilds ownership from ES2 tags keyed by each
 * style's name, marks owned coaches and hides their buy objects. Buy_Coach_Store checks ownership
 * and the gold balance, and on success deducts the price, saves the ES2 tag and updates the same
 * flags and objects.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;

public class BuyCoach : MonoBehaviour {
   public GameObject GlobalGoldGO;
   public GameObject BeepSoundGO;
   public List<GameObject> AllSyles = new List<GameObject>();
   /// <summary>
   /// Filled by Add in Start, so indices match AllSyles only if it starts empty.
   /// </summary>
   public List<bool> Owned_Coach = new List<bool>();
   public List<GameObject> OwnedText = new List<GameObject>();
   public List<GameObject> Coaches = new List<GameObject>();

   void Start(){
      // AllSyles, OwnedText and Coaches must be index-aligned.
      for (int i = 0; i < AllSyles.Count; i++) {
         if (ES2.Exists ("ALL_MY_COACHES.txt?tag=" + AllSyles [i].name)) {
            Owned_Coach.Add (true);
            OwnedText [i].SetActive (true);
            Coaches [i].SetActive (false);
         } else {
            Owned_Coach.Add (false);
         }
      }
   }

   public void Buy_Coach_Store(int CoachInt){
      if(!Owned_Coach[CoachInt]){
         int Golden = ObscuredPrefs.GetInt("Gold");
         // The price field is SilverPrice, but the amount is taken from "Gold".
         if(Golden >= AllSyles[CoachInt].GetComponent<Fighting_Styles>().SilverPrice){
            Golden-= AllSyles[CoachInt].GetComponent<Fighting_Styles>().SilverPrice;
            ObscuredPrefs.SetInt("Gold",Golden);
            GlobalGoldGO.GetComponent<GlobalGoldScript> ().CalcGold (0);
            GetComponent<PlaySingleAudio> ().SucessSound ();
            Coaches [CoachInt].SetActive (false);
            Debug.Log ("Save: "+AllSyles[CoachInt].GetComponent<Fighting_Styles>().name);
            // The saved tag is what Start checks on the next load.
            ES2.Save (AllSyles [CoachInt].name, "ALL_MY_COACHES.txt?tag=" + AllSyles [CoachInt].name);
            Owned_Coach [CoachInt] = true;
            OwnedText [CoachInt].SetActive (true);
         }else{
            BeepSoundGO.GetComponent<PlaySingleAudio> ().SucessSound ();
         }
      }else{
         // Buying a coach that is already owned plays the beep.
         BeepSoundGO.GetComponent<PlaySingleAudio> ().SucessSound ();
      }
   }
}
