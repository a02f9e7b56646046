/*
 * Holds one achievement's progress counts, reward strings and the list row it drives. The system
 * component creates each entry, builds a row for it and stores that row in ui_this. Only after
 * that can unlockthis run, because it reads components from ui_this to write the
 * "counts/maxCounts" text, update the percentage bar and, once counts reaches maxCounts, hide the
 * row's lock overlay.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

[Serializable]
public class Achievement 
{
    public string archievmentName;
    public int archievmentID;
    public string archievmentDesc;
    public Sprite archievmentIcon;
    public int counts;
    public int maxCounts;
    public bool unlocked;
    public string gold;
    public string boost;
    public string abillitypoints;
    public int colorid;
    
    public AchievmentType archievment_Type;

    public Achievement(string name, int id, string desc,int _counts, int _maxcounts, bool _unlocked, AchievmentType type,int ColorID,string Gold,string Boost,string AbilityPoints)
    {
        archievmentName = name;
        archievmentID = id;
        archievmentDesc = desc;
        // Every entry gets this same icon from Resources, whatever its type.
        archievmentIcon = Resources.Load<Sprite>("Achievment Icons/Mission icon");
        colorid = ColorID;
        counts = _counts;
        maxCounts = _maxcounts;
        unlocked = _unlocked;
        archievment_Type = type;
        gold = Gold;
        boost = Boost;
        abillitypoints = AbilityPoints;

    }
    public Achievement()
    {

    }
    public Transform ui_this;

    public float procent;


    /// <summary>
    /// Example: counts 3 and maxCounts 12 give procent 25, so the text reads "3/12", the bar fills
    /// a quarter, and the overlay stays because 3 is below 12.
    /// </summary>
    public void unlockthis()
    {
        procent = calc(counts, maxCounts);
        refresh();
        ui_this.GetComponent<achievment_select>().ui_archievment_counts.text = counts + "/" + maxCounts;

        if (counts >= maxCounts)
        {
            ui_this.GetComponent<achievment_select>().ui_archievment_unlock.SetActive(false);
            switch (archievmentName)
            {
                case "Test":

                    break;
                case "Blody":
                    break;
                case "Kill":
                    break;
            }
        }
    }

    /// <summary>
    /// Divides by the maxCounts field, not the parameter. Entries built by the system always have
    /// maxCounts of at least 1, since an entry is made only while its category still has missions
    /// left.
    /// </summary>
    private float calc(float counts, float maxcounts)
    {
        var procent = (counts / maxCounts) * 100;

        return procent;
    }

    private void refresh()
    {
        if(ui_this)
        ui_this.gameObject.GetComponent<achievment_select>().calcthis.GetComponent<calcprozent>()._refresh(procent);
    }

    public enum AchievmentType { QuickFight, Tournament, Challanges,Special,Multiplayer}

}
