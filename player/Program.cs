// The start: a console program that does the Unity player's part for the game's main menu. It points
// persistentDataPath at a save folder, builds the menu's objects with the game's real scripts (the
// first-run set-up and the currency counters), runs a few seconds of frames, then prints the log and the
// texts the scripts show. Scenes are not written: only the objects the started scripts use are made.
// With --online it also starts the game-server stand-in on this machine and the menu's cloud backup (UploadDB),
// and prints what this start sent to the server and what the server answered.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
    static int Main(string[] args)
    {
        // --online may appear anywhere among the arguments.
        bool online = Array.IndexOf(args, "--online") >= 0;
        // Made even offline so the using block disposes it; it is started only with --online, and
        // its Requests are printed at the end in both cases.
        using var server = new StandIns.GameServer.GameServer();
        // Set before the scene loads, so every request the scripts make while frames run goes to
        // the local server's address.
        if (online) Environment.SetEnvironmentVariable(WWW.ServerUrlVariable, server.Start());
        // MMA_PERSISTENT_DATA_PATH overrides the default, a save folder under the working
        // directory.
        string save = Environment.GetEnvironmentVariable("MMA_PERSISTENT_DATA_PATH") ?? Path.Combine(Directory.GetCurrentDirectory(), "save");
        EngineDriver.EchoLog = true;
        // Reset before LoadScene so the scripts read and write their saves in this folder.
        EngineDriver.Reset(save);
        Console.WriteLine("Save folder: " + EngineDriver.PersistentDataPath);

        Text gold = null, silver = null, points = null;
        UploadDB backup = null;
        EngineDriver.LoadScene("MainMenu", () =>
        {
            var banner = new GameObject("DemoThankYouBanner");
            banner.SetActive(false);
            var firstRun = new GameObject("CreateNewPlayer").AddComponent<CreateNewPlayer>();
            firstRun.DemoThankYouBanner = banner;
            firstRun.Multiplayer = Resources.Load<GameObject>("Fighters/My_Multiplayer_Fighter");
            firstRun.Silver = Label("DemoSilver");
            gold = Label("Gold");
            gold.gameObject.AddComponent<GlobalGoldScript>();
            silver = Label("Silver");
            silver.gameObject.AddComponent<GlobalExpScript>();
            points = Label("AbillityPoints");
            points.gameObject.AddComponent<GlobalAbillityPoints>();
            // Offline no UploadDB is made and backup stays null, which is why the quit message
            // below is sent only when online.
            if (!online) return;
            backup = new GameObject("UploadDB").AddComponent<UploadDB>();
            backup.PlayerPrefStrings = new System.Collections.Generic.List<string> { "Gold", "Silver", "AbillityPoints" };
            backup.SyncGO = new GameObject("Sync");
            backup.FirstTimeGO = new GameObject("FirstTime");
            backup.FirstTimeGO.SetActive(false);
        });
        EngineDriver.RunFor(3f);
        // Sent after the frames have run, so the backup sees the values the currency scripts hold
        // by then.
        if (online) EngineDriver.Send(backup.gameObject, "OnApplicationQuit"); // the app quits

        Console.WriteLine("Scene: " + EngineDriver.ActiveScene);
        Console.WriteLine("Gold: " + gold.text);
        Console.WriteLine("Silver: " + silver.text);
        Console.WriteLine("Ability points: " + points.text);
        foreach (string request in server.Requests) Console.WriteLine("Sent: " + request);
        // Exit code 1 when any script threw while the frames ran.
        return EngineDriver.Exceptions.Count == 0 ? 0 : 1;
    }

    static Text Label(string name) => new GameObject(name).AddComponent<Text>();
}
