// Stand-in for Unity's built-in components and assets (Animator, AudioSource, Rigidbody, Collider,
// Renderer, Material, Camera, Light, textures and other art): they keep the state that the scripts set
// and read back; nothing is drawn, played, animated or simulated. Art is a blank placeholder.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Getters return what was last set, with no engine work in between, so the Unity members that
    /// copy or consume a value on access do neither here.
    /// </summary>
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        public int width { get; }
        public int height { get; }
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        public Texture2D texture { get; private set; }
        /// <summary>
        /// The rect and pivot are ignored, and the sprite takes the texture's name.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) =>
            new Sprite { texture = texture, name = texture?.name ?? "" };
    }

    public class AudioClip : Object { }
    public class RuntimeAnimatorController : Object { }
    public class Avatar : Object { }

    public class Mesh : Object
    {
        public int combinedCount { get; private set; }
        /// <summary>
        /// Only counts the instances; Unity builds the combined geometry into the mesh.
        /// </summary>
        public void CombineMeshes(CombineInstance[] combine) => combinedCount = combine.Length;
    }

    public struct CombineInstance
    {
        public Mesh mesh { get; set; }
        public Matrix4x4 transform { get; set; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, object> properties = new Dictionary<string, object>();

        public Texture mainTexture { get => GetTexture("_MainTex"); set => SetTexture("_MainTex", value); }
        public Color color { get => GetColor("_Color"); set => SetColor("_Color", value); }

        public void SetColor(string name, Color value) => properties[name] = value;
        public void SetTexture(string name, Texture value) => properties[name] = value;
        public void SetFloat(string name, float value) => properties[name] = value;
        public Color GetColor(string name) => properties.TryGetValue(name, out var v) ? (Color)v : Color.white;
        public Texture GetTexture(string name) => properties.TryGetValue(name, out var v) ? (Texture)v : null;
        public float GetFloat(string name) => properties.TryGetValue(name, out var v) ? (float)v : 0f;

        internal Material Copy()
        {
            var m = new Material { name = name };
            foreach (var kv in properties) m.properties[kv.Key] = kv.Value;
            return m;
        }
    }

    public class Renderer : Component
    {
        Material[] mats = { new Material() };

        public bool enabled { get; set; } = true;
        /// <summary>
        /// Returns the shared material itself, where Unity gives the renderer its own copy on first
        /// access; here only a clone gets copied materials.
        /// </summary>
        public Material material { get => mats.Length > 0 ? mats[0] : null; set { if (mats.Length == 0) mats = new Material[1]; mats[0] = value; } }
        public Material[] materials { get => mats; set => mats = value ?? new Material[0]; }

        internal override void AfterClone() => mats = mats.Select(m => m?.Copy()).ToArray();
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer
    {
        Dictionary<int, float> weights = new Dictionary<int, float>();
        public void SetBlendShapeWeight(int index, float value) => weights[index] = value;
        public float GetBlendShapeWeight(int index) => weights.TryGetValue(index, out float w) ? w : 0f;
        internal override void AfterClone() { base.AfterClone(); weights = new Dictionary<int, float>(weights); }
    }

    public class MeshFilter : Component
    {
        public Mesh sharedMesh { get; set; } = new Mesh();
        /// <summary>
        /// Gives the shared mesh, where Unity duplicates it for this filter on first access.
        /// </summary>
        public Mesh mesh { get => sharedMesh; set => sharedMesh = value; }
    }

    public struct AnimatorStateInfo
    {
        readonly string state;
        internal AnimatorStateInfo(string state) { this.state = state; }
        public bool IsName(string name) => state == name;
    }

    public class Animator : Behaviour
    {
        Dictionary<string, object> parameters = new Dictionary<string, object>();
        Dictionary<int, float> layerWeights = new Dictionary<int, float>();
        Dictionary<int, string> layerStates = new Dictionary<int, string>();
        Dictionary<string, int> stateLayers = new Dictionary<string, int>();
        string state = "";

        public float speed { get; set; } = 1f;
        public RuntimeAnimatorController runtimeAnimatorController { get; set; }
        public Avatar avatar { get; set; }
        public bool applyRootMotion { get; set; }
        /// <summary>
        /// The object's own position and rotation, not the body's centre as in Unity.
        /// </summary>
        public Vector3 bodyPosition => transform.position;
        public Quaternion bodyRotation => transform.rotation;

        public void SetInteger(string name, int value) => parameters[name] = value;
        public int GetInteger(string name) => parameters.TryGetValue(name, out var v) && v is int i ? i : 0;
        public void SetBool(string name, bool value) => parameters[name] = value;
        public bool GetBool(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;
        public void SetFloat(string name, float value) => parameters[name] = value;
        public float GetFloat(string name) => parameters.TryGetValue(name, out var v) && v is float f ? f : 0f;
        /// <summary>
        /// A trigger stays set until ResetTrigger, because no transition consumes it as one does in
        /// Unity.
        /// </summary>
        public void SetTrigger(string name) => parameters[name] = true;
        public void ResetTrigger(string name) => parameters.Remove(name);
        public bool IsTriggerSet(string name) => parameters.TryGetValue(name, out var v) && v is bool b && b;

        /// <summary>The state last played; nothing moves between states by itself. Unity's layer -1 plays the state on
        /// the layer that has it: here the layer it was last played on, else it stands for every layer not played on.</summary>
        public void Play(string stateName, int layer = -1)
        {
            if (layer < 0 && !stateLayers.TryGetValue(stateName, out layer)) state = stateName;
            else layerStates[stateLayers[stateName] = layer] = stateName;
        }
        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) =>
            new AnimatorStateInfo(layerStates.TryGetValue(layerIndex, out var s) ? s : state);
        public void Rebind() { state = ""; layerStates.Clear(); }
        public void SetLayerWeight(int layerIndex, float weight) => layerWeights[layerIndex] = weight;
        /// <summary>
        /// These look-at setters do nothing here; Unity uses them in its IK pass.
        /// </summary>
        public void SetLookAtWeight(float weight) { }
        public void SetLookAtWeight(float weight, float bodyWeight, float headWeight, float eyesWeight, float clampWeight) { }
        public void SetLookAtPosition(Vector3 lookAtPosition) { }

        internal override void AfterClone()
        {
            parameters = new Dictionary<string, object>(parameters);
            layerWeights = new Dictionary<int, float>(layerWeights);
            layerStates = new Dictionary<int, string>(layerStates);
            stateLayers = new Dictionary<string, int>(stateLayers);
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip { get; set; }
        public bool mute { get; set; }
        public bool loop { get; set; }
        /// <summary>
        /// Stays true once Play is called; Unity clears it when the clip ends.
        /// </summary>
        public bool isPlaying { get; private set; }
        /// <summary>Stand-in only: how often Play was called, and the clips played once.</summary>
        public int PlayCount { get; private set; }
        public List<AudioClip> OneShots { get; private set; } = new List<AudioClip>();

        public void Play() { isPlaying = true; PlayCount++; }
        public void PlayOneShot(AudioClip clip) => OneShots.Add(clip);
        internal override void AfterClone() => OneShots = new List<AudioClip>();
    }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1f;
    }

    public class Camera : Behaviour
    {
        public float nearClipPlane { get; set; } = 0.3f;
    }

    public class Canvas : Behaviour
    {
        public Camera worldCamera { get; set; }
    }

    public class Light : Behaviour
    {
        public float intensity { get; set; } = 1f;
    }

    public class ParticleSystem : Component
    {
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    [System.Flags]
    public enum RigidbodyConstraints
    {
        None = 0, FreezePositionX = 2, FreezePositionY = 4, FreezePositionZ = 8, FreezePosition = 14,
        FreezeRotationX = 16, FreezeRotationY = 32, FreezeRotationZ = 64, FreezeRotation = 112, FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public bool isKinematic { get; set; }
        public bool useGravity { get; set; } = true;
        public RigidbodyConstraints constraints { get; set; }
    }

    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    public class BoxCollider : Collider { }
    public class CapsuleCollider : Collider { }

    public class Collision
    {
        internal Collision(GameObject other) { gameObject = other; }
        public GameObject gameObject { get; }
    }

    public struct RaycastHit { }
}
