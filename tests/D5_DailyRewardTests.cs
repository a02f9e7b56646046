using System.Globalization;
using CodeStage.AntiCheat.ObscuredTypes;
using StandIns.GameServer;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>D5: the daily reward takes its date from a server's DATE header.</summary>
public class D5_DailyRewardTests : GameTest
{
    readonly GameServer server = new GameServer();
    readonly CultureInfo culture = CultureInfo.CurrentCulture;

    public D5_DailyRewardTests()
    {
        server.Start();
        // RewardSystem writes dates with ToShortDateString/ToShortTimeString and reads them back with its
        // own format list, which names the en-US forms (under the invariant culture 13:00-23:59 fail).
        CultureInfo.CurrentCulture = new CultureInfo("en-US");
    }

    public override void Dispose()
    {
        CultureInfo.CurrentCulture = culture;
        server.Dispose();
        base.Dispose();
    }

    static RewardSystem StartReward(string url)
    {
        RewardSystem reward = Spawn<RewardSystem>(r =>
        {
            r.OnlineDateTimeUrl = url;
            r.MaxRewardsCount = 5;
            r.GlobalGoldGO = NewText("Gold").gameObject;
            r.GlobalGoldGO.AddComponent<GlobalGoldScript>();
            r.ShowBannerGO = NewObject("DailyBanner");
            r.ShowBannerGO.SetActive(false);
            r.UnboxingGO = NewObject("Unboxing");
            r.UnboxingGO.SetActive(false);
            r.Claim_RewardButtons = new Button[5];
            r.DummyBtnsGOs = new GameObject[5];
            r.Gold_text = new GameObject[5];
            for (int i = 0; i < 5; i++)
            {
                r.Claim_RewardButtons[i] = NewObject("Day" + (i + 1)).AddComponent<Button>();
                NewText("Label").transform.SetParent(r.Claim_RewardButtons[i].transform);
                r.DummyBtnsGOs[i] = NewObject("Dummy" + (i + 1));
                r.DummyBtnsGOs[i].SetActive(false);
                r.Gold_text[i] = NewText("Gold" + (i + 1)).gameObject;
            }
        });
        EngineDriver.Step();
        return reward;
    }

    static string Label(Button b) => b.GetComponentInChildren<Text>().text;

    [Fact]
    public void D5_day_one_is_claimed_for_50_gold_once()
    {
        RewardSystem reward = StartReward(server.Url);
        Assert.True(reward.ShowBannerGO.activeSelf);
        Assert.True(reward.Claim_RewardButtons[0].interactable);
        Assert.False(reward.Claim_RewardButtons[1].interactable);
        Assert.True(reward.DummyBtnsGOs[0].activeSelf);

        reward.ClaimReward(0);
        Assert.Equal(50, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("50", reward.GlobalGoldGO.GetComponent<Text>().text);
        Assert.Equal("Claimed", Label(reward.Claim_RewardButtons[0]));
        Assert.False(reward.Claim_RewardButtons[0].interactable);
        EngineDriver.RunFor(1f);
        Assert.False(reward.ShowBannerGO.activeSelf);
        Assert.False(reward.UnboxingGO.activeSelf);

        Restart(); // the same day: day 1 stays claimed
        reward = StartReward(server.Url);
        Assert.Equal("Claimed", Label(reward.Claim_RewardButtons[0]));
        Assert.False(reward.Claim_RewardButtons[0].interactable);
        Assert.Equal(1, reward.ClaimedRewardsCount);
        Assert.Equal(50, ObscuredPrefs.GetInt("Gold"));
        Assert.Contains(server.Requests, r => r.StartsWith("GET "));
        NoScriptErrors();
    }

    [Fact]
    public void D5_reward_system_is_inactive_when_the_server_cannot_be_reached()
    {
        string url = server.Url;
        server.Stop();
        RewardSystem reward = StartReward(url);
        Assert.False(reward.ShowBannerGO.activeSelf);
        Assert.All(reward.DummyBtnsGOs, d => Assert.False(d.activeSelf));
        Assert.False(ES2.Exists("DailyRewardFile2.txt?tag=RewardSystem"));

        reward = StartReward("http://www.google.de"); // the game's own time source: off this machine, offline
        Assert.False(reward.ShowBannerGO.activeSelf);
        Assert.False(ES2.Exists("DailyRewardFile2.txt?tag=RewardSystem"));
        NoScriptErrors();
    }
}
