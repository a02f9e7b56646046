/*
 * Checks the currency scripts, which read a counter from ObscuredPrefs, show it with "." thousands
 * marks and subtract from it when spent. In the points test, GlobalMultiplayerAttributes is wired
 * to a Gold text that carries GlobalGoldScript, so a purchase refreshes both counters. The points
 * object also carries the PlaySingleAudio whose beep is counted when Gold is short.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>A2: the currency counters show "." thousands marks and spend what is saved.</summary>
public class A2_CurrencyTests : GameTest
{
    [Fact]
    public void A2_gold_counter_shows_thousands_marks_and_spends()
    {
        ObscuredPrefs.SetInt("Gold", 1234567);
        var text = NewText("Gold");
        var gold = text.gameObject.AddComponent<GlobalGoldScript>();
        EngineDriver.Step();
        // 1234567 is shown as "1.234.567", with a mark every three digits from the right.
        Assert.Equal("1.234.567", text.text);

        ObscuredPrefs.SetInt("Gold", 1000);
        // 1000 minus 300 leaves 700, both saved and shown.
        gold.CalcGold(300);
        Assert.Equal(700, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("700", text.text);
        NoScriptErrors();
    }

    [Fact]
    public void A2_multiplayer_points_bought_for_2000_gold()
    {
        ObscuredPrefs.SetInt("MultiplayerAbillityPoints", 950);
        // 1999 is one below the 2000 Gold price, so this is the boundary case.
        ObscuredPrefs.SetInt("Gold", 1999);
        var text = NewText("MultiplayerPoints");
        text.gameObject.AddComponent<AudioSource>();
        text.gameObject.AddComponent<PlaySingleAudio>();
        var points = text.gameObject.AddComponent<GlobalMultiplayerAttributes>();
        points.GoldGO = NewText("Gold").gameObject;
        points.GoldGO.AddComponent<GlobalGoldScript>();
        EngineDriver.Step();
        Assert.Equal("950", text.text);

        // The beep comes from the AudioSource on the points object, and neither counter moves.
        points.Fake_Buy_Points(100); // too little Gold: a beep, nothing bought
        Assert.Equal(1, text.GetComponent<AudioSource>().PlayCount);
        Assert.Equal(950, ObscuredPrefs.GetInt("MultiplayerAbillityPoints"));
        Assert.Equal(1999, ObscuredPrefs.GetInt("Gold"));

        // 2000 is exactly enough: Gold drops to 0, and the points go from 950 to 1050, shown as
        // "1.050".
        ObscuredPrefs.SetInt("Gold", 2000);
        points.Fake_Buy_Points(100);
        Assert.Equal(1050, ObscuredPrefs.GetInt("MultiplayerAbillityPoints"));
        Assert.Equal(0, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("0", points.GoldGO.GetComponent<Text>().text);
        Assert.Equal("1.050", text.text);
        NoScriptErrors();
    }

    [Fact]
    public void A2_training_tickets_and_permanent_boosts_show_and_spend()
    {
        ObscuredPrefs.SetInt("TrainingTickets", 12);
        ObscuredPrefs.SetInt("PermanentBoosts", 25000);
        var ticketsText = NewText("Tickets");
        var tickets = ticketsText.gameObject.AddComponent<GlobalTrainingTickets>();
        var boostsText = NewText("PermanentBoosts");
        var boosts = boostsText.gameObject.AddComponent<GlobalPermanentBoost>();
        EngineDriver.Step();
        Assert.Equal("12", ticketsText.text);
        Assert.Equal("25.000", boostsText.text);

        tickets.CalcTrainingTickets(1);
        // Both counters drop by one; 25000 becomes 24999, which still gets its mark as "24.999".
        boosts.CalcPermanentBoosts(1);
        Assert.Equal(11, ObscuredPrefs.GetInt("TrainingTickets"));
        Assert.Equal("11", ticketsText.text);
        Assert.Equal(24999, ObscuredPrefs.GetInt("PermanentBoosts"));
        Assert.Equal("24.999", boostsText.text);
        NoScriptErrors();
    }
}
