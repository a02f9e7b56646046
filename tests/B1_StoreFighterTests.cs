/*
 * Checks that Store_Fighter offers only fighters marked Avaible_Store that aren't owned yet, shows
 * the first one's name, price and strength, and sells it for Gold with BuyFighter(false). A sale
 * moves Gold, registers the fighter as owned and career fighter, saves its stats, and removes it
 * from AllAvaibleFighters for the rest of the session and after a restart. If Gold is short, the
 * beep plays and nothing changes. BuildStore wires the full store scene inside EngineDriver.Build
 * and steps once.
 */
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>B1: the fighter store shows the fighters not owned and sells them for Gold.</summary>
public class B1_StoreFighterTests : GameTest
{
    /// <summary>
    /// The Gold text carries GlobalGoldScript, so a purchase refreshes it. The beep has its own
    /// AudioSource and PlaySingleAudio, separate from the store's, so its PlayCount counts only
    /// failed purchases.
    /// </summary>
    static Store_Fighter BuildStore()
    {
        Store_Fighter store = null;
        EngineDriver.Build(() =>
        {
            var go = NewObject("Store");
            go.AddComponent<AudioSource>();
            go.AddComponent<PlaySingleAudio>();
            store = go.AddComponent<Store_Fighter>();
            store.iapScript = go.AddComponent<IAPManager>();
            store.Player1GO = NewObject("Player1");
            store.Player1GO.AddComponent<Animator>();
            store.Player1WeightClassImage = NewObject("WeightClass").AddComponent<Image>();
            store.PlayerName_Text = NewText("Name"); store.Country_Text = NewText("Country");
            store.FightingStyle_Text = NewText("Style");
            store.StartPrice_Text = NewText("GoldPrice"); store.EndPrice_Text = NewText("MoneyPrice");
            store.TotalStartStrength = NewText("StrengthNow"); store.TotalEndStrength = NewText("StrengthFinal");
            store.Fighter_ShowBorderGO = NewObject("Border");
            store.GlobalGold_GO = NewText("Gold").gameObject;
            store.GlobalGold_GO.AddComponent<GlobalGoldScript>();
            store.BeepSound = NewObject("Beep");
            store.BeepSound.AddComponent<AudioSource>();
            store.BeepSound.AddComponent<PlaySingleAudio>();
        });
        EngineDriver.Step();
        return store;
    }

    [Fact]
    public void B1_buying_the_shown_fighter_for_gold_makes_it_yours_and_the_career_fighter()
    {
        ObscuredPrefs.SetInt("Gold", 1000);
        var store = BuildStore();
        // Index 0 is the fighter shown when the store opens.
        var shown = store.AllAvaibleFighters[0].GetComponent<FighterStats>();
        // AllFighters being larger shows that some fighters are filtered out of the store list.
        Assert.True(store.AllFighters.Count > store.AllAvaibleFighters.Count);
        Assert.All(store.AllAvaibleFighters, f => Assert.True(f.GetComponent<FighterStats>().Avaible_Store));
        Assert.Equal(shown.ShownName + " " + shown.Surname, store.PlayerName_Text.text);
        Assert.Equal(shown.Price.ToString(), store.StartPrice_Text.text);
        // The five stats are summed. The start text shows a tenth of the sum, truncated, and the
        // end text shows the whole sum: 355 shows as "35" and "355".
        float strength = shown.Health + shown.Power + shown.Speed + shown.Stamina + shown.Defense;
        Assert.Equal(((int)(strength / 10)).ToString(), store.TotalStartStrength.text);
        Assert.Equal(((int)strength).ToString(), store.TotalEndStrength.text);

        // The test relies on the first fighter costing more than 1000, so this purchase fails with
        // a beep.
        store.BuyFighter(false); // 1000 Gold is too little
        Assert.Equal(1, store.BeepSound.GetComponent<AudioSource>().PlayCount);
        Assert.Equal(1000, ObscuredPrefs.GetInt("Gold"));
        Assert.False(ES2.Exists("ALL_MY_FIGHTERS.txt?tag=" + shown.Name));
        Assert.Equal(shown.ShownName + " " + shown.Surname, store.PlayerName_Text.text);

        // Gold is set 500 above the price, so exactly 500 must be left.
        ObscuredPrefs.SetInt("Gold", shown.Price + 500);
        store.BuyFighter(false);
        Assert.Equal(500, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("500", store.GlobalGold_GO.GetComponent<Text>().text);
        Assert.Equal(shown.Name, ES2.Load<string>("ALL_MY_FIGHTERS.txt?tag=" + shown.Name));
        Assert.Equal(shown.Name, ObscuredPrefs.GetString("Current_Career_Fighter"));
        Assert.Equal(shown.Name, ObscuredPrefs.GetString("Player1"));
        // The saved Power and Health are the store values divided by 10, matching the tenth shown
        // as start strength.
        Assert.Equal(shown.Power / 10, ES2.Load<float>(shown.Name + ".txt?tag=Power"));
        Assert.Equal(shown.Health / 10, ES2.Load<float>(shown.Name + ".txt?tag=Health"));
        Assert.DoesNotContain(store.AllAvaibleFighters, f => f.GetComponent<FighterStats>().Name == shown.Name);
        // After the sale the display moves on to another fighter.
        Assert.NotEqual(shown.ShownName + " " + shown.Surname, store.PlayerName_Text.text);
        NoScriptErrors();

        Restart();
        store = BuildStore();
        // After a restart the list is rebuilt from the saves and still leaves out the bought
        // fighter.
        Assert.DoesNotContain(store.AllAvaibleFighters, f => f.GetComponent<FighterStats>().Name == shown.Name);
        NoScriptErrors();
    }

    [Fact]
    public void B1_with_every_store_fighter_bought_the_store_opens_empty_and_swipes_do_nothing()
    {
        // One million Gold is meant to pay for every store fighter. Each sale removes one fighter
        // from AllAvaibleFighters, which is what ends the loop.
        ObscuredPrefs.SetInt("Gold", 1000000);
        var store = BuildStore();
        while (store.AllAvaibleFighters.Count > 0) store.BuyFighter(false); // the last purchase leaves none to show
        Restart();
        store = BuildStore();
        // The store opens with nothing to show; swiping on the empty list leaves the name text
        // empty and logs no script error.
        Assert.Empty(store.AllAvaibleFighters);
        store.SwipeLeft();
        store.SwipeRight();
        Assert.Equal("", store.PlayerName_Text.text); // no fighter on show
        NoScriptErrors();
    }
}
