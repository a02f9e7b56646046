// Stand-in for Unity's Transform and RectTransform: a real parent/child hierarchy with local and world
// position, rotation and scale. Written from the game's callers.
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Transform : Component, IEnumerable
    {
        internal Transform parentField;
        internal List<Transform> children = new List<Transform>();
        internal Vector3 localPos;
        internal Quaternion localRot = Quaternion.identity;
        internal Vector3 localScl = Vector3.one;

        internal Transform Root => parentField == null ? this : parentField.Root;

        public Transform parent { get => parentField; set => SetParent(value); }

        public void SetParent(Transform parent) => SetParent(parent, true);

        internal void SetParent(Transform newParent, bool worldPositionStays)
        {
            Vector3 pos = position;
            Quaternion rot = rotation;
            bool wasActive = gameObject.activeInHierarchy;
            parentField?.children.Remove(this);
            parentField = newParent;
            newParent?.children.Add(this);
            // With worldPositionStays only the world position and rotation are restored and
            // localScale is kept as it was, whereas Unity also adjusts the scale to keep the world
            // scale.
            if (worldPositionStays)
            {
                position = pos;
                rotation = rot;
            }
            if (gameObject.isAsset) return;
            bool isActive = gameObject.activeInHierarchy;
            if (wasActive && !isActive) EngineDriver.Deactivated(gameObject);
            if (!wasActive && isActive) EngineDriver.Activated(gameObject);
        }

        public Vector3 localPosition { get => localPos; set => localPos = value; }
        public Quaternion localRotation { get => localRot; set => localRot = value; }
        public Vector3 localScale { get => localScl; set => localScl = value; }
        public Vector3 localEulerAngles { get => localRot.eulerAngles; set => localRot = Quaternion.Euler(value); }

        public Vector3 position
        {
            get => parentField == null ? localPos : parentField.TransformPoint(localPos);
            set => localPos = parentField == null ? value : parentField.InverseTransformPoint(value);
        }

        public Quaternion rotation
        {
            get => parentField == null ? localRot : parentField.rotation * localRot;
            set => localRot = parentField == null ? value : Quaternion.Inverse(parentField.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 forward => rotation * Vector3.forward;

        public Matrix4x4 localToWorldMatrix
        {
            get
            {
                Matrix4x4 own = Matrix4x4.TRS(localPos, localRot, localScl);
                return parentField == null ? own : parentField.localToWorldMatrix * own;
            }
        }

        public void LookAt(Vector3 worldPosition)
        {
            Vector3 dir = worldPosition - position;
            if (dir.sqrMagnitude > 1e-10f) rotation = Quaternion.LookRotation(dir, Vector3.up);
        }

        internal Vector3 TransformPoint(Vector3 p)
        {
            Vector3 local = localPos + localRot * Vector3.Scale(localScl, p);
            return parentField == null ? local : parentField.TransformPoint(local);
        }

        public Vector3 InverseTransformPoint(Vector3 world)
        {
            Vector3 p = parentField == null ? world : parentField.InverseTransformPoint(world);
            Vector3 v = Quaternion.Inverse(localRot) * (p - localPos);
            return new Vector3(Div(v.x, localScl.x), Div(v.y, localScl.y), Div(v.z, localScl.z));
        }

        static float Div(float a, float b) => b == 0f ? 0f : a / b;

        // Iterates over a snapshot, so scripts may destroy or re-parent children while enumerating.
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    public sealed class RectTransform : Transform
    {
        Vector2 size = new Vector2(100f, 100f);

        public Vector2 sizeDelta { get => size; set => size = value; }
        /// <summary>
        /// Here this is just localPosition's x and y; in Unity anchoredPosition is measured from
        /// the anchors.
        /// </summary>
        public Vector2 anchoredPosition { get => new Vector2(localPos.x, localPos.y); set => localPos = new Vector3(value.x, value.y, localPos.z); }
        public Rect rect => new Rect(-size.x / 2f, -size.y / 2f, size.x, size.y);

        // Unity gives UI objects a RectTransform in place of the Transform.
        internal static RectTransform Replace(GameObject go)
        {
            Transform old = go.transform;
            var rt = new RectTransform
            {
                go = go, parentField = old.parentField, children = old.children,
                localPos = old.localPos, localRot = old.localRot, localScl = old.localScl
            };
            foreach (Transform child in rt.children) child.parentField = rt;
            if (rt.parentField != null) rt.parentField.children[rt.parentField.children.IndexOf(old)] = rt;
            go.components[0] = rt;
            return rt;
        }
    }
}
