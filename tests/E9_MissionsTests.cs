/*
 * Checks that a mission met in a fight pays its Gold, boosts and ability points once on the win
 * board, and that the missions screen then counts it and drops its row. MissionsScreen builds the
 * screen with a row template and steps once so achievmentsystem_base fills the list with one row
 * per category. QuickKO plays a quick fight to a knockout and returns the board after its first
 * step. Saved mission tags and done counters persist across Restart, which stops a second payout
 * and lets a streak span several fights.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>E9: missions (Resources/Missions) paid on the win board and counted on the missions screen (achievmentsystem_base).</summary>
public class E9_MissionsTests : GameTest
{
    /// <summary>The missions screen: the list its rows go into and the row prefab (achievment_select with its texts and calcprozent bar).</summary>
    static Transform MissionsScreen()
    {
        Transform list = null;
        EngineDriver.Build(() =>
        {
            var prefabs = NewObject("Prefabs");
            // The row template sits under an inactive parent, so only the copies the screen makes
            // are live in the list.
            prefabs.SetActive(false);
            var row = NewObject("MissionRow");
            row.transform.SetParent(prefabs.transform);
            T Part<T>(string name) where T : Component
            {
                var part = new GameObject(name).AddComponent<T>();
                part.transform.SetParent(row.transform);
                return part;
            }
            var select = row.AddComponent<achievment_select>();
            (select.ui_archievment_icon, select.ui_archievment_name, select.ui_archievment_desc) = (Part<Image>("Icon"), Part<Text>("Name"), Part<Text>("Description"));
            (select.ui_archievment_counts, select.GoldText, select.BoostText, select.AbilityText) = (Part<Text>("Counts"), Part<Text>("Gold"), Part<Text>("Boosts"), Part<Text>("AbilityPoints"));
            select.ui_archievment_unlock = NewObject("Locked");
            select.ui_archievment_unlock.transform.SetParent(row.transform);
            // The progress bar gets an Image and a Percent text, and the row's percentage is read
            // from that text.
            var bar = Part<calcprozent>("Progress");
            (bar.x, bar.y) = (bar.gameObject.AddComponent<Image>(), NewText("Percent"));
            bar.y.transform.SetParent(bar.transform);
            select.calcthis = bar.gameObject;

            var screen = NewObject("Missions").AddComponent<achievmentsystem_base>();
            (screen.achievmentPrefab, screen.list) = (row, NewObject("List").transform);
            // The list is captured inside Build so it can be returned after the step that fills
            // it.
            list = screen.list;
        });
        // One step runs the screen's start, which creates the rows.
        EngineDriver.Step();
        return list;
    }

    static Text RowText(Transform row, string part) => row.FindDeepChild(part).GetComponent<Text>();

    static WinBoard QuickKO(bool blueWins = true)
    {
        var fight = FightScene.QuickFight();
        fight.SkipToTheFight();
        FightEnd.KnockOut(fight, blueWins);
        // Allows up to 40 seconds of engine time for the fight to end and the board to appear.
        Assert.True(EngineDriver.RunUntil(() => fight.Ending.WinboardGO.activeSelf, 40f));
        EngineDriver.Step(); // the board starts
        return fight.Ending.WinboardGO.GetComponent<WinBoard>();
    }

    [Fact]
    public void E9_a_mission_met_in_a_fight_pays_once_and_the_missions_screen_counts_it_done_for_its_category()
    {
        var list = MissionsScreen();
        // While no mission is done there is one row per category, in this order.
        Assert.Equal(new[] { "Quick Fight", "Tournament", "Challanges", "Special", "Multiplayer" }, list.Cast<Transform>().Select(r => r.name));
        Transform quick = list.Cast<Transform>().First();
        Assert.Equal("Win a Quick Fight by KO.", RowText(quick, "Description").text);
        Assert.Equal("0/1", RowText(quick, "Counts").text);
        Assert.Equal("250", RowText(quick, "Gold").text);
        Assert.Equal("0 %", RowText(quick, "Percent").text);
        // Nothing is counted done before any fight.
        Assert.Equal(0, ObscuredPrefs.GetInt("QuickFightsDone"));

        Restart();
        var board = QuickKO(blueWins: false); // a quick fight lost by KO pays nothing
        Assert.False(board.MissionBorderGO.activeSelf || ES2.Exists("MissionName.txt?tag=QuickFight_Win_By_KO"));
        // No starting Gold is set, so 0 means the lost fight paid no mission Gold.
        Assert.Equal(0, ObscuredPrefs.GetInt("Gold"));

        Restart();
        board = QuickKO(); // the mission met: a quick fight won by KO
        Assert.True(board.MissionBorderGO.activeSelf);
        // The board shows the mission's pay, and its 250 Gold matches the screen's Gold text.
        Assert.Equal(("250", "1", "2"), (board.GoldMIssionText.text, board.BoostMissionText.text, board.AbilityText.text));
        Assert.Equal(250, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal(1, ObscuredPrefs.GetInt("Boosts"));
        Assert.Equal(2, ObscuredPrefs.GetInt("AbillityPoints"));
        Assert.Equal("Cash", board.GetComponent<AudioSource>().clip.name);
        // Tag 1 marks the mission as paid, and this tag is what blocks the second payout below.
        Assert.Equal(1, ES2.Load<int>("MissionName.txt?tag=QuickFight_Win_By_KO"));
        // The mission border hides again within 1.6 seconds.
        EngineDriver.RunFor(1.6f);
        Assert.False(board.MissionBorderGO.activeSelf);
        NoScriptErrors();

        Restart();
        board = QuickKO(); // met again: paid once only
        Assert.False(board.MissionBorderGO.activeSelf);
        // The balances are unchanged from the first payout.
        Assert.Equal(250, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal(1, ObscuredPrefs.GetInt("Boosts"));
        Assert.Equal(2, ObscuredPrefs.GetInt("AbillityPoints"));

        Restart();
        list = MissionsScreen();
        // Opening the screen counts the paid mission under its category.
        Assert.Equal(1, ObscuredPrefs.GetInt("QuickFightsDone"));
        Assert.Equal(0, ObscuredPrefs.GetInt("ChallangeDone"));
        Assert.Equal(new[] { "Tournament", "Challanges", "Special", "Multiplayer" }, list.Cast<Transform>().Select(r => r.name)); // no quick fight mission left
        NoScriptErrors();
    }

    [Fact]
    public void E9_three_submission_wins_in_a_row_pay_the_streak_mission_though_the_missions_screen_was_opened_between()
    {
        // Each round restarts with the saves kept, so the streak lives only in saved state.
        for (int win = 1; win <= 3; win++)
        {
            Restart();
            var fight = FightScene.QuickFight();
            fight.SkipToTheFight();
            FightEnd.Submission(fight);
            FightEnd.RunToTheWinBoard(fight);
            NoScriptErrors();
            Restart();
            // Opening the missions screen between fights must not break the streak.
            MissionsScreen();
            Assert.Equal(win == 3 ? 1 : 0, ObscuredPrefs.GetInt("SpecialDone")); // the streak is done at its third win
        }
        Assert.Equal(999, ES2.Load<int>("MissionName.txt?tag=Special_Submission_Streak"));
        // These are the totals after all three fights, with no starting balances set.
        Assert.Equal((750, 3, 5), (ObscuredPrefs.GetInt("Gold"), ObscuredPrefs.GetInt("Boosts"), ObscuredPrefs.GetInt("AbillityPoints")));
        NoScriptErrors();
    }
}
