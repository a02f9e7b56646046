/*
 * Holds one mission's settings, set in the inspector: its category, game mode, win conditions,
 * fighter names, handicaps and rewards. Two methods turn the category and game mode enums into
 * matching strings in CatergoryString and GameModeString. Those strings are only written when the
 * methods are called, so callers must call them before reading the strings.
 */
using UnityEngine;

public class MissionPrefab : MonoBehaviour 
{
    /// <summary>
    /// Values are numbered 0 to 4, so an int cast to this enum maps straight onto these members.
    /// </summary>
    public enum Catetegory
    {
        QuickFight = 0,
        Tournament = 1,
        Challanges = 2,
        Special = 3,
        Multiplayer = 4
    }

    public Catetegory category;

    public string MissionName;
    public string MissionText; //text thats shown when you start a level

    public enum GameMode
    {
        None = 0,
        Career = 1,
        QuickFight = 2,
        LW_Challenge = 3,
        MW_Challenge = 4,
        HW_Challenge = 5,
        Rumble_Challenge = 6,
        LW_Tournament = 7,
        MW_Tournament = 8,
        HW_Tournament = 9,
        Rumble_Tournament = 10,
        Multiplayer = 11
    }
    public GameMode gamemode;

    public bool WinningBy_Submission_Bool; 
    public bool WinningBy_KO_Bool;
    public bool WinningBy_Points_Bool;

    public string YourFighterName;

    public string OpponentName;
    /// <summary>
    /// Range only limits the inspector slider to 0 to 5000; values assigned from code are not
    /// clamped.
    /// </summary>
    [Range(0, 5000)]
    public float Your_TotalStrength_Advantage;
    [Range(0, 100)]
    public float PercentageMoreHits;
    public bool In_A_Row; //used when they just need to win the level x amount of times in a row to complete mission
    public int Wins_In_A_Row; //how many time they need to win in a row
    public int RewardGold;
    public int RewardBoost;
    public int RewardAbiilityPoints;

    /// <summary>
    /// Neither string changes when category or gamemode changes until CatetegoryFunc or Game_Modes
    /// is called again.
    /// </summary>
    public string CatergoryString;
    public string GameModeString;

    //sets CatergoryString from the category
    public void CatetegoryFunc()
    {
        // Each case writes the member's own name, so category = Tournament (1) gives "Tournament";
        // a value outside 0 to 4, such as (Catetegory)7, matches no case and leaves
        // CatergoryString as it was.
        switch(category)
        {
            case Catetegory.QuickFight:
                {
                    CatergoryString = "QuickFight";
                }
                break;

            case Catetegory.Tournament:
                {
                    CatergoryString = "Tournament";
                }
                break;

            case Catetegory.Challanges:
                {
                    CatergoryString = "Challanges";
                }
                break;

            case Catetegory.Special:
                {
                    CatergoryString = "Special";
                }
                break;

            case Catetegory.Multiplayer:
                {
                    CatergoryString = "Multiplayer";
                }
                break;
        }
    }

    /// <summary>
    /// Sets GameModeString from gamemode in the same way, for example HW_Tournament (9) gives
    /// "HW_Tournament".
    /// </summary>
    public void Game_Modes()
    {
        // A gamemode outside 0 to 11 matches no case, so GameModeString keeps its earlier value.
        switch (gamemode)
        {
            case GameMode.None:
                { GameModeString = "None"; }
                break;

            case GameMode.Career:
                { GameModeString = "Career"; }
                break;

            case GameMode.QuickFight:
                { GameModeString = "QuickFight"; }
                break;

            case GameMode.LW_Challenge:
                { GameModeString = "LW_Challenge"; }
                break;

            case GameMode.MW_Challenge:
                { GameModeString = "MW_Challenge"; }
                break;

            case GameMode.HW_Challenge:
                { GameModeString = "HW_Challenge"; }
                break;

            case GameMode.Rumble_Challenge:
                { GameModeString = "Rumble_Challenge"; }
                break;

            case GameMode.LW_Tournament:
                { GameModeString = "LW_Tournament"; }
                break;

            case GameMode.MW_Tournament:
                { GameModeString = "MW_Tournament"; }
                break;

            case GameMode.HW_Tournament:
                { GameModeString = "HW_Tournament"; }
                break;

            case GameMode.Rumble_Tournament:
                { GameModeString = "Rumble_Tournament"; }
                break;

            case GameMode.Multiplayer:
                { GameModeString = "Multiplayer"; }
                break;
        }  
    }
}
