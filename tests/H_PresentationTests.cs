/*
 * Wires every presentation script by hand, in one build, onto objects shaped as a scene would give
 * them. It lets the scripts start and run for a second. Then it fires the animation events,
 * physics messages and calls that clips, colliders and other scripts would send, and runs two more
 * seconds. Finally it checks that no script threw and that each event left its visible effect. It
 * ends with the Utils stream helpers on a small hand-written buffer.
 */
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

/// <summary>H: the presentation scripts run on their objects, wired as a scene wires them.</summary>
public class H_PresentationTests : GameTest
{
    /// <summary>
    /// The object is optionally parented, so helpers can build child hierarchies that scripts
    /// search by name.
    /// </summary>
    static GameObject Go(string name, GameObject parent = null)
    {
        var g = new GameObject(name);
        if (parent) g.transform.SetParent(parent.transform);
        return g;
    }

    static T Add<T>(string name, GameObject parent = null) where T : Component => Go(name, parent).AddComponent<T>();

    static PlaySingleAudio Sound(string name)
    {
        // A sound object carries an AudioSource and PlaySingleAudio with a clip set, so the
        // asserts can read its play count.
        var s = Add<AudioSource>(name).gameObject.AddComponent<PlaySingleAudio>();
        s.SoundFile = new AudioClip();
        return s;
    }

    [Fact]
    public void H_every_presentation_script_starts_and_runs_its_frames_and_events_clean()
    {
        // These are declared outside the build callback so that the callback can fill them and the
        // later events and asserts can reach them.
        GameObject fighter = null, shirt = null, body = null, opponent = null, camGo = null, p1 = null, p2 = null;
        ColorScript color = null; DifferentStartAnimator late = null; CamShake shake = null; CamInside inside = null;
        HUDFPS fps = null; MeshCombiner combiner = null; IK ik = null; CageHitSound cage = null; StartFireHim fire = null;
        ScreenCtrl1 screen1 = null; SubmissionAnimTScript submission = null; Show_PrefabFighterVisual visual = null;
        EngineDriver.Build(() =>
        {
            color = Add<ColorScript>("LaserLights");
            color.LightMaterial = new Material();
            var sun = Add<Light>("Sun");
            sun.transform.position = new Vector3(0f, 40f, 0f);
            sun.transform.eulerAngles = new Vector3(50f, 60f, 0f);
            sun.gameObject.AddComponent<SunScript>();
            var fan = Add<FansRandomAnim>("Fan");
            fan.FanAnimC = fan.gameObject.AddComponent<Animator>();
            fan.IntervallTime = 1f;
            var lateAnim = Add<Animator>("Crowd");
            // The crowd animator starts disabled. DifferentStartAnimator has a 0.5 second
            // StartTime, and the assert near the end expects it enabled after the run.
            lateAnim.enabled = false;
            late = lateAnim.gameObject.AddComponent<DifferentStartAnimator>();
            late.StartTime = 0.5f;
            camGo = Go("Main Camera");
            camGo.tag = "Cam";
            camGo.AddComponent<Camera>();
            // The camera's collider is the one sent into CamInside's trigger later.
            camGo.AddComponent<BoxCollider>();
            shake = camGo.AddComponent<CamShake>();
            // A one second shake has ended long before the final asserts, so the camera's local
            // position is expected back at zero.
            shake.shakeDuration = 1f;
            inside = Add<BoxCollider>("CageInside").gameObject.AddComponent<CamInside>();
            fps = Add<Text>("FPS").gameObject.AddComponent<HUDFPS>();
            combiner = Add<MeshCombiner>("Ring");
            // Two child chunks are given to the combiner, and the first one is expected to be
            // deactivated once combining has run.
            combiner.meshFilters = new[] { Add<MeshFilter>("Chunk1", combiner.gameObject), Add<MeshFilter>("Chunk2", combiner.gameObject) };

            // a fighter: head IK, KO key frames (shirt, scream), the other fighter it looks at
            opponent = Go("Player2");
            opponent.tag = "PlayerTriggerCollider";
            opponent.AddComponent<Animator>();
            opponent.AddComponent<CapsuleCollider>();
            body = Add<CapsuleCollider>("BodyCollider", opponent).gameObject;
            // The body collider under Player2 is the object whose collision is sent to the cage
            // sound, which must play exactly once.
            body.tag = "BodyP2";
            fighter = Go("Player1");
            ik = fighter.AddComponent<IK>();
            ik.lookAtObj = Go("LookAt").transform;
            var look = fighter.AddComponent<LookAtScript>();
            look.OtherOpponent = opponent;
            look.PlayerAnimator = fighter.GetComponent<Animator>();
            look.MeshAnimator = Add<Animator>("Mesh", fighter);
            shirt = Add<Animator>("RippedShirt", look.MeshAnimator.gameObject).gameObject;
            // The ripped shirt starts with its animator disabled. After RipOffShirt the object is
            // expected to be destroyed, and Unity's bool conversion of a destroyed object is
            // false.
            shirt.GetComponent<Animator>().enabled = false;
            fighter.AddComponent<FixRotationOnKeyFrame>().ScreamSoundGO = Sound("ScreamSound").gameObject;

            cage = Sound("Cage").gameObject.AddComponent<CageHitSound>();
            fire = Add<BoxCollider>("FireTrap").gameObject.AddComponent<StartFireHim>();
            fire.ToFireGO = Go("FirePrefab");
            fire.FireGO = new[] { Add<ParticleSystem>("Fire1").gameObject, Add<ParticleSystem>("Fire2").gameObject };
            // Both fires start inactive. After the trap's trigger the second one is expected to be
            // playing.
            foreach (var f in fire.FireGO) f.SetActive(false);

            Add<ScreenCtrl>("ScreenCtrl");
            screen1 = Add<ScreenCtrl1>("ScreenCtrl1");
            // Debug info is switched on so that the debug drawing path runs as well.
            screen1.showDebugInfo = true;
            Add<SingleGUIStyle>("Style").style = new GUIStyle();

            submission = Add<SubmissionAnimTScript>("SubmissionAnim");
            p1 = Add<Animator>("SubPlayer1").gameObject;
            p2 = Add<Animator>("SubPlayer2").gameObject;
            submission.Player1GO = p1;
            submission.Player2GO = p2;
            submission.START_SubmissionPOS = Go("StartSubmissionPos").transform;
            submission.EndSubmissionTransformPOS = Go("EndSubmissionPos").transform;

            // the reward box's fighter (Unboxing calls ShowFighter on it)
            visual = Add<Show_PrefabFighterVisual>("Unboxing");
            visual.PlayerGO = (GameObject)Object.Instantiate(Resources.Load("PrefabMeshes/Base"));
            // The fighter mesh is taken from an instance of the base prefab, so ShowFighter works
            // on a copy and not on the loaded asset.
            visual.PlayerMesh = visual.PlayerGO.transform.FindDeepChild("Mesh").GetComponent<SkinnedMeshRenderer>();
        });

        // One second lets Awake, Start and the first frames run, and lets the crowd animator's 0.5
        // second start time pass, before any event is sent.
        EngineDriver.RunFor(1f);
        // animation events and physics, as clips and colliders send them
        submission.transform.position = Vector3.zero;
        EngineDriver.Send(submission.gameObject, "TimeFreeze1");
        p1.transform.position = new Vector3(1f, 0f, 0f);
        EngineDriver.Send(submission.gameObject, "TimeFreeze2");
        Input.PressKey("p");
        // The IK callback is sent with layer index 0, as the animator passes it.
        EngineDriver.Send(fighter, "OnAnimatorIK", 0);
        EngineDriver.Send(fighter, "RipOffShirt");
        EngineDriver.Send(fighter, "Rotation_TO_Fix", "KOFront");
        EngineDriver.Send(inside.gameObject, "OnTriggerEnter", camGo.GetComponent<Collider>());
        EngineDriver.Send(cage.gameObject, "OnCollisionEnter", EngineDriver.Collision(body));
        EngineDriver.Send(fire.gameObject, "OnTriggerEnter", opponent.GetComponent<Collider>());
        visual.ShowFighter(Resources.Load<FighterStats>("Fighters/Alistair"));
        // Two more seconds let the delayed effects of the events finish before the asserts.
        EngineDriver.RunFor(2f);

        NoScriptErrors();
        Assert.EndsWith(" FPS", fps.GetComponent<Text>().text);
        Assert.True(late.GetComponent<Animator>().enabled);
        Assert.Equal(Color.blue, color.LightMaterial.GetColor("_TintColor"));
        Assert.Equal(0.01f, camGo.GetComponent<Camera>().nearClipPlane);
        Assert.Equal(Vector3.zero, camGo.transform.localPosition); // the shake is over
        Assert.False(combiner.meshFilters[0].gameObject.activeSelf);
        Assert.False(shirt);
        Assert.Equal(1, fighter.GetComponent<FixRotationOnKeyFrame>().ScreamSoundGO.GetComponent<AudioSource>().PlayCount);
        Assert.Equal(1, cage.GetComponent<AudioSource>().PlayCount);
        Assert.Equal(10, opponent.GetComponent<Animator>().GetInteger("KO"));
        Assert.True(fire.FireGO[1].GetComponent<ParticleSystem>().isPlaying);
        Assert.Equal(5, p1.GetComponent<Animator>().GetInteger("SubmissionInt"));
        Assert.True(visual.PlayerGO.transform.FindDeepChild("Beard Wood").gameObject.activeSelf);

        // Utils: the store's length-prefixed strings and block copies
        var bytes = new MemoryStream();
        var w = new BinaryWriter(bytes);
        // BinaryWriter stores the uint length 3 as four little-endian bytes, followed by the three
        // data bytes. ReadCustomString is expected to read that prefix and then exactly that many
        // bytes.
        w.Write(3u); w.Write(new byte[] { 0x4d, 0x4d, 0x41 });
        bytes.Position = 0;
        Assert.Equal("MMA", new BinaryReader(bytes).ReadCustomString());
        var copy = new MemoryStream();
        // Position 4 skips the length prefix, so only the three data bytes remain to copy.
        bytes.Position = 4;
        // The buffer holds two bytes while three are asked for. The expected output below holds
        // only if the copy fills the buffer more than once, taking 2 bytes and then 1.
        Utils.CopyToStream(bytes, copy, new byte[2], 3);
        Assert.Equal(new byte[] { 0x4d, 0x4d, 0x41 }, copy.ToArray());
    }
}
