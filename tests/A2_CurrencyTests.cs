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
        Assert.Equal("1.234.567", text.text);

        ObscuredPrefs.SetInt("Gold", 1000);
        gold.CalcGold(300);
        Assert.Equal(700, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("700", text.text);
        NoScriptErrors();
    }
}
