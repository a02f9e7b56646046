/*
 * Drives a menu screen that shows a ladder of opponents for one of four weight classes, in either
 * a challenge mode or a tournament mode. On Start, and again from ChangeGameMode, CheckGameMode
 * loads the player's fighter prefab and builds the opponent list. It then reads the saved stage
 * into YourStageInt and unlocks, greys or animates the stage buttons to match. Challenge modes
 * order opponents by summed stats through SortFunction into ChallengeSorted_List. Tournament modes
 * build a three-round bracket from seven saved opponents, deciding later rounds with ClacWhoWin
 * and labelling them with CalcNames. StartChallenge later reads that shared state to save the
 * chosen opponent and load the next scene, and Reset_Challenge deletes the saved fighter and stage
 * for the current mode.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using CodeStage.AntiCheat.ObscuredTypes;

public class ChallengeScript : MonoBehaviour
{
    /// <summary>
    /// Prefab loaded from Resources under "Fighters/" plus the saved fighter name. Opponent lists
    /// are compared against it by reference to find and remove the player's own fighter.
    /// </summary>
    public GameObject YourFighter;
    /// <summary>
    /// Index of the stage the player has reached in the current mode. CheckGameMode overwrites it
    /// only when a saved stage key exists, so otherwise it keeps its previous value: 0 after
    /// ChangeGameMode, or the inspector value on the first Start. Tournament code only acts on 0, 1
    /// and 2.
    /// </summary>
    public int YourStageInt;

    public GameObject DummyFighter_LW;
    public GameObject DummyFighter_MW;
    public GameObject DummyFighter_HW;
    public GameObject DummyFighter_Rumble;

    /// <summary>
    /// Four mode icons, indexed 0 lightweight, 1 middleweight, 2 heavyweight and 3 rumble.
    /// ResetIcons greys all four, and CheckGameMode turns the active mode's icon white.
    /// </summary>
    public Image[] ChallengeImages;

    /// <summary>
    /// Object whose LoadLevel component ChangeGameMode uses to open a selection scene when no
    /// fighter is saved for the requested mode. StartDelay instead uses the LoadLevel on this same
    /// object.
    /// </summary>
    public GameObject LoadLevelGO;

    /// <summary>
    /// One star per challenge stage, indexed in parallel with Challenge_Btns_List. A star shows
    /// only for stages below YourStageInt.
    /// </summary>
    public List<GameObject> Stars_List = new List<GameObject>();

    /// <summary>
    /// Stage buttons, each with Image, Button and Animator components. Challenge modes touch one
    /// per opponent, so this list needs at least as many entries as the opponent list. Tournament
    /// modes use only entries 0 to 2.
    /// </summary>
    public List<GameObject> Challenge_Btns_List = new List<GameObject>();

    /// <summary>
    /// Bracket labels per round. Entry 0 of round one is the player, and entries 1 onward are the
    /// opponents in loaded order. CalcNames fills rounds two and three by index from the matching
    /// stage lists.
    /// </summary>
    public List<Text> Tournament_Stage1_Names = new List<Text>();
    public List<Text> Tournament_Stage2_Names = new List<Text>();
    public List<Text> Tournament_Stage3_Names = new List<Text>();

    /// <summary>
    /// Bracket contents rebuilt by each tournament case. Round one holds the player plus seven
    /// opponents, round two the player plus three pair winners, and round three the player plus one
    /// finalist. Entry 1 of each list is the player's opponent in that round.
    /// </summary>
    public List<GameObject> Tournament_Stage1_List = new List<GameObject>();
    public List<GameObject> Tournament_Stage2_List = new List<GameObject>();
    public List<GameObject> Tournament_Stage3_List = new List<GameObject>();

    /// <summary>
    /// Opponent pools per class. Challenge cases use the contents assigned in the scene, while
    /// tournament cases clear each pool and refill it from saved opponent names.
    /// </summary>
    public List<GameObject> Challange_Fighters_LW = new List<GameObject>();
    public List<GameObject> Challange_Fighters_MW = new List<GameObject>();
    public List<GameObject> Challange_Fighters_HW = new List<GameObject>();
    public List<GameObject> Challange_Fighters_Rumble = new List<GameObject>();

    /// <summary>
    /// Output of SortFunction, ordered by summed stats. StartDelay indexes it by the stage id of
    /// the pressed button, so it must be filled for the current mode before a challenge starts.
    /// </summary>
    public List<GameObject> ChallengeSorted_List = new List<GameObject>();

    /// <summary>
    /// Sets up the screen for whichever mode was saved last. A string matching no case in
    /// CheckGameMode leaves the scene as authored.
    /// </summary>
    private void Start()
    {
        string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
        CheckGameMode(GameModeString);
    }

    /// <summary>
    /// Called with the stage index of a pressed button. The work is deferred to a coroutine, so the
    /// save and the scene change happen one second later, and each call starts its own coroutine.
    /// </summary>
    public void StartChallenge(int StageID)
    {
        StartCoroutine(StartDelay(StageID));
    }
    /// <summary>
    /// After the delay, saves the chosen opponent's FighterStats.Name and the stage index, then
    /// loads the next scene. The mode is read again rather than passed in, so the mode saved at the
    /// moment the delay ends decides which branch runs. WaitForSeconds uses scaled time, so the
    /// wait lasts as long as Time.timeScale makes it.
    /// </summary>
    IEnumerator StartDelay(int StageID_Send)
    {
        yield return new WaitForSeconds(1f);
        string Current_GameMode = ES2.Load<string>("Current_GameMode.txt?tag=Name");

        // Challenge branch: the opponent is the entry of ChallengeSorted_List at the button's
        // index. The index must be below that list's count, for example stage 3 needs at least
        // four sorted fighters.
        if (Current_GameMode == "LW_Challenge")
        {
            ES2.Save<string>(ChallengeSorted_List[StageID_Send].GetComponent<FighterStats>().Name, "MY_Challange_Lightweight.txt?tag=MyOpponent");
            ObscuredPrefs.SetInt("My_Slected_Opponent_Stage", StageID_Send);
            GetComponent<LoadLevel>().LoadLevelFunc("Ch_Show_Fighter");
        }

        if (Current_GameMode == "MW_Challenge")
        {
            ES2.Save<string>(ChallengeSorted_List[StageID_Send].GetComponent<FighterStats>().Name, "MY_Challange_Middleweight.txt?tag=MyOpponent");
            ObscuredPrefs.SetInt("My_Slected_Opponent_Stage", StageID_Send);
            GetComponent<LoadLevel>().LoadLevelFunc("Ch_Show_Fighter");
        }

        if (Current_GameMode == "HW_Challenge")
        {
            ES2.Save<string>(ChallengeSorted_List[StageID_Send].GetComponent<FighterStats>().Name, "MY_Challange_Heavyweight.txt?tag=MyOpponent");
            ObscuredPrefs.SetInt("My_Slected_Opponent_Stage", StageID_Send);
            GetComponent<LoadLevel>().LoadLevelFunc("Ch_Show_Fighter");
        }

        if (Current_GameMode == "Rumble_Challenge")
        {
            ES2.Save<string>(ChallengeSorted_List[StageID_Send].GetComponent<FighterStats>().Name, "MY_Challange_Rumble.txt?tag=MyOpponent");
            ObscuredPrefs.SetInt("My_Slected_Opponent_Stage", StageID_Send);
            GetComponent<LoadLevel>().LoadLevelFunc("Ch_Show_Fighter");
        }

        // Tournament branch: the opponent is always entry 1 of the round list chosen by
        // YourStageInt, and StageID_Send is only stored. If YourStageInt is outside 0 to 2 no
        // opponent name is saved, but the stage is still stored and the scene still loads.
        if (Current_GameMode == "LW_Tournament")
        {
            if (YourStageInt == 0)
            {
                // Round one entry 1 is the first loaded opponent, whom the player meets directly
                // in the bracket.
                ES2.Save<string>(Tournament_Stage1_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Lightweight.txt?tag=MyOpponent");
            }
            if (YourStageInt == 1)
            {
                // Round two entry 1 is the winner of the pair at pool indices 1 and 2, the first
                // ClacWhoWin call.
                ES2.Save<string>(Tournament_Stage2_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Lightweight.txt?tag=MyOpponent");
            }
            if (YourStageInt == 2)
            {
                // Round three entry 1 is the finalist chosen between round-two entries 2 and 3.
                ES2.Save<string>(Tournament_Stage3_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Lightweight.txt?tag=MyOpponent");
            }

            // Stored under a separate tournament key, so challenge and tournament stage selections
            // do not overwrite each other.
            ObscuredPrefs.SetInt("My_Slected_Opponent_Stage_Tournament", StageID_Send);
            GetComponent<LoadLevel>().LoadLevelFunc("TournamentShow");
        }

        // Same steps as the lightweight tournament branch, writing to the middleweight opponent
        // key.
        if (Current_GameMode == "MW_Tournament")
        {
            if (YourStageInt == 0)
            {
                ES2.Save<string>(Tournament_Stage1_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Middleweight.txt?tag=MyOpponent");
            }
            if (YourStageInt == 1)
            {
                ES2.Save<string>(Tournament_Stage2_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Middleweight.txt?tag=MyOpponent");
            }
            if (YourStageInt == 2)
            {
                ES2.Save<string>(Tournament_Stage3_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Middleweight.txt?tag=MyOpponent");
            }

            ObscuredPrefs.SetInt("My_Slected_Opponent_Stage_Tournament", StageID_Send);
            GetComponent<LoadLevel>().LoadLevelFunc("TournamentShow");
        }

        // Same steps as the lightweight tournament branch, writing to the heavyweight opponent
        // key.
        if (Current_GameMode == "HW_Tournament")
        {
            if (YourStageInt == 0)
            {
                ES2.Save<string>(Tournament_Stage1_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Heavyweight.txt?tag=MyOpponent");
            }
            if (YourStageInt == 1)
            {
                ES2.Save<string>(Tournament_Stage2_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Heavyweight.txt?tag=MyOpponent");
            }
            if (YourStageInt == 2)
            {
                ES2.Save<string>(Tournament_Stage3_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Heavyweight.txt?tag=MyOpponent");
            }

            ObscuredPrefs.SetInt("My_Slected_Opponent_Stage_Tournament", StageID_Send);
            GetComponent<LoadLevel>().LoadLevelFunc("TournamentShow");
        }

        // Same steps as the lightweight tournament branch, writing to the rumble opponent key.
        if (Current_GameMode == "Rumble_Tournament")
        {
            if (YourStageInt == 0)
            {
                ES2.Save<string>(Tournament_Stage1_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Rumble.txt?tag=MyOpponent");
            }
            if (YourStageInt == 1)
            {
                ES2.Save<string>(Tournament_Stage2_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Rumble.txt?tag=MyOpponent");
            }
            if (YourStageInt == 2)
            {
                ES2.Save<string>(Tournament_Stage3_List[1].GetComponent<FighterStats>().Name, "MY_Tournament_Rumble.txt?tag=MyOpponent");
            }

            ObscuredPrefs.SetInt("My_Slected_Opponent_Stage_Tournament", StageID_Send);
            GetComponent<LoadLevel>().LoadLevelFunc("TournamentShow");
        }
    }

    /// <summary>
    /// Rebuilds ChallengeSorted_List from the given fighters in the order defined by
    /// LeagueSorting's comparison of their int-cast stat totals. It first sorts just the totals,
    /// then maps each sorted total back to a fighter with that total. Example: fighters A=300,
    /// B=250 and C=300 with an ascending comparison give totals 250, 300, 300, which map to B, then
    /// A, then C.
    /// </summary>
    public void SortFunction(List<GameObject> List_To_Sort_By_TotalStrength)
    {
        // Cleared first so that repeated calls replace the previous ordering instead of appending
        // to it.
        ChallengeSorted_List.Clear();

        List<LeagueSorting> TotalEnemySorted = new List<LeagueSorting>();
        for (int i = 0; i < List_To_Sort_By_TotalStrength.Count; i++)
        {
            // The five stats are summed and then cast to int. The matching loop below applies the
            // same cast, so both sides compare equal for the same fighter.
            TotalEnemySorted.Add(new LeagueSorting((int)(List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Power +
                                                         List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Speed +
                                                         List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Health +
                                                         List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Defense +
                                                         List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Stamina)));
        }
        // The order comes entirely from LeagueSorting's own comparison, which decides ascending or
        // descending.
        TotalEnemySorted.Sort();

        foreach (LeagueSorting s in TotalEnemySorted)
        {
            for (int i = 0; i < List_To_Sort_By_TotalStrength.Count; i++)
            {
                // The Contains test makes fighters with equal totals map one each, in input order,
                // instead of the first one being picked every time.
                if ((int)(List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Power +
                          List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Speed +
                          List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Health +
                          List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Defense +
                          List_To_Sort_By_TotalStrength [i].GetComponent<FighterStats>().Stamina) == s.totalstrength &&
                    !ChallengeSorted_List.Contains(List_To_Sort_By_TotalStrength [i]))
                {
                    ChallengeSorted_List.Add(List_To_Sort_By_TotalStrength [i]);
                    // Stops after one match, so each sorted total places exactly one fighter. If
                    // the same GameObject appears twice in the input, Contains rejects the second
                    // copy and the output is one entry shorter.
                    break;
                }
            }
        }
    }

    /// <summary>
    /// Switches to one of eight mode strings. If a fighter has been chosen for that mode, it greys
    /// the icons, resets the stage, saves the mode and rebuilds the screen; if not, it loads the
    /// matching selection scene instead. An unmatched string does nothing.
    /// </summary>
    public void ChangeGameMode(string GameModeString_ToChange)
    {
        if (GameModeString_ToChange == "LW_Challenge")
        {
            if (ES2.Exists("MY_Challange_Lightweight.txt?tag=Name"))
            {
                // Icons are greyed before CheckGameMode runs, so only the new mode's icon ends up
                // white.
                ResetIcons();

                // Reset before CheckGameMode so that a mode with no saved stage starts at stage 0
                // instead of inheriting the previous mode's stage.
                YourStageInt = 0;
                ES2.Save<string>(GameModeString_ToChange, "Current_GameMode.txt?tag=Name");
                // Reads back the value just saved, so CheckGameMode works from the same stored
                // string that Start and StartDelay read.
                string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                CheckGameMode(GameModeString);
            }
            else
            {
                // No lightweight challenge fighter is saved yet, so the player is sent to the
                // challenge selection scene to pick one.
                LoadLevelGO.GetComponent<LoadLevel>().LoadLevelFunc("Ch_Selection");
            }
        }

        // Middleweight challenge, with the same steps keyed on the middleweight fighter name.
        if (GameModeString_ToChange == "MW_Challenge")
        {
            if (ES2.Exists("MY_Challange_Middleweight.txt?tag=Name"))
            {
                ResetIcons();

                YourStageInt = 0;
                ES2.Save<string>(GameModeString_ToChange, "Current_GameMode.txt?tag=Name");
                string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                CheckGameMode(GameModeString);
            }
            else
            {
                LoadLevelGO.GetComponent<LoadLevel>().LoadLevelFunc("Ch_Selection");
            }
        }

        // Heavyweight challenge, with the same steps keyed on the heavyweight fighter name.
        if (GameModeString_ToChange == "HW_Challenge")
        {
            if (ES2.Exists("MY_Challange_Heavyweight.txt?tag=Name"))
            {
                ResetIcons();

                YourStageInt = 0;
                ES2.Save<string>(GameModeString_ToChange, "Current_GameMode.txt?tag=Name");
                string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                CheckGameMode(GameModeString);
            }
            else
            {
                LoadLevelGO.GetComponent<LoadLevel>().LoadLevelFunc("Ch_Selection");
            }
        }

        // Rumble challenge, with the same steps keyed on the rumble fighter name.
        if (GameModeString_ToChange == "Rumble_Challenge")
        {
            if (ES2.Exists("MY_Challange_Rumble.txt?tag=Name"))
            {
                ResetIcons();

                YourStageInt = 0;
                ES2.Save<string>(GameModeString_ToChange, "Current_GameMode.txt?tag=Name");
                string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                CheckGameMode(GameModeString);
            }
            else
            {
                LoadLevelGO.GetComponent<LoadLevel>().LoadLevelFunc("Ch_Selection");
            }
        }

        //LW
        if (GameModeString_ToChange == "LW_Tournament")
        {
            // Tournament modes check their own fighter keys and, when missing, go to
            // TournamentSelection rather than the challenge selection scene.
            if (ES2.Exists("MY_Tournament_Lightweight.txt?tag=Name"))
            {
                ResetIcons();

                YourStageInt = 0;
                ES2.Save<string>(GameModeString_ToChange, "Current_GameMode.txt?tag=Name");
                string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                CheckGameMode(GameModeString);
            }
            else
            {
                LoadLevelGO.GetComponent<LoadLevel>().LoadLevelFunc("TournamentSelection");
            }
        }

        //MW
        if (GameModeString_ToChange == "MW_Tournament")
        {
            if (ES2.Exists("MY_Tournament_Middleweight.txt?tag=Name"))
            {
                ResetIcons();

                YourStageInt = 0;
                ES2.Save<string>(GameModeString_ToChange, "Current_GameMode.txt?tag=Name");
                string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                CheckGameMode(GameModeString);
            }
            else
            {
                LoadLevelGO.GetComponent<LoadLevel>().LoadLevelFunc("TournamentSelection");
            }
        }

        //HW
        if (GameModeString_ToChange == "HW_Tournament")
        {
            if (ES2.Exists("MY_Tournament_Heavyweight.txt?tag=Name"))
            {
                ResetIcons();

                YourStageInt = 0;
                ES2.Save<string>(GameModeString_ToChange, "Current_GameMode.txt?tag=Name");
                string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                CheckGameMode(GameModeString);
            }
            else
            {
                LoadLevelGO.GetComponent<LoadLevel>().LoadLevelFunc("TournamentSelection");
            }
        }

        //Rumble
        if (GameModeString_ToChange == "Rumble_Tournament")
        {
            if (ES2.Exists("MY_Tournament_Rumble.txt?tag=Name"))
            {
                ResetIcons();

                YourStageInt = 0;
                ES2.Save<string>(GameModeString_ToChange, "Current_GameMode.txt?tag=Name");
                string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
                CheckGameMode(GameModeString);
            }
            else
            {
                LoadLevelGO.GetComponent<LoadLevel>().LoadLevelFunc("TournamentSelection");
            }
        }
    }

    /// <summary>
    /// Requires at least four icons, one per weight class.
    /// </summary>
    void ResetIcons()
    {
        ChallengeImages [0].color = Color.gray;
        ChallengeImages [1].color = Color.gray;
        ChallengeImages [2].color = Color.gray;
        ChallengeImages [3].color = Color.gray;
    }

    /// <summary>
    /// Rebuilds the screen for one mode. Challenge cases swap the player's fighter for a dummy,
    /// sort the pool, then lock or unlock buttons up to the saved stage. Tournament cases reload
    /// seven opponents, build all three rounds and enable the button for the current round.
    /// </summary>
    void CheckGameMode(string GameModeString)
    {
        switch (GameModeString)
        {
        case "LW_Challenge":

            // The name is read from the challenge fighter key; as GameObject yields null when no
            // prefab under Resources/Fighters has that name.
            YourFighter = Resources.Load("Fighters/" + ES2.Load<string>("MY_Challange_Lightweight.txt?tag=Name")) as GameObject;
            // Removes the player's own prefab from the pool and appends the lightweight dummy. The
            // pool keeps its length and the player is not offered as an opponent. The change
            // persists on this pool for the rest of this component's life.
            for (int i = 0; i < Challange_Fighters_LW.Count; i++)
            {
                if (Challange_Fighters_LW [i] == YourFighter)
                {
                    Challange_Fighters_LW.RemoveAt(i);
                    Challange_Fighters_LW.Add(DummyFighter_LW);
                }
            }
            // Sorting runs after the swap, so the dummy is ranked by its own stats.
            SortFunction(Challange_Fighters_LW);
            if (ES2.Exists("Challenge_Stage_LW.txt?tag=Stage"))
            {
                YourStageInt = ES2.Load<int>("Challenge_Stage_LW.txt?tag=Stage");
            }

            // Example with YourStageInt 2: buttons 0 and 1 are white and enabled with stars,
            // button 2 is white, enabled and animated without a star, and buttons 3 and up are
            // disabled, dimmed to grey at 0.7 alpha and starless.
            for (int i = 0; i < Challange_Fighters_LW.Count; i++)
            {
                if (i <= YourStageInt)
                {
                    Challenge_Btns_List [i].GetComponent<Image>().color = Color.white;
                    Challenge_Btns_List [i].GetComponent<Button>().enabled = true;
                    Challenge_Btns_List [i].GetComponent<Animator>().enabled = false;

                    Stars_List [i].GetComponent<Image>().enabled = true;
                    // The current stage overrides the unlocked styling: its star is hidden and its
                    // animator is turned on to mark it as the next fight.
                    if (YourStageInt == i)
                    {
                        Stars_List [i].GetComponent<Image>().enabled = false;
                        Challenge_Btns_List [i].GetComponent<Animator>().enabled = true;
                    }
                } else
                {
                    Challenge_Btns_List [i].GetComponent<Animator>().enabled = false;
                    Challenge_Btns_List [i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.7f);
                    Challenge_Btns_List [i].GetComponent<Button>().enabled = false;

                    Stars_List [i].GetComponent<Image>().enabled = false;
                }
            }
            // Marks the lightweight icon as the active mode.
            ChallengeImages [0].color = Color.white;

            break;
        case "MW_Challenge":

            // Middleweight challenge, with the same steps using the middleweight pool, dummy and
            // stage key.
            YourFighter = Resources.Load("Fighters/" + ES2.Load<string>("MY_Challange_Middleweight.txt?tag=Name")) as GameObject;
            for (int i = 0; i < Challange_Fighters_MW.Count; i++)
            {
                if (Challange_Fighters_MW [i] == YourFighter)
                {
                    Challange_Fighters_MW.RemoveAt(i);
                    Challange_Fighters_MW.Add(DummyFighter_MW);
                }
            }
            SortFunction(Challange_Fighters_MW);
            if (ES2.Exists("Challenge_Stage_MW.txt?tag=Stage"))
            {
                YourStageInt = ES2.Load<int>("Challenge_Stage_MW.txt?tag=Stage");
            }

            for (int i = 0; i < Challange_Fighters_MW.Count; i++)
            {
                if (i <= YourStageInt)
                {
                    Challenge_Btns_List [i].GetComponent<Animator>().enabled = false;
                    Challenge_Btns_List [i].GetComponent<Image>().color = Color.white;
                    Challenge_Btns_List [i].GetComponent<Button>().enabled = true;

                    Stars_List [i].GetComponent<Image>().enabled = true;
                    if (YourStageInt == i)
                    {
                        Stars_List [i].GetComponent<Image>().enabled = false;
                        Challenge_Btns_List [i].GetComponent<Animator>().enabled = true;
                    }
                } else
                {
                    Challenge_Btns_List [i].GetComponent<Animator>().enabled = false;
                    Challenge_Btns_List [i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.7f);
                    Challenge_Btns_List [i].GetComponent<Button>().enabled = false;

                    Stars_List [i].GetComponent<Image>().enabled = false;
                }
                // Set inside the loop, so the middleweight icon turns white only when the pool has
                // at least one fighter.
                ChallengeImages [1].color = Color.white;
            }

            break;
        case "HW_Challenge":

            // Heavyweight challenge, with the same steps using the heavyweight pool, dummy and
            // stage key.
            YourFighter = Resources.Load("Fighters/" + ES2.Load<string>("MY_Challange_Heavyweight.txt?tag=Name")) as GameObject;
            for (int i = 0; i < Challange_Fighters_HW.Count; i++)
            {
                if (Challange_Fighters_HW [i] == YourFighter)
                {
                    Challange_Fighters_HW.RemoveAt(i);
                    Challange_Fighters_HW.Add(DummyFighter_HW);
                }
            }
            SortFunction(Challange_Fighters_HW);
            if (ES2.Exists("Challenge_Stage_HW.txt?tag=Stage"))
            {
                YourStageInt = ES2.Load<int>("Challenge_Stage_HW.txt?tag=Stage");
            }

            for (int i = 0; i < Challange_Fighters_HW.Count; i++)
            {
                if (i <= YourStageInt)
                {
                    Challenge_Btns_List [i].GetComponent<Animator>().enabled = false;
                    Challenge_Btns_List [i].GetComponent<Image>().color = Color.white;
                    Challenge_Btns_List [i].GetComponent<Button>().enabled = true;

                    Stars_List [i].GetComponent<Image>().enabled = true;
                    if (YourStageInt == i)
                    {
                        Stars_List [i].GetComponent<Image>().enabled = false;
                        Challenge_Btns_List [i].GetComponent<Animator>().enabled = true;
                    }
                } else
                {
                    Challenge_Btns_List [i].GetComponent<Animator>().enabled = false;
                    Challenge_Btns_List [i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.7f);
                    Challenge_Btns_List [i].GetComponent<Button>().enabled = false;

                    Stars_List [i].GetComponent<Image>().enabled = false;
                }

                // Set inside the loop, so the heavyweight icon turns white only when the pool is
                // non-empty.
                ChallengeImages [2].color = Color.white;
            }

            break;
        case "Rumble_Challenge":

            // Rumble challenge, with the same steps using the rumble pool, dummy and stage key.
            YourFighter = Resources.Load("Fighters/" + ES2.Load<string>("MY_Challange_Rumble.txt?tag=Name")) as GameObject;
            for (int i = 0; i < Challange_Fighters_Rumble.Count; i++)
            {
                if (Challange_Fighters_Rumble [i] == YourFighter)
                {
                    Challange_Fighters_Rumble.RemoveAt(i);
                    Challange_Fighters_Rumble.Add(DummyFighter_Rumble);
                }
            }
            SortFunction(Challange_Fighters_Rumble);
            if (ES2.Exists("Challenge_Stage_Rumble.txt?tag=Stage"))
            {
                YourStageInt = ES2.Load<int>("Challenge_Stage_Rumble.txt?tag=Stage");
            }

            for (int i = 0; i < Challange_Fighters_Rumble.Count; i++)
            {
                if (i <= YourStageInt)
                {
                    Challenge_Btns_List [i].GetComponent<Animator>().enabled = false;
                    Challenge_Btns_List [i].GetComponent<Image>().color = Color.white;
                    Challenge_Btns_List [i].GetComponent<Button>().enabled = true;

                    Stars_List [i].GetComponent<Image>().enabled = true;
                    if (YourStageInt == i)
                    {
                        Stars_List [i].GetComponent<Image>().enabled = false;
                        Challenge_Btns_List [i].GetComponent<Animator>().enabled = true;
                    }
                } else
                {
                    Challenge_Btns_List [i].GetComponent<Animator>().enabled = false;
                    Challenge_Btns_List [i].GetComponent<Image>().color = new Color(0.5f, 0.5f, 0.5f, 0.7f);
                    Challenge_Btns_List [i].GetComponent<Button>().enabled = false;

                    Stars_List [i].GetComponent<Image>().enabled = false;
                }

                // Set inside the loop, so the rumble icon turns white only when the pool is
                // non-empty.
                ChallengeImages [3].color = Color.white;
            }

            break;
            
            //            ---------------TOURNAMENT LW-----------------
        case "LW_Tournament":
            Debug.Log("YEH TOURNAMENT");
            // The pool and all three rounds are cleared because each call rebuilds them from saved
            // data. Without this, repeated mode changes would stack entries and shift the fixed
            // indices used below.
            Challange_Fighters_LW.Clear();

            Tournament_Stage1_List.Clear();
            Tournament_Stage2_List.Clear();
            Tournament_Stage3_List.Clear();

            if (ES2.Exists("Tournament_Stage_LW.txt?tag=Stage"))
            {
                YourStageInt = ES2.Load<int>("Tournament_Stage_LW.txt?tag=Stage");
            }
            // YourFighter is dereferenced on the following lines, so the saved name must resolve
            // to a prefab under Resources/Fighters.
            YourFighter = Resources.Load("Fighters/" + ES2.Load<string>("MY_Tournament_Lightweight.txt?tag=Name")) as GameObject;
            Debug.Log(YourFighter.GetComponent<FighterStats>().Surname);
            Debug.Log(YourFighter.GetComponent<FighterStats>().Surname);
            // The prefab surname is the default label. Any of the three customization flags
            // replaces it with the surname saved under the fighter's Name plus ".txt?tag=Surname",
            // whichever class the tournament is.
            Tournament_Stage1_Names [0].text = YourFighter.GetComponent<FighterStats>().Surname;
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_LW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_MW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_HW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }


            // Opponents are read from keys ending Name1 to Name7, and missing keys are skipped.
            // The ClacWhoWin calls below read pool indices 1 to 6, so all seven must load.
            for (int i = 0; i < 7; i++)
            {
                if (ES2.Exists("MY_Tournament_Lightweight_Opponents.txt?tag=Name" + (i + 1).ToString(string.Empty)))
                {
                    Challange_Fighters_LW.Add(Resources.Load("Fighters/" + ES2.Load<string>("MY_Tournament_Lightweight_Opponents.txt?tag=Name" + (i + 1).ToString(string.Empty))) as GameObject);
                }
            }

            // Swaps the player's prefab for the dummy, then labels round-one slot i+1 with
            // whatever now sits at pool index i. Tournament_Stage1_Names therefore needs one more
            // entry than the pool.
            for (int i = 0; i < Challange_Fighters_LW.Count; i++)
            {
                if (Challange_Fighters_LW [i] == YourFighter)
                {
                    Challange_Fighters_LW.RemoveAt(i);
                    Challange_Fighters_LW.Add(DummyFighter_LW);
                }

                Tournament_Stage1_Names [i + 1].text = Challange_Fighters_LW [i].GetComponent<FighterStats>().Surname;
            }
                
            // Round one is the player at index 0 followed by the seven opponents in saved order,
            // so the player meets pool entry 0.
            Tournament_Stage1_List.Add(YourFighter);

            for (int i = 0; i < Challange_Fighters_LW.Count; i++)
            {
                Tournament_Stage1_List.Add(Challange_Fighters_LW [i]);
            }
                
            // Round two pairs pool entries 1 and 2, 3 and 4, and 5 and 6, appending each winner
            // after the player. Pool entry 0 is the player's round-one opponent and is not
            // advanced.
            Tournament_Stage2_List.Add(YourFighter);
            ClacWhoWin(Challange_Fighters_LW [1].GetComponent<FighterStats>(), Challange_Fighters_LW [2].GetComponent<FighterStats>());
            ClacWhoWin(Challange_Fighters_LW [3].GetComponent<FighterStats>(), Challange_Fighters_LW [4].GetComponent<FighterStats>());
            ClacWhoWin(Challange_Fighters_LW [5].GetComponent<FighterStats>(), Challange_Fighters_LW [6].GetComponent<FighterStats>());

            // Round three is the player plus the winner of round-two entries 2 and 3. Entry 1 is
            // the player's round-two opponent and is excluded. As in ClacWhoWin, a tie goes to the
            // second fighter, entry 3.
            Tournament_Stage3_List.Add(YourFighter);
            if ((Tournament_Stage2_List [2].GetComponent<FighterStats>().Power +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Stamina +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Health +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Speed +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Defense) >
                (Tournament_Stage2_List [3].GetComponent<FighterStats>().Power +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Stamina +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Health +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Speed +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Defense))
            {
                Tournament_Stage3_List.Add(Tournament_Stage2_List [2]);
            } else
            {
                Tournament_Stage3_List.Add(Tournament_Stage2_List [3]);
            }

            // ResetBtns dims all three buttons first. Each stage branch then re-enables only the
            // current round, and earlier rounds stay visible but disabled with the dimmed color. A
            // stage outside 0 to 2 leaves all three disabled.
            ResetBtns();
            if (YourStageInt == 0)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [0].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [0].GetComponent<Image>().color = Color.white;
            }
            if (YourStageInt == 1)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [1].SetActive(true);
                Challenge_Btns_List [1].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [1].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [1].GetComponent<Image>().color = Color.white;
            }
            if (YourStageInt == 2)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [1].SetActive(true);
                Challenge_Btns_List [1].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [2].SetActive(true);
                Challenge_Btns_List [2].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [2].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [2].GetComponent<Image>().color = Color.white;
            }
            // Runs after the round lists are built, since it reads them by index to fill the
            // round-two and round-three labels.
            CalcNames();
            
            ChallengeImages [0].color = Color.white;

            break;
        
            //            ---------------TOURNAMENT MW-----------------
            
        case "MW_Tournament":
            // Middleweight tournament, with the same steps as lightweight using the middleweight
            // pool, dummy and keys.
            Challange_Fighters_MW.Clear();

            Tournament_Stage1_List.Clear();
            Tournament_Stage2_List.Clear();
            Tournament_Stage3_List.Clear();

            Debug.Log("Middleweight TOURNAMENT");
            if (ES2.Exists("Tournament_Stage_MW.txt?tag=Stage"))
            {
                YourStageInt = ES2.Load<int>("Tournament_Stage_MW.txt?tag=Stage");
            }
            // The middleweight fighter must resolve to a prefab, because the log and label lines
            // read its FighterStats.
            YourFighter = Resources.Load("Fighters/" + ES2.Load<string>("MY_Tournament_Middleweight.txt?tag=Name")) as GameObject;
            Debug.Log(YourFighter.GetComponent<FighterStats>().ShownName);
            Debug.Log(YourFighter.GetComponent<FighterStats>().Name);
            Tournament_Stage1_Names [0].text = YourFighter.GetComponent<FighterStats>().Surname;
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_LW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_MW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_HW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }
            // Same seven opponent keys pattern, under the middleweight opponents key.
            for (int i = 0; i < 7; i++)
            {
                if (ES2.Exists("MY_Tournament_Middleweight_Opponents.txt?tag=Name" + (i + 1).ToString(string.Empty)))
                {
                    Challange_Fighters_MW.Add(Resources.Load("Fighters/" + ES2.Load<string>("MY_Tournament_Middleweight_Opponents.txt?tag=Name" + (i + 1).ToString(string.Empty))) as GameObject);
                }
            }

            for (int i = 0; i < Challange_Fighters_MW.Count; i++)
            {
                if (Challange_Fighters_MW [i] == YourFighter)
                {
                    Challange_Fighters_MW.RemoveAt(i);
                    Challange_Fighters_MW.Add(DummyFighter_MW);
                }

                Tournament_Stage1_Names [i + 1].text = Challange_Fighters_MW [i].GetComponent<FighterStats>().Surname;
            }
                
            Tournament_Stage1_List.Add(YourFighter);
            for (int i = 0; i < Challange_Fighters_MW.Count; i++)
            {
                Tournament_Stage1_List.Add(Challange_Fighters_MW [i]);
            }

            // Round two is built from the same fixed pairs, 1 and 2, 3 and 4, and 5 and 6, of the
            // middleweight pool.
            Tournament_Stage2_List.Add(YourFighter);
            ClacWhoWin(Challange_Fighters_MW [1].GetComponent<FighterStats>(), Challange_Fighters_MW [2].GetComponent<FighterStats>());
            ClacWhoWin(Challange_Fighters_MW [3].GetComponent<FighterStats>(), Challange_Fighters_MW [4].GetComponent<FighterStats>());
            ClacWhoWin(Challange_Fighters_MW [5].GetComponent<FighterStats>(), Challange_Fighters_MW [6].GetComponent<FighterStats>());

            Tournament_Stage3_List.Add(YourFighter);
            if ((Tournament_Stage2_List [2].GetComponent<FighterStats>().Power +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Stamina +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Health +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Speed +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Defense) >
                (Tournament_Stage2_List [3].GetComponent<FighterStats>().Power +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Stamina +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Health +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Speed +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Defense))
            {
                Tournament_Stage3_List.Add(Tournament_Stage2_List [2]);
            } else
            {
                Tournament_Stage3_List.Add(Tournament_Stage2_List [3]);
            }

            // Button states follow YourStageInt exactly as in the lightweight case.
            ResetBtns();
            if (YourStageInt == 0)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [0].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [0].GetComponent<Image>().color = Color.white;
            }
            if (YourStageInt == 1)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [1].SetActive(true);
                Challenge_Btns_List [1].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [1].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [1].GetComponent<Image>().color = Color.white;
            }
            if (YourStageInt == 2)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [1].SetActive(true);
                Challenge_Btns_List [1].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [2].SetActive(true);
                Challenge_Btns_List [2].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [2].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [2].GetComponent<Image>().color = Color.white;
            }

            CalcNames();

            ChallengeImages [1].color = Color.white;

            break;
            


            //            ---------------TOURNAMENT HW-----------------

        case "HW_Tournament":
            // Heavyweight tournament, with the same steps using the heavyweight pool, dummy and
            // keys.
            Challange_Fighters_HW.Clear();

            Tournament_Stage1_List.Clear();
            Tournament_Stage2_List.Clear();
            Tournament_Stage3_List.Clear();

            Debug.Log("HeavyWeight TOURNAMENT");
            if (ES2.Exists("Tournament_Stage_HW.txt?tag=Stage"))
            {
                YourStageInt = ES2.Load<int>("Tournament_Stage_HW.txt?tag=Stage");
            }
            YourFighter = Resources.Load("Fighters/" + ES2.Load<string>("MY_Tournament_Heavyweight.txt?tag=Name")) as GameObject;
            Debug.Log(YourFighter.GetComponent<FighterStats>().ShownName);
            Debug.Log(YourFighter.GetComponent<FighterStats>().Name);
            Tournament_Stage1_Names [0].text = YourFighter.GetComponent<FighterStats>().Surname;
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_LW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_MW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_HW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }

            // Same seven opponent keys pattern, under the heavyweight opponents key.
            for (int i = 0; i < 7; i++)
            {
                if (ES2.Exists("MY_Tournament_Heavyweight_Opponents.txt?tag=Name" + (i + 1).ToString(string.Empty)))
                {
                    Challange_Fighters_HW.Add(Resources.Load("Fighters/" + ES2.Load<string>("MY_Tournament_Heavyweight_Opponents.txt?tag=Name" + (i + 1).ToString(string.Empty))) as GameObject);
                }
                
            }

            for (int i = 0; i < Challange_Fighters_HW.Count; i++)
            {
                if (Challange_Fighters_HW [i] == YourFighter)
                {
                    Challange_Fighters_HW.RemoveAt(i);
                    Challange_Fighters_HW.Add(DummyFighter_HW);
                }

                Tournament_Stage1_Names [i + 1].text = Challange_Fighters_HW [i].GetComponent<FighterStats>().Surname;
            }

            Tournament_Stage1_List.Add(YourFighter);
            for (int i = 0; i < Challange_Fighters_HW.Count; i++)
            {
                Tournament_Stage1_List.Add(Challange_Fighters_HW [i]);
            }

            // Round two is built from the same fixed pairs of the heavyweight pool.
            Tournament_Stage2_List.Add(YourFighter);
            ClacWhoWin(Challange_Fighters_HW [1].GetComponent<FighterStats>(), Challange_Fighters_HW [2].GetComponent<FighterStats>());
            ClacWhoWin(Challange_Fighters_HW [3].GetComponent<FighterStats>(), Challange_Fighters_HW [4].GetComponent<FighterStats>());
            ClacWhoWin(Challange_Fighters_HW [5].GetComponent<FighterStats>(), Challange_Fighters_HW [6].GetComponent<FighterStats>());

            Tournament_Stage3_List.Add(YourFighter);
            if ((Tournament_Stage2_List [2].GetComponent<FighterStats>().Power +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Stamina +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Health +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Speed +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Defense) >
                (Tournament_Stage2_List [3].GetComponent<FighterStats>().Power +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Stamina +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Health +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Speed +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Defense))
            {
                Tournament_Stage3_List.Add(Tournament_Stage2_List [2]);
            } else
            {
                Tournament_Stage3_List.Add(Tournament_Stage2_List [3]);
            }

            // Button states follow YourStageInt exactly as in the lightweight case.
            ResetBtns();
            if (YourStageInt == 0)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [0].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [0].GetComponent<Image>().color = Color.white;
            }
            if (YourStageInt == 1)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [1].SetActive(true);
                Challenge_Btns_List [1].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [1].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [1].GetComponent<Image>().color = Color.white;
            }
            if (YourStageInt == 2)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [1].SetActive(true);
                Challenge_Btns_List [1].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [2].SetActive(true);
                Challenge_Btns_List [2].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [2].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [2].GetComponent<Image>().color = Color.white;
            }

            Debug.Log(YourFighter.GetComponent<FighterStats>().ShownName);
            Debug.Log(YourFighter.GetComponent<FighterStats>().Name);
            CalcNames();

            ChallengeImages [2].color = Color.white;

            break;

            
            //            ---------------TOURNAMENT Rumble-----------------
            
        case "Rumble_Tournament":
            // Rumble tournament, with the same steps using the rumble pool, dummy and keys.
            Challange_Fighters_Rumble.Clear();

            Tournament_Stage1_List.Clear();
            Tournament_Stage2_List.Clear();
            Tournament_Stage3_List.Clear();

            if (ES2.Exists("Tournament_Stage_Rumble.txt?tag=Stage"))
            {
                YourStageInt = ES2.Load<int>("Tournament_Stage_Rumble.txt?tag=Stage");
            }
            YourFighter = Resources.Load("Fighters/" + ES2.Load<string>("MY_Tournament_Rumble.txt?tag=Name")) as GameObject;
            Tournament_Stage1_Names [0].text = YourFighter.GetComponent<FighterStats>().Surname;
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_LW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_MW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }
            if (YourFighter.GetComponent<FighterStats>().Your_Customize_Fighter_HW)
            {
                Tournament_Stage1_Names [0].text = ES2.Load<string>(YourFighter.GetComponent<FighterStats>().Name + ".txt?tag=Surname");
            }

            // Same seven opponent keys pattern, under the rumble opponents key.
            for (int i = 0; i < 7; i++)
            {
                if (ES2.Exists("MY_Tournament_Rumble_Opponents.txt?tag=Name" + (i + 1).ToString(string.Empty)))
                {
                    Challange_Fighters_Rumble.Add(Resources.Load("Fighters/" + ES2.Load<string>("MY_Tournament_Rumble_Opponents.txt?tag=Name" + (i + 1).ToString(string.Empty))) as GameObject);
                }
                
            }

            for (int i = 0; i < Challange_Fighters_Rumble.Count; i++)
            {
                if (Challange_Fighters_Rumble [i] == YourFighter)
                {
                    Challange_Fighters_Rumble.RemoveAt(i);
                    Challange_Fighters_Rumble.Add(DummyFighter_Rumble);
                }

                Tournament_Stage1_Names [i + 1].text = Challange_Fighters_Rumble [i].GetComponent<FighterStats>().Surname;
            }

            Tournament_Stage1_List.Add(YourFighter);
            for (int i = 0; i < Challange_Fighters_Rumble.Count; i++)
            {
                Tournament_Stage1_List.Add(Challange_Fighters_Rumble [i]);
            }

            // Round two is built from the same fixed pairs of the rumble pool.
            Tournament_Stage2_List.Add(YourFighter);
            ClacWhoWin(Challange_Fighters_Rumble [1].GetComponent<FighterStats>(), Challange_Fighters_Rumble [2].GetComponent<FighterStats>());
            ClacWhoWin(Challange_Fighters_Rumble [3].GetComponent<FighterStats>(), Challange_Fighters_Rumble [4].GetComponent<FighterStats>());
            ClacWhoWin(Challange_Fighters_Rumble [5].GetComponent<FighterStats>(), Challange_Fighters_Rumble [6].GetComponent<FighterStats>());

            Tournament_Stage3_List.Add(YourFighter);
            if ((Tournament_Stage2_List [2].GetComponent<FighterStats>().Power +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Stamina +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Health +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Speed +
                 Tournament_Stage2_List [2].GetComponent<FighterStats>().Defense) >
                (Tournament_Stage2_List [3].GetComponent<FighterStats>().Power +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Stamina +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Health +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Speed +
                 Tournament_Stage2_List [3].GetComponent<FighterStats>().Defense))
            {
                Tournament_Stage3_List.Add(Tournament_Stage2_List [2]);
            } else
            {
                Tournament_Stage3_List.Add(Tournament_Stage2_List [3]);
            }
            // Button states follow YourStageInt exactly as in the lightweight case.
            ResetBtns();
            if (YourStageInt == 0)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [0].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [0].GetComponent<Image>().color = Color.white;
            }
            if (YourStageInt == 1)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [1].SetActive(true);
                Challenge_Btns_List [1].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [1].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [1].GetComponent<Image>().color = Color.white;
            }
            if (YourStageInt == 2)
            {
                Challenge_Btns_List [0].SetActive(true);
                Challenge_Btns_List [0].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [1].SetActive(true);
                Challenge_Btns_List [1].GetComponent<Button>().enabled = false;

                Challenge_Btns_List [2].SetActive(true);
                Challenge_Btns_List [2].GetComponent<Button>().enabled = true;
                Challenge_Btns_List [2].GetComponent<Animator>().enabled = true;
                Challenge_Btns_List [2].GetComponent<Image>().color = Color.white;
            }
            CalcNames();

            ChallengeImages [3].color = Color.white;

            break;
        }
    }

    /// <summary>
    /// Puts the three tournament buttons into a disabled, non-animated, half-transparent white
    /// state. Only button 2 is explicitly activated here; buttons 0 and 1 keep their current active
    /// state until the stage branches activate them. Requires at least three buttons.
    /// </summary>
    void ResetBtns()
    {
        Challenge_Btns_List [0].GetComponent<Button>().enabled = false;
        Challenge_Btns_List [0].GetComponent<Animator>().enabled = false;
        Challenge_Btns_List [0].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        Challenge_Btns_List [0].GetComponent<Button>().enabled = false;

        Challenge_Btns_List [1].GetComponent<Button>().enabled = false;
        Challenge_Btns_List [1].GetComponent<Animator>().enabled = false;
        Challenge_Btns_List [1].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
        Challenge_Btns_List [1].GetComponent<Button>().enabled = false;

        Challenge_Btns_List [2].SetActive(true);
        Challenge_Btns_List [2].GetComponent<Button>().enabled = false;
        Challenge_Btns_List [2].GetComponent<Animator>().enabled = false;
        Challenge_Btns_List [2].GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.5f);
    }

    /// <summary>
    /// Blanks every round-two and round-three label with "-", then fills round two once
    /// YourStageInt is at least 1 and round three only at exactly 2. Rounds the player has not
    /// reached therefore show dashes.
    /// </summary>
    void CalcNames()
    {
        for (int i = 0; i < Tournament_Stage2_Names.Count; i++)
        {
            Tournament_Stage2_Names [i].text = "-";
        }

        for (int i = 0; i < Tournament_Stage3_Names.Count; i++)
        {
            Tournament_Stage3_Names [i].text = "-";
        }

        if (YourStageInt >= 1)
        {
            // Indexes Tournament_Stage2_List by label index, so there must be no more round-two
            // labels than its four entries.
            for (int i = 0; i < Tournament_Stage2_Names.Count; i++)
            {
                Tournament_Stage2_Names [i].text = Tournament_Stage2_List [i].GetComponent<FighterStats>().Surname;
                // A customized fighter's saved surname is written to label 0, the player's slot,
                // whatever i is.
                if (Tournament_Stage2_List [i].GetComponent<FighterStats>().Your_Customize_Fighter_LW)
                {
                    Tournament_Stage2_Names [0].text = ES2.Load<string>(Tournament_Stage2_List [i].GetComponent<FighterStats>().Name + ".txt?tag=Surname");
                }
                if (Tournament_Stage2_List [i].GetComponent<FighterStats>().Your_Customize_Fighter_MW)
                {
                    Tournament_Stage2_Names [0].text = ES2.Load<string>(Tournament_Stage2_List [i].GetComponent<FighterStats>().Name + ".txt?tag=Surname");
                }
                if (Tournament_Stage2_List [i].GetComponent<FighterStats>().Your_Customize_Fighter_HW)
                {
                    Tournament_Stage2_Names [0].text = ES2.Load<string>(Tournament_Stage2_List [i].GetComponent<FighterStats>().Name + ".txt?tag=Surname");
                }
            }
        }

        if (YourStageInt == 2)
        {
            // Indexes Tournament_Stage3_List by label index, so there must be no more round-three
            // labels than its two entries.
            for (int i = 0; i < Tournament_Stage3_Names.Count; i++)
            {
                Tournament_Stage3_Names [i].text = Tournament_Stage3_List [i].GetComponent<FighterStats>().Surname;
                if (Tournament_Stage3_List [i].GetComponent<FighterStats>().Your_Customize_Fighter_LW)
                {
                    Tournament_Stage3_Names [0].text = ES2.Load<string>(Tournament_Stage3_List [i].GetComponent<FighterStats>().Name + ".txt?tag=Surname");
                }
                if (Tournament_Stage3_List [i].GetComponent<FighterStats>().Your_Customize_Fighter_MW)
                {
                    Tournament_Stage3_Names [0].text = ES2.Load<string>(Tournament_Stage3_List [i].GetComponent<FighterStats>().Name + ".txt?tag=Surname");
                }
                if (Tournament_Stage3_List [i].GetComponent<FighterStats>().Your_Customize_Fighter_HW)
                {
                    Tournament_Stage3_Names [0].text = ES2.Load<string>(Tournament_Stage3_List [i].GetComponent<FighterStats>().Name + ".txt?tag=Surname");
                }
            }
        }
    }

    /// <summary>
    /// Appends the fighter with the higher summed stats to round two. Because the test is a strict
    /// greater-than, a tie goes to Opponent2. Example: 50+40+60+30+20=200 against 200 picks
    /// Opponent2. The order of the three calls sets round-two indices 1, 2 and 3.
    /// </summary>
    void ClacWhoWin(FighterStats Opponent1, FighterStats Opponent2)
    {
        if ((Opponent1.Power + Opponent1.Speed + Opponent1.Health + Opponent1.Defense + Opponent1.Stamina) >
            (Opponent2.Power + Opponent2.Speed + Opponent2.Health + Opponent2.Defense + Opponent2.Stamina))
        {
            Tournament_Stage2_List.Add(Opponent1.gameObject);
        } else
        {
            Tournament_Stage2_List.Add(Opponent2.gameObject);
        }
    }

    /// <summary>
    /// Deletes the saved fighter name and stage for the current mode. The next ChangeGameMode to
    /// that mode will then send the player to its selection scene. YourStageInt, the lists, the UI
    /// and any saved tournament opponent names are left as they are.
    /// </summary>
    public void Reset_Challenge()
    {
        string GameModeString = ES2.Load<string>("Current_GameMode.txt?tag=Name");
        switch (GameModeString)
        {
        case "LW_Challenge":
            ES2.Delete("MY_Challange_Lightweight.txt?tag=Name");
            ES2.Delete("Challenge_Stage_LW.txt?tag=Stage");
            break;
        case "MW_Challenge":
            
            ES2.Delete("MY_Challange_Middleweight.txt?tag=Name");
            ES2.Delete("Challenge_Stage_MW.txt?tag=Stage");

            break;
        case "HW_Challenge":
            
            ES2.Delete("MY_Challange_Heavyweight.txt?tag=Name");
            ES2.Delete("Challenge_Stage_HW.txt?tag=Stage");

            break;
        case "Rumble_Challenge":
            
            ES2.Delete("Challenge_Stage_Rumble.txt?tag=Stage");
            ES2.Delete("MY_Challange_Rumble.txt?tag=Name");

            break;
            
            
            //           ---------------TOURNAMENT LW-----------------

        case "LW_Tournament":
            
            ES2.Delete("MY_Tournament_Lightweight.txt?tag=Name");
            ES2.Delete("Tournament_Stage_LW.txt?tag=Stage");

            break;
            
            //            ---------------TOURNAMENT MW-----------------
            
        case "MW_Tournament":
            
            ES2.Delete("MY_Tournament_Middleweight.txt?tag=Name");
            ES2.Delete("Tournament_Stage_MW.txt?tag=Stage");

            break;
            
            //            ---------------TOURNAMENT HW-----------------
            
        case "HW_Tournament":
            
            ES2.Delete("MY_Tournament_Heavyweight.txt?tag=Name");
            ES2.Delete("Tournament_Stage_HW.txt?tag=Stage");

            break;
            
            //            ---------------TOURNAMENT Rumble-----------------
            
        case "Rumble_Tournament":
            
            ES2.Delete("Tournament_Stage_Rumble.txt?tag=Stage");
            ES2.Delete("MY_Tournament_Rumble.txt?tag=Name");

            break;
        }
    }
}
