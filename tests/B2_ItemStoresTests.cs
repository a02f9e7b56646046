/*
 * Checks the tattoo, shorts and hair stores, which list items that are neither owned nor given at
 * start and sell the shown one for Gold or Silver. Store builds the scene parts common to all
 * three and fills same-named public fields through reflection. BuyShown does one purchase and
 * checks the currency, the counters, the owned-items file and the browse list. ShowPricedIn swipes
 * until an item priced in the wanted currency is shown. The game mode saved before a build decides
 * whether the store opens by itself.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>B2: tattoos, shorts and hair are browsed and bought for Gold or Silver, and owned ones leave the store.</summary>
public class B2_ItemStoresTests : GameTest
{
    /// <summary>
    /// These are overwritten by each Store call, so they belong to the most recently built store.
    /// </summary>
    Text goldText, silverText, goldPrice, silverPrice;
    GameObject beep, soldOut, buyButton;

    // What every item store's scene has: the counters, the price texts, the beep and the sold-out panel,
    // in the fields of the same names on all three stores.
    T Store<T>(string name) where T : Component
    {
        // Builds the Gold and Silver counters with their scripts, the two price texts, a beep with
        // its own AudioSource, the store's own audio, an inactive sold-out panel and a buy button.
        var store = NewObject(name);
        goldText = NewText("Gold");
        goldText.gameObject.AddComponent<GlobalGoldScript>();
        silverText = NewText("Silver");
        silverText.gameObject.AddComponent<GlobalExpScript>();
        goldPrice = NewText("GoldPrice");
        silverPrice = NewText("SilverPrice");
        beep = NewObject("Beep");
        beep.AddComponent<AudioSource>();
        beep.AddComponent<PlaySingleAudio>();
        store.AddComponent<AudioSource>();
        store.AddComponent<PlaySingleAudio>();
        soldOut = NewObject("SoldOut");
        soldOut.SetActive(false);
        buyButton = NewObject("BuyButton");
        var c = store.AddComponent<T>();
        // "Show" gets the sold-out panel and "Hide" gets the buy button, which the sold-out
        // assertions rely on.
        var values = new Dictionary<string, object> { ["Gold_GO"] = goldText.gameObject, ["Global_Silver"] = silverText.gameObject,
            ["BeepSoundGO"] = beep, ["Short_Price_Text_Gold"] = goldPrice, ["Short_Price_Text_Silver"] = silverPrice,
            ["Show"] = new[] { soldOut }, ["Hide"] = new[] { buyButton } };
        // GetField looks up each public field by exact name and returns null if the type lacks it,
        // and SetValue then throws. So every store type needs all seven names.
        foreach (var v in values) typeof(T).GetField(v.Key).SetValue(c, v.Value);
        return c;
    }

    /// <summary>
    /// Both are read fresh on each use, so they reflect the prefs after the purchase.
    /// </summary>
    static int Gold => ObscuredPrefs.GetInt("Gold");
    static int Silver => ObscuredPrefs.GetInt("Silver");

    // Buys the item the store shows, checks the price shown was taken from the right currency and the item
    // saved as owned and off the browse list; returns its name.
    string BuyShown(List<GameObject> browse, Action buy, string ownedFile)
    {
        // The item is priced in Gold when the Gold price text is active, and in Silver otherwise.
        bool forGold = goldPrice.gameObject.activeSelf;
        // Parsing needs the price text to be plain digits.
        int price = int.Parse(forGold ? goldPrice.text : silverPrice.text);
        int gold = Gold, silver = Silver;
        // The list is copied before buying so that Except can find the removed item; Assert.Single
        // requires exactly one.
        var before = browse.ToList();
        buy();
        var item = Assert.Single(before.Except(browse)).GetComponent<SkinScript>();
        Assert.Equal(price, forGold ? item.Gold_PriceInt : item.Silver_PriceInt);
        // Only the paying currency drops. With 5000 of each and a Gold price of 300, Gold becomes
        // 4700 and Silver stays 5000.
        Assert.Equal(forGold ? gold - price : gold, Gold);
        Assert.Equal(forGold ? silver : silver - price, Silver);
        // The "." thousands marks are stripped before the counters are compared with the saved
        // values.
        Assert.Equal(Gold.ToString(), goldText.text.Replace(".", ""));
        Assert.Equal(Silver.ToString(), silverText.text.Replace(".", ""));
        // An owned item is saved under its own name, as both tag and value.
        Assert.Equal(item.NameString, ES2.Load<string>(ownedFile + "?tag=" + item.NameString));
        return item.NameString;
    }

    // Swipes until the shown item is priced in the wanted currency.
    void ShowPricedIn(bool gold, Action swipe)
    {
        // Gives up after 50 swipes; the assertion then fails if no item in that currency was
        // found.
        for (int i = 0; i < 50 && goldPrice.gameObject.activeSelf != gold; i++) swipe();
        Assert.Equal(gold, goldPrice.gameObject.activeSelf);
    }

    Tattoo_Store BuildTattooStore()
    {
        Tattoo_Store store = null;
        EngineDriver.Build(() =>
        {
            store = Store<Tattoo_Store>("TattooStore");
            store.Tattoo_GO = NewObject("Tattoo_GO");
            store.Tattoo_GO.SetActive(false);
            store.TattooMesh = NewObject("Body").AddComponent<MeshRenderer>();
        });
        EngineDriver.Step();
        return store;
    }

    [Fact]
    public void B2_tattoos_are_bought_for_gold_or_silver_and_leave_the_store()
    {
        // In Career mode the tattoo view stays hidden until Activate_Visual_Store.
        ES2.Save("Career", "Current_GameMode.txt?tag=Name");
        ObscuredPrefs.SetInt("Gold", 5000);
        ObscuredPrefs.SetInt("Silver", 5000);
        var store = BuildTattooStore();
        Assert.False(store.Tattoo_GO.activeSelf);
        // Tattoos given at start never appear in the store.
        Assert.DoesNotContain(store.ALL_AvaibleTattoo, t => t.GetComponent<SkinScript>().AvaibleByStart);

        store.Activate_Visual_Store();
        ShowPricedIn(true, store.SwipeRightTattoo);
        // The first purchase is paid in Gold, the second in Silver, so both paths are covered.
        string first = BuyShown(store.ALL_AvaibleTattoo, store.BuyThisTattoo, "ALL_MY_TATTOO.txt");
        ShowPricedIn(false, store.SwipeRightTattoo);
        string second = BuyShown(store.ALL_AvaibleTattoo, store.BuyThisTattoo, "ALL_MY_TATTOO.txt");
        // The remaining count is kept, so after the restart the list must hold exactly that many
        // items and neither bought name.
        int left = store.ALL_AvaibleTattoo.Count;
        NoScriptErrors();

        Restart();
        store = BuildTattooStore();
        var names = store.ALL_AvaibleTattoo.Select(t => t.GetComponent<SkinScript>().NameString).ToList();
        Assert.DoesNotContain(first, names);
        Assert.DoesNotContain(second, names);
        Assert.Equal(left, names.Count);
        NoScriptErrors();
    }

    [Fact]
    public void B2_shorts_open_by_themselves_in_multiplayer_and_sell_out()
    {
        // In Multiplayer mode the shorts view opens by itself, with the multiplayer back button
        // instead of the normal one.
        ES2.Save("Multiplayer", "Current_GameMode.txt?tag=Name");
        ObscuredPrefs.SetInt("Gold", 100000);
        ObscuredPrefs.SetInt("Silver", 100000);
        Shorts_Store store = null;
        EngineDriver.Build(() =>
        {
            store = Store<Shorts_Store>("ShortsStore");
            store.Shorts_GO = NewObject("Shorts_GO");
            store.Shorts_GO.SetActive(false);
            store.VisualBtnGO = NewObject("VisualButton");
            var show = store.VisualBtnGO.AddComponent<ShowGameObject>();
            // The visual button's ShowGameObject gets empty lists, so showing it changes no other
            // object.
            show.ShowGameObjectGO = show.HideGameObjectsGO = new GameObject[0];
            store.BackBtn_Multiplayer_GO = NewObject("BackMultiplayer");
            store.BackBtn_Multiplayer_GO.SetActive(false);
            store.NormalBacktnGO = NewObject("Back");
            store.ShortsMesh = NewObject("Shorts").AddComponent<MeshRenderer>();
        });
        EngineDriver.Step();
        Assert.True(store.Shorts_GO.activeSelf);
        Assert.True(store.BackBtn_Multiplayer_GO.activeSelf);
        Assert.False(store.NormalBacktnGO.activeSelf);
        // Shorts marked NotInStore or AvaibleByStart are left out.
        Assert.DoesNotContain(store.ALL_AvaibleShorts, s => s.GetComponent<SkinScript>().NotInStore || s.GetComponent<SkinScript>().AvaibleByStart);

        // With 100000 of each currency, every purchase is affordable. Each one is checked in
        // whichever currency the next item shows.
        while (store.ALL_AvaibleShorts.Count > 0)
            BuyShown(store.ALL_AvaibleShorts, store.BuyThisShort, "ALL_MY_SHORTS.txt");
        // Once the last item is sold, the Show list (the sold-out panel) is active and the Hide
        // list (the buy button) is hidden.
        Assert.True(soldOut.activeSelf);
        Assert.False(buyButton.activeSelf);
        NoScriptErrors();
    }

    [Fact]
    public void B2_hair_shows_on_the_head_and_is_bought()
    {
        ES2.Save("Career", "Current_GameMode.txt?tag=Name");
        ObscuredPrefs.SetInt("Gold", 5000);
        ObscuredPrefs.SetInt("Silver", 5000);
        Hair_Store store = null;
        EngineDriver.Build(() =>
        {
            store = Store<Hair_Store>("HairStore");
            store.Hairs_GO = NewObject("Hairs_GO");
            // The head bone gets one child named after each HairsPrefab item, so the store has a
            // matching hair object to switch on for each shown item.
            store.HeadPlayer1Bone = NewObject("Bip001 Head").transform;
            foreach (var hair in Resources.LoadAll("HairsPrefab").Cast<GameObject>())
                NewObject(hair.GetComponent<SkinScript>().NameString).transform.SetParent(store.HeadPlayer1Bone);
        });
        EngineDriver.Step();

        store.Activate_Visual_Store();
        ShowPricedIn(false, store.SwipeRightHairs);
        // Exactly one hair child is active, and its name must be the hair that is then bought.
        string onHead = Assert.Single(store.HeadPlayer1Bone.Cast<Transform>(), c => c.gameObject.activeSelf).name;
        Assert.Equal(onHead, BuyShown(store.ALL_AvaibleHairs, store.BuyThisHair, "ALL_MY_HAIRS.txt"));
        // The second hair is priced in Gold, after the first was paid in Silver.
        ShowPricedIn(true, store.SwipeRightHairs);
        BuyShown(store.ALL_AvaibleHairs, store.BuyThisHair, "ALL_MY_HAIRS.txt");
        NoScriptErrors();
    }
}
