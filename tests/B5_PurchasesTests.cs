/*
 * Tests in-app purchases. OpenStore loads the Store scene through a builder that creates an
 * IAPManager and a special offers popup with one border per pack. Buy approves the next purchase
 * through StandInBilling only when paid is true, then calls BuyConsumable and steps once. A paid
 * purchase reloads the scene, which runs the builder again and replaces iap, offers and
 * offerBorders.
 */
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using UnityEngine.Purchasing;
using Xunit;

/// <summary>B5: in-app purchases through IAPManager (the billing stand-in refuses unless the test allows it).</summary>
public class B5_PurchasesTests : GameTest
{
    IAPManager iap;
    SpecialOfferPopup offers;
    /// <summary>
    /// This list is cleared on each build, so it only ever holds the current scene's borders.
    /// </summary>
    readonly List<GameObject> offerBorders = new List<GameObject>();

    // The store scene: IAPManager, and the special offers popup with one border per pack.
    void OpenStore()
    {
        EngineDriver.LoadScene("Store", () =>
        {
            iap = NewObject("IAP").AddComponent<IAPManager>();
            var popup = NewObject("SpecialOffers");
            offers = popup.AddComponent<SpecialOfferPopup>();
            offers.BorderGameObject = NewObject("Border");
            offers.ALlSpecialOfferGOBorder = NewObject("AllOffersBorder");
            offers.BtnLeftGO = NewObject("Left");
            offers.BtnRightGO = NewObject("Right");
            offerBorders.Clear();
            // The three borders and pack keys are added in the same order, so border i belongs to
            // pack key i.
            foreach (var pack in new[] { "starterpack", "megapack", "premiumpack" })
            {
                var border = NewObject(pack);
                border.SetActive(false);
                offerBorders.Add(border);
                offers.SpecialOfferBorders.Add(border);
                offers.SpecialOffersPlayerPrefs.Add(pack);
            }
        });
        EngineDriver.Step();
    }

    void Buy(string sku, bool paid)
    {
        if (paid) StandInBilling.ApproveNextPurchaseForTest();
        iap.BuyConsumable(sku);
        EngineDriver.Step();
    }

    [Fact]
    public void B5_each_kind_of_product_is_granted_only_when_paid()
    {
        ObscuredPrefs.SetInt("Gold", 100);
        EngineDriver.RegisterScene("Store", null);
        OpenStore();
        var firstStore = iap;

        // An unpaid purchase grants nothing and keeps the same IAPManager. The request is still
        // recorded last in InitiatedPurchases.
        Buy("gold500", paid: false);
        Assert.Equal(100, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("gold500", StandInBilling.InitiatedPurchases[^1]);
        Assert.Same(firstStore, iap); // no reload

        // The paid purchase turns 100 Gold into 600, and iap now points at the new scene's
        // IAPManager.
        Buy("gold500", paid: true);
        Assert.Equal(600, ObscuredPrefs.GetInt("Gold"));
        Assert.NotSame(firstStore, iap); // the store scene was reloaded

        // The fighter name is set before each fighter999 purchase.
        iap.FighterToPurchase("Halk");
        Buy("fighter999", paid: false);
        Assert.False(ES2.Exists("ALL_MY_FIGHTERS.txt?tag=Halk"));
        iap.FighterToPurchase("Halk");
        Buy("fighter999", paid: true);
        Assert.Equal("Halk", ES2.Load<string>("ALL_MY_FIGHTERS.txt?tag=Halk"));
        Assert.Equal(1500f, ES2.Load<float>("Halk.txt?tag=Power")); // bought for money: the full stats
        Assert.Equal(1, ObscuredPrefs.GetInt("PurchasedFighter"));

        Buy("addfree", paid: true);
        Assert.Equal(1, ObscuredPrefs.GetInt("NoCommercial"));

        ObscuredPrefs.SetInt("Boosts", 3);
        // The starter pack adds 200 Gold to make 800 and 50 boosts to make 53, and sets 200
        // ability points.
        Buy("starterpack", paid: true);
        Assert.Equal(800, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal(53, ObscuredPrefs.GetInt("Boosts"));
        Assert.Equal(200, ObscuredPrefs.GetInt("AbillityPoints"));

        // the reloaded store offers only the packs not bought yet
        offers.StartSpecial();
        // The bought starter pack's border stays hidden, the mega pack's border is shown, and two
        // packs remain available.
        Assert.False(offerBorders[0].activeSelf);
        Assert.True(offerBorders[1].activeSelf);
        Assert.Equal(2, offers.NewAvaibleSpecialOfferBorders.Count);
        NoScriptErrors();
    }

    [Fact]
    public void B5_special_offers_close_when_all_are_bought_and_reset_on_quit()
    {
        // These flags are written to plain PlayerPrefs, not ObscuredPrefs. With every pack flagged
        // as bought, the popup opens inactive.
        foreach (var pack in new[] { "starterpack", "megapack", "premiumpack" })
            PlayerPrefs.SetInt(pack, 1);
        EngineDriver.RegisterScene("Store", null);
        OpenStore();
        Assert.False(offers.gameObject.activeSelf);

        // Clearing one pack's flag and reopening shows the popup and sets SpecialOfferBorder to 1.
        // OnApplicationQuit then resets it to 0.
        PlayerPrefs.SetInt("megapack", 0);
        OpenStore();
        Assert.True(offers.gameObject.activeSelf);
        Assert.Equal(1, PlayerPrefs.GetInt("SpecialOfferBorder"));
        EngineDriver.Send(offers.gameObject, "OnApplicationQuit");
        Assert.Equal(0, PlayerPrefs.GetInt("SpecialOfferBorder"));
        NoScriptErrors();
    }
}
