/*
 * Runs UploadDB through a device's whole backup life against a local GameServer. Each test builds
 * the component with EngineDriver, then steps or runs frames until a condition holds. It then
 * checks the server's stored data, the ObscuredPrefs and ES2 saves, and which of SyncGO and
 * FirstTimeGO the component has turned on. The constructor fixes the server URL and device id, so
 * every start in a test reaches the same server as the same device. Restart separates successive
 * starts; EngineDriver.Reset with a new save folder plays a fresh install, and a null URL cuts the
 * game off from the server.
 */
using System;
using System.Collections.Generic;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using StandIns.GameServer;
using UnityEngine;
using Xunit;

/// <summary>F4: UploadDB registers the device, backs the progress up and restores it on a new install.</summary>
public class F4_CloudBackupTests : GameTest
{
    const string Device = "device-1";
    /// <summary>
    /// xUnit builds a new instance for each test, so each test gets its own server, started in the
    /// constructor and disposed in Dispose.
    /// </summary>
    readonly GameServer server = new GameServer();

    public F4_CloudBackupTests()
    {
        // Start returns the URL that the game reads through this setting; later the tests set it
        // to null to make the server unreachable and set it back to server.Url to restore it.
        Setting(WWW.ServerUrlVariable, server.Start());
        Setting("MMA_DEVICE_ID", Device);
    }

    public override void Dispose()
    {
        server.Dispose();
        base.Dispose();
    }

    /// <summary>
    /// The fields are set inside EngineDriver.Build so they are in place before UploadDB's Awake
    /// runs; with firstRun a CreateNewPlayer object is built beside it.
    /// </summary>
    static UploadDB StartUploadDB(bool firstRun = false)
    {
        UploadDB upload = null;
        EngineDriver.Build(() =>
        {
            if (firstRun) NewObject("CreateNewPlayer").AddComponent<CreateNewPlayer>();
            upload = NewObject("UploadDB").AddComponent<UploadDB>();
            // Only these two keys are backed up as progress, which is why the server's text is
            // checked to start with "Gold/<value>/Silver/".
            upload.PlayerPrefStrings = new List<string> { "Gold", "Silver" };
            upload.SyncGO = NewObject("Sync");
            // Both indicators start hidden, so the tests can read the upload's state from which
            // one the component turns on.
            upload.SyncGO.SetActive(false);
            upload.FirstTimeGO = NewObject("FirstTime");
            upload.FirstTimeGO.SetActive(false);
        });
        return upload;
    }

    [Fact]
    public void F4_first_start_registers_every_later_start_backs_up_and_a_new_install_restores()
    {
        UploadDB upload = StartUploadDB(firstRun: true);
        EngineDriver.Step();
        // After one frame the sync indicator is already on; it is off again once FirstTimeGO has
        // come on.
        Assert.True(upload.SyncGO.activeSelf);
        Assert.True(EngineDriver.RunUntil(() => upload.FirstTimeGO.activeSelf, 5f));
        Assert.False(upload.SyncGO.activeSelf);
        Assert.True(server.HasDevice(Device));
        Assert.Equal(1, ObscuredPrefs.GetInt("FirstTimeOnline"));
        NoScriptErrors();

        // A fighter's power, saved once here, must reach the new install through the backups and
        // is checked as 250 after the restore.
        ES2.Save(250f, "My_LW_Fighter.txt?tag=Power");
        // Each value differs from the last, so the wait after a restart only passes once that
        // start's own backup has reached the server, not an older one.
        foreach (int gold in new[] { 5000, 9100, 9200 }) // the second, third and fourth starts each back up
        {
            EngineDriver.Send(upload.gameObject, "OnApplicationQuit"); // the app quits
            // Gold changes after the quit, so the server can only learn it from the next start's
            // backup.
            ObscuredPrefs.SetInt("Gold", gold);
            Restart();
            upload = StartUploadDB();
            Assert.True(EngineDriver.RunUntil(() => server.GetGameProgress(Device).StartsWith("Gold/" + gold + "/Silver/"), 5f));
        }
        Assert.Contains("_FIGHTER/My_LW_Fighter/", server.GetFighters(Device));
        NoScriptErrors();

        // On the new install the server goes away once the progress download is sent (the game logs the register
        // answer just before): the fighters' download fails, nothing is saved from old text, the restore is not done.
        EngineDriver.Reset(Path.Combine(SaveDir, "new-install"), seed: 7);
        upload = StartUploadDB();
        Assert.True(EngineDriver.RunUntil(() => EngineDriver.Log.Count > 0, 5f));
        Setting(WWW.ServerUrlVariable, null);
        EngineDriver.RunFor(1f);
        // Nothing was written locally and FirstTimeOnline is still 0, so the next start on this
        // install tries the restore again.
        Assert.False(ES2.Exists("Gold.txt"));
        Assert.Equal(0, ObscuredPrefs.GetInt("FirstTimeOnline"));
        NoScriptErrors();

        Setting(WWW.ServerUrlVariable, server.Url);
        EngineDriver.Reset(Path.Combine(SaveDir, "new-install"), seed: 7); // the next start restores
        upload = StartUploadDB();
        Assert.True(EngineDriver.RunUntil(() => upload.FirstTimeGO.activeSelf, 5f));
        // 9200 is the last Gold the loop backed up; the roster entry, power and career fighter
        // also come back from the server.
        Assert.Equal(9200, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("My_LW_Fighter", ES2.Load<string>("ALL_MY_FIGHTERS.txt?tag=My_LW_Fighter"));
        Assert.Equal(250f, ES2.Load<float>("My_LW_Fighter.txt?tag=Power"));
        Assert.Equal("My_LW_Fighter", ObscuredPrefs.GetString("Current_Career_Fighter"));
        NoScriptErrors();
    }

    [Fact]
    public void F4_an_unreachable_server_leaves_registering_to_a_later_start_and_support_makes_it_restore()
    {
        Setting(WWW.ServerUrlVariable, null);
        UploadDB upload = StartUploadDB();
        EngineDriver.RunFor(1f);
        // Registering failed, so FirstTimeOnline stays 0 and FirstTimeGO stays off, and the next
        // start registers again.
        Assert.Equal(0, ObscuredPrefs.GetInt("FirstTimeOnline"));
        Assert.False(upload.FirstTimeGO.activeSelf);
        NoScriptErrors();

        Setting(WWW.ServerUrlVariable, server.Url);
        Restart();
        upload = StartUploadDB();
        Assert.True(EngineDriver.RunUntil(() => upload.FirstTimeGO.activeSelf, 5f));
        Assert.True(server.HasDevice(Device));

        // Support put a progress on the server and asks this device to restore it.
        ObscuredPrefs.SetInt("Gold", 100);
        // The local Gold of 100 differs from the server's 9000, so the Gold checked after the
        // restart shows which copy won.
        server.PutDevice(Device, "Gold/9000/Silver/0/_CLOTHES/_SHORTS/_HAIRS/_TATTOOS/", "", "");
        server.SetSupportMessage(Device, "restore");
        Restart();
        upload = StartUploadDB();
        Assert.True(EngineDriver.RunUntil(() => upload.FirstTimeGO.activeSelf, 5f));
        Assert.Equal(9000, ObscuredPrefs.GetInt("Gold"));
        // The support message is cleared once the restore is done, and the following backup sends
        // the restored 9000 back.
        Assert.Equal("", server.GetSupportMessage(Device));
        Assert.StartsWith("Gold/9000/", server.GetGameProgress(Device));
        NoScriptErrors();
    }
}
