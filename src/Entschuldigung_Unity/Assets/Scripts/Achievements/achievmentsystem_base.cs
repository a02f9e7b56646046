/*
 * Builds the achievement list at startup from the mission prefabs under Resources/Missions. Start
 * sorts the prefabs into five category lists and counts how many missions in each the save data
 * marks as done. It stores those counts in ObscuredPrefs and, for each category with missions
 * left, makes one Achievement whose text and rewards come from the next mission. createAll then
 * instantiates one row per entry and links it through ui_this, after which unlockthis refreshes
 * each row; xsort and unlock need those rows to exist.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
public class achievmentsystem_base : MonoBehaviour
{
    public GameObject achievmentPrefab;
    public Transform list;
    /// <summary>
    /// Holds at most five entries, one per category that still has undone missions, in the order
    /// Start checks the categories.
    /// </summary>
    public List<Achievement> achievments = new List<Achievement>();
    public bool debugout = true;
    public List<GameObject> QuickFightList = new List<GameObject>();
    public List<GameObject> TournamentList = new List<GameObject>();
    public List<GameObject> ChallangeList = new List<GameObject>();
    public List<GameObject> SpecialList = new List<GameObject>();
    public List<GameObject> MultiplayerList = new List<GameObject>();
 

    public List<GameObject> MissionList = new List<GameObject>();

    public GameObject ScrollbarGO;
    private void Start()
    {

        // The order LoadAll returns fixes each category list's order, and so which mission is
        // treated as next.
        Object[] objects = Resources.LoadAll("Missions");
        for (var i = 0; i < objects.Length; i++)
        {
            MissionList.Add((objects[i] as GameObject));
        }
        for (int i = 0; i < MissionList.Count; i++)
        {
            // CatetegoryFunc is called before CatergoryString is compared. Matching is exact and
            // case-sensitive, so a prefab whose string matches none of the five names lands in no
            // category list.
            MissionList[i].GetComponent<MissionPrefab>().CatetegoryFunc();
            if(MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "QuickFight")
            {
                QuickFightList.Add(MissionList[i]);
            
            }
            if (MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "Tournament")
            {
                TournamentList.Add(MissionList[i]);
            }
            if (MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "Challanges")
            {
                ChallangeList.Add(MissionList[i]);

            }
            if (MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "Special")
            {
                SpecialList.Add(MissionList[i]);
            }
            if (MissionList[i].GetComponent<MissionPrefab>().CatergoryString == "Multiplayer")
            {
                MultiplayerList.Add(MissionList[i]);
            }
        }
        // A mission counts as done when its saved value under "MissionName.txt?tag=" plus the
        // object name is 1 and the mission is not In_A_Row, or when that value is 999. A mission
        // with no saved key is not done, and the same test repeats for each category below.
        int QF = 0;
        for (int i = 0; i < QuickFightList.Count; i++)
        {
            if(ES2.Exists("MissionName.txt?tag="+ QuickFightList[i].gameObject.name))
            {
                if((ES2.Load<int>("MissionName.txt?tag=" + QuickFightList[i].gameObject.name) == 1 && !QuickFightList[i].GetComponent<MissionPrefab>().In_A_Row) || ES2.Load<int>("MissionName.txt?tag=" + QuickFightList[i].gameObject.name) == 999)
                {
                    QF++;
                }
            }
        }
        // Stored under this key and rewritten on every Start.
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("QuickFightsDone", QF);

        int TO = 0;
        for (int i = 0; i < TournamentList.Count; i++)
        {
            if (ES2.Exists("MissionName.txt?tag=" + TournamentList[i].gameObject.name))
            {
                if ((ES2.Load<int>("MissionName.txt?tag=" + TournamentList[i].gameObject.name) == 1 && !TournamentList[i].GetComponent<MissionPrefab>().In_A_Row) || ES2.Load<int>("MissionName.txt?tag=" + TournamentList[i].gameObject.name) == 999)
                {
                    TO++;
                }
            }
        }
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("TournamentDone", TO);

        int CH = 0;
        for (int i = 0; i < ChallangeList.Count; i++)
        {
            if (ES2.Exists("MissionName.txt?tag=" + ChallangeList[i].gameObject.name))
            {
                if ((ES2.Load<int>("MissionName.txt?tag=" + ChallangeList[i].gameObject.name) == 1 && !ChallangeList[i].GetComponent<MissionPrefab>().In_A_Row) || ES2.Load<int>("MissionName.txt?tag=" + ChallangeList[i].gameObject.name) == 999)
                {
                    CH++;
                }
            }
        }
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("ChallangeDone", CH);

        int SP = 0;
        for (int i = 0; i < SpecialList.Count; i++)
        {
            if (ES2.Exists("MissionName.txt?tag=" + SpecialList[i].gameObject.name))
            {
                if ((ES2.Load<int>("MissionName.txt?tag=" + SpecialList[i].gameObject.name) == 1 && !SpecialList[i].GetComponent<MissionPrefab>().In_A_Row) || ES2.Load<int>("MissionName.txt?tag=" + SpecialList[i].gameObject.name) == 999)
                {
                    SP++;
                }
            }
        }
        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("SpecialDone", SP);

        int MU = 0;
        for (int i = 0; i < MultiplayerList.Count; i++)
        {
            if (ES2.Exists("MissionName.txt?tag=" + MultiplayerList[i].gameObject.name))
            {
                if ((ES2.Load<int>("MissionName.txt?tag=" + MultiplayerList[i].gameObject.name) == 1 && !MultiplayerList[i].GetComponent<MissionPrefab>().In_A_Row) || ES2.Load<int>("MissionName.txt?tag=" + MultiplayerList[i].gameObject.name) == 999)
                {
                    MU++;
                }
            }
        }

        CodeStage.AntiCheat.ObscuredTypes.ObscuredPrefs.SetInt("MultiplayerDone",MU);
        
      



        // The done count doubles as the index of the next mission. With 5 Quick Fight missions and
        // 2 done, the mission at index 2 supplies the description and rewards and the entry starts
        // at 2 of 5. When all are done the category gets no entry, which keeps maxCounts at 1 or
        // more.
        if (QF < QuickFightList.Count)
        {
            // IDs 0 to 4 and color IDs 1 to 5 are fixed per category. unlocked is passed as true
            // for every entry, which hides the lock overlay in set_select.
            achievments.Add(new Achievement("Quick Fight", 0, QuickFightList[QF].GetComponent<MissionPrefab>().MissionText,QF, QuickFightList.Count, true, Achievement.AchievmentType.QuickFight,1,QuickFightList[QF].GetComponent<MissionPrefab>().RewardGold.ToString(), QuickFightList[QF].GetComponent<MissionPrefab>().RewardBoost.ToString(), QuickFightList[QF].GetComponent<MissionPrefab>().RewardAbiilityPoints.ToString()));

        }
        if (TO < TournamentList.Count)
        {
            achievments.Add(new Achievement("Tournament", 1, TournamentList[TO].GetComponent<MissionPrefab>().MissionText,TO,TournamentList.Count, true, Achievement.AchievmentType.Tournament, 2, TournamentList[TO].GetComponent<MissionPrefab>().RewardGold.ToString(), TournamentList[TO].GetComponent<MissionPrefab>().RewardBoost.ToString(), TournamentList[TO].GetComponent<MissionPrefab>().RewardAbiilityPoints.ToString()));
        }
        if (CH < ChallangeList.Count)
        {
            achievments.Add(new Achievement("Challanges", 2, ChallangeList[CH].GetComponent<MissionPrefab>().MissionText,CH, ChallangeList.Count, true, Achievement.AchievmentType.Challanges, 3, ChallangeList[CH].GetComponent<MissionPrefab>().RewardGold.ToString(), ChallangeList[CH].GetComponent<MissionPrefab>().RewardBoost.ToString(), ChallangeList[CH].GetComponent<MissionPrefab>().RewardAbiilityPoints.ToString()));
        }
        if (SP < SpecialList.Count)
        {
            achievments.Add(new Achievement("Special", 3, SpecialList[SP].GetComponent<MissionPrefab>().MissionText,SP, SpecialList.Count, true, Achievement.AchievmentType.Special, 4, SpecialList[SP].GetComponent<MissionPrefab>().RewardGold.ToString(), SpecialList[SP].GetComponent<MissionPrefab>().RewardBoost.ToString(), SpecialList[SP].GetComponent<MissionPrefab>().RewardAbiilityPoints.ToString()));
        }
        if (MU < MultiplayerList.Count)
        {
            achievments.Add(new Achievement("Multiplayer", 4, MultiplayerList[MU].GetComponent<MissionPrefab>().MissionText,MU, MultiplayerList.Count, true, Achievement.AchievmentType.Multiplayer, 5, MultiplayerList[MU].GetComponent<MissionPrefab>().RewardGold.ToString(), MultiplayerList[MU].GetComponent<MissionPrefab>().RewardBoost.ToString(), MultiplayerList[MU].GetComponent<MissionPrefab>().RewardAbiilityPoints.ToString()));
        }



        // Rows must exist before unlockthis runs, because it writes into the row stored in
        // ui_this.
        createAll();
        for (int i = 0; i < achievments.Count; i++)
        {
            achievments[i].unlockthis();
        }
    }
    public void ScrollBarRefresh()
    {
        // Sets the scrollbar to 1, the end of its value range.
        ScrollbarGO.GetComponent<Scrollbar>().value = 1;
    }
    private void Update()
    {
        // Pressing A builds a second set of rows; each entry's ui_this moves to its new row while
        // the earlier rows stay under list.
        if (Input.GetKeyDown(KeyCode.A))
        {
            createAll();
        }
        if (Input.GetKeyDown(KeyCode.B))
        {
            // Pressing B refreshes every entry whose name is exactly "Test".
            unlock("Test");
        }
    }

    /// <summary>
    /// Shows or hides each entry's row by its unlocked flag. alle shows all, done shows only
    /// entries with unlocked true, and unlocked shows only those with unlocked false. Every entry
    /// needs ui_this set, so this must run after createAll.
    /// </summary>
    public void xsort(achievmentsystem_base.SortingType x)
    {
        for(int i = 0; i < achievments.Count; i++)
        {
            switch (x)
            {
                case SortingType.alle:
                    achievments[i].ui_this.gameObject.SetActive(true);
                    break;
                case SortingType.done:
                    if (achievments[i].unlocked == false)
                    {
                        achievments[i].ui_this.gameObject.SetActive(false);
                    }
                    else
                    {
                        achievments[i].ui_this.gameObject.SetActive(true);
                    }
                    break;
                case SortingType.unlocked:
                    if (achievments[i].unlocked == true)
                        achievments[i].ui_this.gameObject.SetActive(false);
                    else
                    {
                        achievments[i].ui_this.gameObject.SetActive(true);

                    }
                    break;
            }

        }
    }
    public enum SortingType { alle, unlocked, done };
    /// <summary>
    /// Calls unlockthis on every entry whose name matches exactly; several matches each refresh,
    /// and no match does nothing.
    /// </summary>
    public void unlock(string archievmentName)
    {
        for (int i = 0; i < achievments.Count; i++)
        {
            if (archievmentName == achievments[i].archievmentName)
            {
                achievments[i].unlockthis();
            }

        }
    }
    private void createAll()
    {
        // i ends as the last index handled, so the log reports that index plus one.
        int i = 0;
        for (int j = 0; j < achievments.Count; j++)
        {
            createArchievment(j, achievments[j].archievmentIcon, achievments[j].archievmentName, achievments[j].archievmentDesc, achievments[j].counts.ToString(), achievments[j].unlocked, achievments[j].colorid, achievments[j].gold,achievments[j].boost,achievments[j].abillitypoints);
            i = j;
        }
        if (debugout)
            Debug.Log((i + 1) + " Achievments created");
    }
    private void createArchievment(int id, Sprite icon, string name, string desc, string count, bool unlock,int colorId, string goldString,string BoostString,string AbilityString)
    {
        // Each row spawns at the container's position and is then parented to it.
        GameObject archievment = (GameObject)Instantiate(achievmentPrefab, list.position, Quaternion.identity);
        archievment.transform.SetParent(list.transform);
        achievment_select e = archievment.GetComponent<achievment_select>();
        // The count text comes from the entry's own counts and maxCounts, for example "2/5", not
        // from the count argument.
        e.set_select(icon, name, desc, achievments[id].counts + "/"+ achievments[id].maxCounts, unlock,colorId,goldString,BoostString,AbilityString);
        achievments[id].ui_this = archievment.transform;
        archievment.name = name;
        // SetParent keeps the world transform by default, which can change the local scale under a
        // scaled parent; resetting to 1 makes the row match the container's scale.
        archievment.transform.localScale = new Vector3(1, 1, 1);
    }
}
