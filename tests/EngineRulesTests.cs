/*
 * Checks the engine behaviour the game tests rely on: lifecycle order and coroutine timing, saves
 * surviving Restart, the exclusive upper bound of Random.Range for ints, and Instantiate copying a
 * whole object tree. Recorder logs each lifecycle call into a list that the asserts compare.
 */
using System.Collections;
using System.Collections.Generic;
using CodeStage.AntiCheat.ObscuredTypes;
using UnityEngine;
using Xunit;

/// <summary>The engine stand-in's rules that every job rests on.</summary>
public class EngineRulesTests : GameTest
{
    class Recorder : MonoBehaviour
    {
        public List<string> Calls = new List<string>();
        void Awake() => Calls.Add("Awake");
        void OnEnable() => Calls.Add("OnEnable");
        IEnumerator Start()
        {
            Calls.Add("Start");
            yield return new WaitForSeconds(1f);
            Calls.Add("Waited");
        }
        /// <summary>
        /// Update stops adding once the list holds six entries, so it stays fixed for the exact
        /// comparisons.
        /// </summary>
        void Update() { if (Calls.Count < 6) Calls.Add("Update"); }
    }

    [Fact]
    public void Lifecycle_runs_in_unity_order_and_a_coroutine_waits_its_seconds()
    {
        var r = Spawn<Recorder>();
        // Awake and OnEnable run at spawn, before any step.
        Assert.Equal(new[] { "Awake", "OnEnable" }, r.Calls);
        EngineDriver.Step(1, 0.1f);
        Assert.Equal(new[] { "Awake", "OnEnable", "Start", "Update" }, r.Calls);
        // After 0.1 + 0.5 = 0.6 seconds the 1-second wait has not ended; another 0.6 makes 1.2
        // seconds, and by then the coroutine has resumed.
        EngineDriver.RunFor(0.5f, 0.1f);
        Assert.DoesNotContain("Waited", r.Calls);
        EngineDriver.RunFor(0.6f, 0.1f);
        Assert.Contains("Waited", r.Calls);
    }

    [Fact]
    public void PlayerPrefs_and_ES2_survive_a_restart()
    {
        ObscuredPrefs.SetInt("Gold", 42);
        PlayerPrefs.SetString("MenuScene", "Career");
        ES2.Save(new List<string> { "Halk", "Reck" }, "ALL_MY_FIGHTERS.txt?tag=list");
        Restart();
        Assert.Equal(42, ObscuredPrefs.GetInt("Gold"));
        Assert.Equal("Career", PlayerPrefs.GetString("MenuScene"));
        Assert.Equal(new List<string> { "Halk", "Reck" }, ES2.Load<List<string>>("ALL_MY_FIGHTERS.txt?tag=list"));
        // Exists on the bare file name is true once a tagged value has been saved in that file.
        Assert.True(ES2.Exists("ALL_MY_FIGHTERS.txt"));
        ES2.Delete("ALL_MY_FIGHTERS.txt?tag=list");
        Assert.False(ES2.Exists("ALL_MY_FIGHTERS.txt?tag=list"));
    }

    [Fact]
    public void Random_int_range_never_returns_its_max()
    {
        var seen = new HashSet<int>();
        for (int i = 0; i < 2000; i++) seen.Add(Random.Range(0, 3));
        // 2000 draws yield exactly 0, 1 and 2, so 3 never appears and each lower value does.
        Assert.Equal(new HashSet<int> { 0, 1, 2 }, seen);
    }

    [Fact]
    public void Instantiate_copies_the_tree_and_points_inner_references_into_the_copy()
    {
        var root = new GameObject("Fighter");
        var head = new GameObject("Head");
        head.transform.SetParent(root.transform);
        var rec = root.AddComponent<Recorder>();
        rec.Calls = new List<string> { "x" };
        var holder = root.AddComponent<RefHolder>();
        holder.Target = head;
        var copy = Object.Instantiate(root, new Vector3(1, 0, 0), Quaternion.identity) as GameObject;
        Assert.Equal("Fighter(Clone)", copy.name);
        Assert.Equal("Head", TransformDeepChildExtension.FindDeepChild(copy.transform, "Head").name);
        // The copy's reference points at the copy's own Head, not the original's.
        Assert.NotSame(head, copy.GetComponent<RefHolder>().Target);
        Assert.Same(copy.transform.FindDeepChild("Head").gameObject, copy.GetComponent<RefHolder>().Target);
        Assert.Null(copy.transform.FindDeepChild("Nothing"));
        Object.Destroy(root);
        // A destroyed object compares equal to null through Unity's equality, while the copy lives
        // on.
        Assert.True(root == null);
        Assert.False(copy == null);
    }

    class RefHolder : MonoBehaviour { public GameObject Target; }
}
