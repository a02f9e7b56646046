/*
 * Tests the black market purchases. Each test seeds balances in ObscuredPrefs and wires store
 * components to counter texts and a beep object inside EngineDriver.Build. It steps one frame,
 * then calls the purchase methods directly. A successful buy is checked through the prefs, the
 * counter texts and the store's own texts. A refused buy is checked by the beep object's play
 * count going up while the balances stay the same.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>B3: the black market sells boosts and tickets for Silver, ability points and coaches for Gold,
/// and the old store unlocks fighters for Coins.</summary>
public class B3_BlackMarketTests : GameTest
{
    /// <summary>
    /// Beeper gives an object an AudioSource and a PlaySingleAudio. Plays reads that AudioSource's
    /// PlayCount, which is how the tests detect a refused purchase.
    /// </summary>
    static GameObject Beeper(string name)
    {
        var go = NewObject(name);
        go.AddComponent<AudioSource>();
        go.AddComponent<PlaySingleAudio>();
        return go;
    }

    /// <summary>
    /// Counter builds a Text object that carries the global counter component T. Shown reads that
    /// Text, so assertions check what the player would see, not just the stored pref.
    /// </summary>
    static GameObject Counter<T>(string name) where T : Component
    {
        var go = NewText(name).gameObject;
        go.AddComponent<T>();
        return go;
    }

    static int Plays(GameObject go) => go.GetComponent<AudioSource>().PlayCount;
    static string Shown(GameObject counter) => counter.GetComponent<Text>().text;

    [Fact]
    public void B3_boosts_tickets_and_ability_points_are_bought_with_their_currency()
    {
        // The worked numbers below all start from these balances: 400 Silver, 150 Gold and 2
        // boosts.
        ObscuredPrefs.SetInt("Silver", 400);
        ObscuredPrefs.SetInt("Gold", 150);
        ObscuredPrefs.SetInt("Boosts", 2);
        Boost_Script_Store boosts = null; TicketScript tickets = null; Abilities_Store abilities = null;
        // One beep object is shared by all three stores, so its play count adds up across the
        // test: 1 after the boost refusal and 2 after the ability refusal.
        GameObject silver = null, gold = null, boostCounter = null, points = null, beep = null;
        EngineDriver.Build(() =>
        {
            silver = Counter<GlobalExpScript>("Silver");
            gold = Counter<GlobalGoldScript>("Gold");
            boostCounter = Counter<Boosts>("Boosts");
            points = Counter<GlobalAbillityPoints>("AbillityPoints");
            beep = Beeper("Beep");
            boosts = Beeper("BoostStore").AddComponent<Boost_Script_Store>();
            boosts.Boosts_GO = NewObject("BoostsPanel");
            boosts.Boosts_GO.SetActive(false);
            boosts.Global_Silver = silver; boosts.BeepSoundGO = beep; boosts.Global_BoostGO = boostCounter;
            boosts.Boost_Count_Text = NewText("BoostCount"); boosts.Boost_Price_Text = NewText("BoostPrice");
            // Two boost packs: index 0 costs 100 Silver for 5 boosts, and index 1 costs 300 Silver
            // for 20 boosts.
            boosts.Boost_Prices = new List<int> { 100, 300 }; boosts.Boosts = new List<int> { 5, 20 };
            tickets = Beeper("TicketStore").AddComponent<TicketScript>();
            tickets.Global_Silver = silver; tickets.BeepSoundGO = beep;
            tickets.Ticket_Count_Text = NewText("TicketCount"); tickets.Ticket_Price_Text = NewText("TicketPrice");
            tickets.Ticket_Prices = new List<int> { 50, 120 }; tickets.Tickets = new List<int> { 1, 3 };
            abilities = Beeper("AbilityStore").AddComponent<Abilities_Store>();
            abilities.Gold_GO = gold; abilities.BeepSoundGO = beep; abilities.GlobalAbilitesGO = points;
            abilities.AbillityPoints_Count_Text = NewText("AbilityCount"); abilities.AbillityPoints_Price_Text = NewText("AbilityPrice");
            abilities.AbillityPoints_Prices = new List<int> { 100, 250 }; abilities.AbillityPointss = new List<int> { 10, 30 };
        });
        // One frame runs after building and before any store method is called.
        EngineDriver.Step();

        boosts.Activate_Visual_Store();
        Assert.True(boosts.Boosts_GO.activeSelf);
        // A right swipe from pack 0 selects pack 1, so the texts show price 300 and count X20.
        boosts.SwipeRightBoosts();
        Assert.Equal("300", boosts.Boost_Price_Text.text);
        Assert.Equal("X20", boosts.Boost_Count_Text.text);
        // Buying pack 1 traced: 400 - 300 leaves 100 Silver, and 2 + 20 gives 22 boosts. The pref
        // and the displayed counters must both show these values.
        boosts.BuyThisBoost();
        Assert.Equal(100, ObscuredPrefs.GetInt("Silver"));
        Assert.Equal(22, ObscuredPrefs.GetInt("Boosts"));
        Assert.Equal("22", Shown(boostCounter));
        Assert.Equal("100", Shown(silver));
        boosts.BuyThisBoost(); // 300 Silver, only 100 left
        // The refusal plays the beep once and leaves the boost count at 22.
        Assert.Equal(1, Plays(beep));
        Assert.Equal(22, ObscuredPrefs.GetInt("Boosts"));

        // The ticket list has two packs, so a left swipe from index 0 lands on index 1 (price
        // 120). The right swipe that follows wraps back to index 0, which is 1 ticket for 50
        // Silver, leaving 100 - 50 = 50 Silver.
        tickets.SwipeLeftTickets(); // wraps round to the last pack
        Assert.Equal("120", tickets.Ticket_Price_Text.text);
        tickets.SwipeRightTickets();
        tickets.BuyThisTicket();
        Assert.Equal(1, ObscuredPrefs.GetInt("TrainingTickets"));
        Assert.Equal("50", Shown(silver));

        // The first buy uses pack 0: 150 - 100 leaves 50 Gold and grants 10 points. The second buy
        // at 100 Gold is refused with only 50 left.
        abilities.BuyThisAbillityPoints();
        Assert.Equal(10, ObscuredPrefs.GetInt("AbillityPoints"));
        Assert.Equal("10", Shown(points));
        Assert.Equal("50", Shown(gold));
        abilities.BuyThisAbillityPoints();
        Assert.Equal(2, Plays(beep));
        Assert.Equal(10, ObscuredPrefs.GetInt("AbillityPoints"));
        NoScriptErrors();
    }

    [Fact]
    public void B3_coin_unlock_needs_the_fighters_price_in_coins()
    {
        // With 10 Coins the first unlock is expected to fail: one beep on the unlock object, Coins
        // unchanged and no saved fighter entry.
        ObscuredPrefs.SetInt("Coins", 10);
        var fighter = Resources.Load<GameObject>("Fighters/Konor").GetComponent<FighterStats>();
        UnlockFighter unlock = null;
        GameObject sequence = null;
        EngineDriver.Build(() =>
        {
            var selection = NewObject("Selection");
            selection.SetActive(false); // only its shown fighter is read here; the selection scene itself is D6
            selection.AddComponent<SelectionScene>().Script_Prefab_Player1 = fighter;
            sequence = NewObject("Blizzard");
            sequence.SetActive(false);
            sequence.AddComponent<Image>();
            sequence.AddComponent<UI_Sequence>().SequenceFolder = "Blizzard";
            var go = Beeper("Unlock");
            var show = go.AddComponent<ShowGameObject>();
            // A single empty array is assigned to both ShowGameObject lists.
            show.ShowGameObjectGO = show.HideGameObjectsGO = new GameObject[0];
            unlock = go.AddComponent<UnlockFighter>();
            unlock.Coins_Text = NewText("Coins");
            unlock.Selection_GO = selection;
            unlock.SequenceGO = sequence;
        });
        EngineDriver.Step();

        unlock.UnlockFighterFunc();
        Assert.Equal(1, Plays(unlock.gameObject));
        Assert.Equal(10, ObscuredPrefs.GetInt("Coins"));
        Assert.False(ES2.Exists("ALL_MY_FIGHTERS.txt?tag=" + fighter.Name));

        // Setting Coins to price + 5 means a successful unlock leaves exactly "5" on the coin
        // text. The fighter's name is saved under its own tag, and the sequence object is switched
        // on.
        ObscuredPrefs.SetInt("Coins", fighter.Price + 5);
        unlock.UnlockFighterFunc();
        Assert.Equal("5", unlock.Coins_Text.text);
        Assert.Equal(fighter.Name, ES2.Load<string>("ALL_MY_FIGHTERS.txt?tag=" + fighter.Name));
        Assert.True(sequence.activeSelf);
        var owned = Spawn<LoadCustomPlayers>().All_MY_Avaible_CustomFighters; // the next fighter list
        // A fresh LoadCustomPlayers is expected to list the fighter with a tenth of its prefab
        // Health. This is the coin-unlock case; the money purchase in B5 expects full stats.
        Assert.Contains(owned, f => f.GetComponent<FighterStats>().Name == fighter.Name && f.GetComponent<FighterStats>().Health == fighter.Health / 10f);
        NoScriptErrors();
    }

    [Fact]
    public void B3_a_coach_is_bought_once_for_gold()
    {
        ObscuredPrefs.SetInt("Gold", 1000);
        BuyCoach coaches = null;
        EngineDriver.Build(() =>
        {
            coaches = Beeper("CoachStore").AddComponent<BuyCoach>();
            coaches.GlobalGoldGO = Counter<GlobalGoldScript>("Gold");
            coaches.BeepSoundGO = Beeper("Beep");
            // Each style fills one slot in three parallel lists, so index i means the same style
            // in AllSyles, OwnedText and Coaches.
            foreach (string style in new[] { "KARATE", "JUDO" })
            {
                coaches.AllSyles.Add(Resources.Load<GameObject>("Styles/" + style));
                coaches.OwnedText.Add(NewObject(style + " owned"));
                // The owned label just added starts hidden, so its activeSelf after a purchase
                // shows that the buy went through.
                coaches.OwnedText[^1].SetActive(false);
                coaches.Coaches.Add(NewObject(style + " coach"));
            }
        });
        EngineDriver.Step();
        // The expected cost is read from the first style's SilverPrice field. The Gold balance is
        // expected to drop by exactly that amount.
        int price = coaches.AllSyles[0].GetComponent<Fighting_Styles>().SilverPrice;

        coaches.Buy_Coach_Store(0);
        Assert.Equal((1000 - price).ToString(), Shown(coaches.GlobalGoldGO));
        Assert.True(coaches.OwnedText[0].activeSelf);
        Assert.False(coaches.Coaches[0].activeSelf);
        Assert.True(ES2.Exists("ALL_MY_COACHES.txt?tag=KARATE"));
        coaches.Buy_Coach_Store(0); // owned already
        coaches.Buy_Coach_Store(1); // too little Gold
        // The repeat buy and the unaffordable buy each beep once, for a total of 2, and neither
        // changes Gold.
        Assert.Equal(2, Plays(coaches.BeepSoundGO));
        Assert.Equal(1000 - price, ObscuredPrefs.GetInt("Gold"));
        NoScriptErrors();
    }
}
