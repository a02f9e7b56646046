/*
 * Runs RewardSystem against a local HTTP server whose clock the tests set, so a new day is made by
 * moving server.Now instead of waiting. The constructor starts the server at 15:00 UTC today, and
 * Dispose shuts the server before the base cleanup. StartReward builds a five-day panel of
 * buttons, hidden placeholders, gold labels and an unboxing box. It then steps one frame so the
 * reward system can fetch its date. The tests claim across simulated days, cut the date source off
 * in three ways, and repeat a claim under a German culture.
 */
using System;
using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using StandIns.GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>D5: the daily reward takes its date from a server's DATE header.</summary>
public class D5_DailyRewardTests : GameTest
{
    /// <summary>
    /// xUnit creates a new class instance for each test, so each test gets its own server and
    /// clock.
    /// </summary>
    readonly GameServer server = new GameServer();

    public D5_DailyRewardTests()
    {
        server.Start();
        // RewardSystem writes the claim time as M/d/yyyy h:mm tt: an afternoon hour (PM) must read back.
        server.Now = DateTime.UtcNow.Date.AddHours(15);
    }

    public override void Dispose()
    {
        server.Dispose();
        base.Dispose();
    }

    static RewardSystem StartReward(string url)
    {
        RewardSystem reward = Spawn<RewardSystem>(r =>
        {
            // The date source: the local server, a stopped server's old address, an outside host,
            // or a listener that never answers.
            r.OnlineDateTimeUrl = url;
            // Five days, matching the five slots in each of the three arrays below.
            r.MaxRewardsCount = 5;
            r.GlobalGoldGO = NewText("Gold").gameObject;
            r.GlobalGoldGO.AddComponent<GlobalGoldScript>();
            r.ShowBannerGO = NewObject("DailyBanner");
            r.ShowBannerGO.SetActive(false);
            // The box is built around an object holding Boosts; the flag marks it as opened by the
            // reward system, and the fifth-day test reads it back as an Unboxing.
            var box = CareerScenes.Box(NewText("Boosts").gameObject.AddComponent<Boosts>().gameObject);
            box.UnboxingRewardSystemBool = true;
            r.UnboxingGO = box.gameObject;
            r.Claim_RewardButtons = new Button[5];
            r.DummyBtnsGOs = new GameObject[5];
            r.Gold_text = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                r.Claim_RewardButtons[i] = NewObject("Day" + (i + 1)).AddComponent<Button>();
                // Each button gets a Text child because Label reads the first Text under the
                // button to look for "Claimed".
                NewText("Label").transform.SetParent(r.Claim_RewardButtons[i].transform);
                r.DummyBtnsGOs[i] = NewObject("Dummy" + (i + 1));
                // Dummies and banner start hidden, so any shown after the step were switched on by
                // RewardSystem.
                r.DummyBtnsGOs[i].SetActive(false);
                r.Gold_text[i] = NewText("Gold" + (i + 1)).gameObject;
            }
        });
        // One step runs RewardSystem's start-up, including the date request; the stalled-network
        // case shows it must return within seconds.
        EngineDriver.Step();
        return reward;
    }

    /// <summary>
    /// Reads the claim state the way the player sees it, from the button's label.
    /// </summary>
    static string Label(Button b) => b.GetComponentInChildren<Text>().text;

    [Fact]
    public void D5_a_reward_a_day_is_claimed_once_and_the_fifth_day_opens_the_box()
    {
        RewardSystem reward = StartReward(server.Url);
        Assert.True(reward.ShowBannerGO.activeSelf);
        Assert.True(reward.Claim_RewardButtons[0].interactable);
        Assert.False(reward.Claim_RewardButtons[1].interactable);
        // Only day 1 is open on a first run: its dummy shows while the second button stays
        // disabled.
        Assert.True(reward.DummyBtnsGOs[0].activeSelf);

        reward.ClaimReward(0);
        // Day 1 pays 50 Gold; the next three days add 100, 150 and 200, so 50 + 100 + 150 + 200 =
        // 500, and day five opens the box instead of paying gold.
        Assert.Equal(50, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("50", reward.GlobalGoldGO.GetComponent<Text>().text);
        Assert.Equal("Claimed", Label(reward.Claim_RewardButtons[0]));
        Assert.False(reward.Claim_RewardButtons[0].interactable);
        // One second of game time hides the banner; the box stays off because only the fifth claim
        // opens it.
        EngineDriver.RunFor(1f);
        Assert.False(reward.ShowBannerGO.activeSelf);
        Assert.False(reward.UnboxingGO.activeSelf);

        Restart(); // the same day: day 1 stays claimed
        reward = StartReward(server.Url);
        Assert.Equal("Claimed", Label(reward.Claim_RewardButtons[0]));
        Assert.False(reward.Claim_RewardButtons[0].interactable);
        // Same server day, so the saved claim still counts once and nothing is paid twice.
        Assert.Equal(1, reward.ClaimedRewardsCount);
        Assert.Equal(50, ObscuredPrefs.GetInt("Gold"));
        // At least one GET in the server's log shows the date really came from the server.
        Assert.Contains(server.Requests, r => r.StartsWith("GET "));
        NoScriptErrors();

        for (int day = 1; day < 5; day++) // the next four days: 100, 150, 200 Gold, then the box
        {
            // Each loop moves the clock exactly one day, so every restart finds the next day's
            // button claimable.
            server.Now = server.Now.Value.AddDays(1);
            Restart();
            reward = StartReward(server.Url);
            Assert.True(reward.Claim_RewardButtons[day].interactable);
            reward.ClaimReward(day);
        }
        Assert.Equal(500, ObscuredPrefs.GetInt("Gold"));
        var box = reward.UnboxingGO.GetComponent<Unboxing>();
        Assert.True(EngineDriver.RunUntil(() => box.Text_3.activeSelf, 5f)); // opened, its frames play up to the last reward
        Assert.True(box.Text_1.activeSelf && box.Text_2.activeSelf);
        box.CollectItems(); // its Collect button
        Assert.False(box.gameObject.activeSelf);
        // Text_2 is added to the 500 Gold already held, while Text_3 and Text_1 are the whole
        // Boosts and AbillityPoints totals.
        Assert.Equal(500 + int.Parse(box.Text_2.GetComponent<Text>().text), ObscuredPrefs.GetInt("Gold"));
        Assert.Equal(int.Parse(box.Text_3.GetComponent<Text>().text), ObscuredPrefs.GetInt("Boosts"));
        Assert.Equal(int.Parse(box.Text_1.GetComponent<Text>().text), ObscuredPrefs.GetInt("AbillityPoints"));
        NoScriptErrors();
    }

    [Fact]
    public void D5_reward_system_is_inactive_when_the_server_cannot_be_reached()
    {
        string url = server.Url;
        // The address is kept after Stop, so the request goes to a port where nothing listens.
        server.Stop();
        RewardSystem reward = StartReward(url);
        Assert.False(reward.ShowBannerGO.activeSelf);
        Assert.All(reward.DummyBtnsGOs, d => Assert.False(d.activeSelf));
        // No save file either: without a server date nothing is written under the RewardSystem
        // tag.
        Assert.False(ES2.Exists("DailyRewardFile2.txt?tag=RewardSystem"));

        reward = StartReward("http://www.google.de"); // the game's own time source: off this machine, offline
        Assert.False(reward.ShowBannerGO.activeSelf);
        Assert.False(ES2.Exists("DailyRewardFile2.txt?tag=RewardSystem"));

        // a stalled network: the connection opens and no answer ever comes; the scene starts without the reward
        var stalled = new System.Net.Sockets.TcpListener(System.Net.IPAddress.Loopback, 0);
        stalled.Start();
        var clock = System.Diagnostics.Stopwatch.StartNew();
        reward = StartReward("http://127.0.0.1:" + ((System.Net.IPEndPoint)stalled.LocalEndpoint).Port + "/");
        stalled.Stop();
        // The whole start-up, including the hung request, must finish in under 10 seconds.
        Assert.True(clock.Elapsed.TotalSeconds < 10);
        Assert.False(reward.ShowBannerGO.activeSelf);
        Assert.False(ES2.Exists("DailyRewardFile2.txt?tag=RewardSystem"));
        NoScriptErrors();
    }

    [Fact]
    public void D5_on_a_german_device_the_reward_opens_and_the_claim_counts_the_next_day()
    {
        CultureInfo culture = CultureInfo.CurrentCulture, uiCulture = CultureInfo.CurrentUICulture;
        // de-DE writes dates day first, so a claim time saved as M/d/yyyy must still read back
        // correctly here.
        CultureInfo.CurrentCulture = CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
        try
        {
            RewardSystem reward = StartReward(server.Url);
            Assert.True(reward.ShowBannerGO.activeSelf);
            reward.ClaimReward(0);

            server.Now = server.Now.Value.AddDays(1);
            Restart();
            reward = StartReward(server.Url);
            Assert.Equal("Claimed", Label(reward.Claim_RewardButtons[0]));
            Assert.True(reward.Claim_RewardButtons[1].interactable);
            Assert.True(reward.ShowBannerGO.activeSelf);
            NoScriptErrors();
        }
        finally
        {
            // Culture is per-thread state, so it is restored in finally even when an assertion
            // fails, and later tests keep the original culture.
            CultureInfo.CurrentCulture = culture;
            CultureInfo.CurrentUICulture = uiCulture;
        }
    }
}
