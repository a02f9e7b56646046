/*
 * Checks that E_Mail opens a single mailto URL whose encoded subject ends with the device id, and
 * that CountryStrings turns a two-letter code into a country name. The device id comes from an
 * environment variable when one is set.
 */
using UnityEngine;
using Xunit;

/// <summary>A7: the support e-mail carries the device id; country codes become names.</summary>
public class A7_SupportMailTests : GameTest
{
    [Fact]
    public void A7_support_mail_names_the_device_and_country_codes_become_names()
    {
        string device = System.Environment.GetEnvironmentVariable("MMA_DEVICE_ID");
        if (string.IsNullOrEmpty(device)) device = "standin-device";
        Spawn<E_Mail>().SendEmail();
        string url = Assert.Single(EngineDriver.OpenedUrls);
        Assert.StartsWith("mailto:support@gamestudio.example?subject=Support%3A%20MMA%20%20%20MY%20GAME_ID%3A%20" + device + "&body=", url);
        // Spaces are encoded as %20, and none as "+".
        Assert.DoesNotContain("+", url);

        var countries = Spawn<CountryStrings>();
        // The name is stored in CountryString, which is read rather than returned.
        countries.GiveMeCountrySting("AT");
        Assert.Equal("Austria", countries.CountryString);
        NoScriptErrors();
    }
}
