using UnityEngine;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine.UI;

public class Hair_Store : MonoBehaviour {

    //Hairs Store
    string SavedString;
    public GameObject Hairs_GO;
    public GameObject[] Hide;
    public GameObject[] Show;
    int SwipeCounterHairs;
    public List<GameObject> ALL_Hairs_Prefab = new List<GameObject>();
    public List<GameObject> ALL_AvaibleHairs = new List<GameObject>();
    public Transform HeadPlayer1Bone;

    //Gold Silver
    public GameObject Gold_GO;
    public GameObject Global_Silver;

    //Beep
    public GameObject BeepSoundGO;

    //Short Price Text
    public Text Short_Price_Text_Gold;
    public Text Short_Price_Text_Silver;


    // Use this for initialization
    void Start() 
    {
        //Resources Ordner mit dem Model
        Object[] Prefabs = Resources.LoadAll("HairsPrefab");
        // Every asset under Resources/HairsPrefab has to be a GameObject with a SkinScript,
        // because the loop below reads SkinScript from each entry.
        for (int i = 0; i < Prefabs.Length; i++)
            ALL_Hairs_Prefab.Add(Prefabs[i] as GameObject);

        //item parsen
        for (int i = 0; i < ALL_Hairs_Prefab.Count; i++)
        {
            // A hair counts as owned when the string saved under its NameString tag equals that
            // NameString. Only hairs that are neither AvaibleByStart nor owned go into
            // ALL_AvaibleHairs, the buyable list.
            string ToCheckHairs = ALL_Hairs_Prefab[i].GetComponent<SkinScript>().NameString;

            //das gespeicherte item laden
            if (ES2.Exists("ALL_MY_HAIRS.txt?tag=" + ALL_Hairs_Prefab[i].GetComponent<SkinScript>().NameString))
                SavedString = ES2.Load<string>("ALL_MY_HAIRS.txt?tag=" + ALL_Hairs_Prefab[i].GetComponent<SkinScript>().NameString);

            //wenn das save file im hair store vorhanden ist..brauen wir nichts mehr zu speichern
            if (ToCheckHairs == SavedString)
            {
            }

            //einmal * Kaufen
            if (ALL_Hairs_Prefab[i].GetComponent<SkinScript>().AvaibleByStart == false && ToCheckHairs != SavedString)
                ALL_AvaibleHairs.Add(ALL_Hairs_Prefab[i]);
        }

        //echt da zu
        if (ES2.Load<string>("Current_GameMode.txt?tag=Name") == "Multiplayer")
        {
            // The store opens on its own only when the saved game mode is exactly "Multiplayer".
            Activate_Visual_Store();
        }
    }


    // ##### aktiviere Visual Store. Der Store richtet sich nach den avaibaleHairs Chars #####
    public void Activate_Visual_Store()
    {
        //was anzeiten
        Hairs_GO.SetActive(true);
        // With no buyable hair left, the Show objects are turned on and the Hide objects off
        // instead of previewing a hair.
        if (ALL_AvaibleHairs.Count > 0)
        {
            // On the first open the counter is 0, so the left swipe takes it to -1 and wraps it to
            // the last entry. For example, with 4 hairs it opens on index 3.
            SwipeLeftHairs();
        }
        else
            Hide_Show_GOS();
    }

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

    public void SwipeLeftHairs()
    {
        // Going below 0 wraps to Count - 1. On an empty list that gives -1, and the else branch
        // handles it without indexing.
        SwipeCounterHairs--;

        //noch bei den verfügbaren Kartern
        if (SwipeCounterHairs < 0)
            SwipeCounterHairs = ALL_AvaibleHairs.Count - 1;

        //falls min ein chars vorhanden ist
        if (ALL_AvaibleHairs.Count > 0)  
        {
            //Preis anzeigen..Gold oder Silber
            if (ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Gold_PriceInt > 0)
            {
                // A gold price above 0 wins, and the silver price is shown otherwise, even when it
                // is 0.
                Short_Price_Text_Gold.text = ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Gold_PriceInt.ToString();
                Short_Price_Text_Silver.gameObject.SetActive(false);
                Short_Price_Text_Gold.gameObject.SetActive(true);
            }
            else
            {
                Short_Price_Text_Silver.text = ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Silver_PriceInt.ToString();
                Short_Price_Text_Gold.gameObject.SetActive(false);
                Short_Price_Text_Silver.gameObject.SetActive(true);
            }


            //alles Player Tripe Glocal verstecken, ausser wir sind beim gleichen geschlecht
            foreach (Transform child in HeadPlayer1Bone)
            {
                //was ein Reach zeig schon das aktuelle Hair   .....wegen rekt ans geschlecht ..beim wechsel muss jedesmal gecrecked werden
                //wenn Hairs Name im Chars Array ist...dann anzeige ja..sonst  Main Bone kind gleich aus
                if (child.name == ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().NameString)
                    child.gameObject.SetActive(true);
                else
                    child.gameObject.SetActive(false);
            }
        }
        else
            Hide_Show_GOS(); //nix vorhanden zb Lock 3D cast anzeigen

    }

    public void SwipeRightHairs()
    {
        // Going past the last entry wraps to 0. On an empty list Count - 1 is -1, so the counter
        // becomes 0 and nothing is indexed.
        SwipeCounterHairs++;

        //noch bei den verfügbaren Kartern
        if (SwipeCounterHairs > ALL_AvaibleHairs.Count - 1)
            SwipeCounterHairs = 0;

        //falls min ein chars vorhanden ist
        if (ALL_AvaibleHairs.Count > 0)
        {
            //Preis anzeigen..Gold oder Silber
            if (ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Gold_PriceInt > 0)
            {
                Short_Price_Text_Gold.text = ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Gold_PriceInt.ToString();
                Short_Price_Text_Silver.gameObject.SetActive(false);
                Short_Price_Text_Gold.gameObject.SetActive(true);
            }
            else
            {
                Short_Price_Text_Silver.text = ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Silver_PriceInt.ToString();
                Short_Price_Text_Gold.gameObject.SetActive(false);
                Short_Price_Text_Silver.gameObject.SetActive(true);
            }

            
            //alles Player Tripe Glocal verstecken, ausser wir sind beim gleichen geschlecht
            foreach (Transform child in HeadPlayer1Bone)
            {
                //was ein Reach zeig schon das aktuelle Hair   .....wegen rekt ans geschlecht ..beim wechsel muss jedesmal gecrecked werden
                //wenn Hairs Name im Chars Array ist...dann anzeige ja..sonst  Main Bone kind gleich aus
                if (child.name == ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().NameString)
                    child.gameObject.SetActive(true);
                else
                    child.gameObject.SetActive(false);
            }
        }
        else
            Hide_Show_GOS(); //nix vorhanden zb Lock 3D cast anzeigen
    }

    //##########Funktion zum Kaufen #####
    public void BuyThisHair()
    {
        //Get Glocal Player Prefs Gold
        var GetGold = ObscuredPrefs.GetInt("Gold");
        // This must only be called while ALL_AvaibleHairs is not empty, because SwipeCounterHairs
        // is used as an index without a check.
        var GetSilver = ObscuredPrefs.GetInt("Silver");

        //Gold  GO
        if (ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Gold_PriceInt != 0)
        {
            if (GetGold >= ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Gold_PriceInt)
            {
                // The price goes to CalcGold before the purchase is saved under the hair's
                // NameString tag. That saved tag is what Start uses to leave the hair out of the
                // list next time.
                Gold_GO.GetComponent<GlobalGoldScript>().CalcGold(ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Gold_PriceInt);//dem Spieler den preis abziehen
                //wir speichern auch bei Gold,falls er es vor und nach den Match wählen kann...muss die generell gerafft sein...
                ES2.Save(ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().NameString, "ALL_MY_HAIRS.txt" + "?tag=" + ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().NameString);//Save Data

                // Removing the entry and then stepping back and right leaves the counter where it
                // was, so the next hair slides into view. With 3 hairs, buying index 1 shows the
                // former index 2. Buying index 2 wraps to 0. Buying the only hair ends in
                // Hide_Show_GOS.
                ALL_AvaibleHairs.RemoveAt(SwipeCounterHairs);
                SwipeCounterHairs--;
                SwipeRightHairs();

                //feedback
                GetComponent<PlaySingleAudio>().SucessSound();
            }
            else
            {
                //error kein Geld
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
            }
        }

        //Silver
        else if (ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Silver_PriceInt != 0)
        {
            // Silver is only used when the gold price is 0. When both prices are 0, nothing is
            // bought and no sound plays.
            if (GetSilver >= ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Silver_PriceInt)
            {
                Global_Silver.GetComponent<GlobalExpScript>().CalcSilver(ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().Silver_PriceInt);
                ES2.Save(ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().NameString, "ALL_MY_HAIRS.txt" + "?tag=" + ALL_AvaibleHairs[SwipeCounterHairs].GetComponent<SkinScript>().NameString);//Save Data

                ALL_AvaibleHairs.RemoveAt(SwipeCounterHairs);
                SwipeCounterHairs--;
                SwipeRightHairs();

                //feedback
                GetComponent<PlaySingleAudio>().SucessSound();
            }
            else
            {
                //error kein Geld
                BeepSoundGO.GetComponent<PlaySingleAudio>().SucessSound();
            }
        }
    }


}//last
