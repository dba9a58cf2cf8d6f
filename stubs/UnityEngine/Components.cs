// Stand-in for the Unity engine's built-in components, with only the members the game's scripts
// use. Nothing is drawn and no sound is made: each keeps its state in plain fields.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public sealed class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.identity;
        public Vector3 localScale = Vector3.one;
        Transform parentTransform;
        internal readonly List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 p = position;
                Quaternion r = rotation;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = p;
                rotation = r;
            }
        }

        public Vector3 lossyScale => parentTransform == null ? localScale : Vector3.Scale(parentTransform.lossyScale, localScale);

        public Vector3 position
        {
            get => parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * Vector3.Scale(parentTransform.lossyScale, localPosition);
            set
            {
                if (parentTransform == null) { localPosition = value; return; }
                Vector3 s = parentTransform.lossyScale, d = Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position);
                localPosition = new Vector3(d.x / s.x, d.y / s.y, d.z / s.z);
            }
        }

        public Quaternion rotation
        {
            get => parentTransform == null ? localRotation : parentTransform.rotation * localRotation;
            set => localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value;
        }

        public Vector3 eulerAngles { get => rotation.eulerAngles; set => rotation = Quaternion.Euler(value); }
        public Vector3 localEulerAngles { get => localRotation.eulerAngles; set => localRotation = Quaternion.Euler(value); }

        public void Rotate(float x, float y, float z) => localRotation = localRotation * Quaternion.Euler(x, y, z);
        public void Translate(float x, float y, float z) => position = position + rotation * new Vector3(x, y, z);
        public void LookAt(Vector3 worldPosition) => rotation = Quaternion.LookRotation(worldPosition - position, Vector3.up);
        public void LookAt(Transform target) => LookAt(target.position);
        public Vector3 TransformDirection(Vector3 direction) => rotation * direction;
        public Vector3 InverseTransformDirection(Vector3 direction) => Quaternion.Inverse(rotation) * direction;
    }

    public class Material : Object
    {
        public Color color = new Color(1, 1, 1, 1);
        public Vector2 mainTextureOffset;
        Dictionary<string, Vector2> textureOffsets = new Dictionary<string, Vector2>();

        public Material(string name = "Material") { this.name = name; }

        public void SetTextureOffset(string propertyName, Vector2 offset) => textureOffsets[propertyName] = offset;
        public Vector2 GetTextureOffset(string propertyName) => textureOffsets.TryGetValue(propertyName, out var o) ? o : default;

        internal Material Copy()
        {
            var m = new Material(name) { color = color, mainTextureOffset = mainTextureOffset };
            foreach (var kv in textureOffsets) m.textureOffsets[kv.Key] = kv.Value;
            return m;
        }
    }

    public class Texture : Object
    {
        public Texture(string name = "Texture") { this.name = name; }
    }

    public class Renderer : Behaviour
    {
        public Material material = new Material();
        internal override void Cloned() => material = material?.Copy();
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class AnimationState
    {
        public float speed = 1;
    }

    public class Animation : Behaviour
    {
        Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();

        // The clip now playing; Play() with no name plays this component's own clip, "default".
        string playing;

        public AnimationState this[string name]
        {
            get
            {
                if (!states.TryGetValue(name, out var s)) states[name] = s = new AnimationState();
                return s;
            }
        }

        public bool isPlaying => playing != null;
        public bool Play() { playing = "default"; return true; }
        public bool Play(string animation) { playing = animation; return true; }
        public void CrossFade(string animation) => playing = animation;
        public void Stop() => playing = null;
        public bool IsPlaying(string name) => playing == name;

        internal override void Cloned()
        {
            var old = states;
            states = new Dictionary<string, AnimationState>();
            foreach (var kv in old) states[kv.Key] = new AnimationState { speed = kv.Value.speed };
        }
    }

    public enum ForceMode { Force, VelocityChange }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public float mass = 1;
        public float drag;
        public bool isKinematic;
        [NonSerialized] internal Vector3 force, velocityChange;

        public void AddForce(Vector3 f, ForceMode mode = ForceMode.Force)
        {
            if (mode == ForceMode.VelocityChange) velocityChange = velocityChange + f;
            else force = force + f;
        }

        public void AddForce(float x, float y, float z) => AddForce(new Vector3(x, y, z));
        public void AddRelativeForce(Vector3 f, ForceMode mode = ForceMode.Force) => AddForce(transform.rotation * f, mode);
        public void AddRelativeForce(float x, float y, float z) => AddRelativeForce(new Vector3(x, y, z));
    }

    /// <summary>A box the size of its transform's scale, centred on its position.</summary>
    public class Collider : Behaviour
    {
        public bool isTrigger;
    }

    public class ConstantForce : Behaviour
    {
        public Vector3 relativeForce;
    }

    public class Light : Behaviour { }

    public class ParticleEmitter : Component
    {
        public bool emit = true;
    }

    public class ParticleSystem : Component
    {
        public bool enableEmission = true;
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
        public void Stop() => isPlaying = false;
    }

    public class GUIText : Behaviour
    {
        public string text = "";
    }

    public class Skybox : Behaviour
    {
        public Material material;
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60;

        public static Camera main
        {
            get
            {
                var cam = GameObject.FindWithTag("MainCamera");
                return cam == null ? null : cam.GetComponent<Camera>();
            }
        }

        /// <summary>The point at distance z in front of a perspective camera that the screen point covers.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float halfHeight = p.z * (float)Math.Tan(fieldOfView * Math.PI / 360);
            float halfWidth = halfHeight * Screen.width / Screen.height;
            var local = new Vector3((p.x / Screen.width * 2 - 1) * halfWidth, (p.y / Screen.height * 2 - 1) * halfHeight, p.z);
            return transform.position + transform.rotation * local;
        }
    }

    public struct ContactPoint
    {
        public Vector3 point;
        public Vector3 normal;
    }

    public class Collision
    {
        public GameObject gameObject;
        public ContactPoint[] contacts;
    }

    public struct RaycastHit
    {
        public float distance;
        public Collider collider;
    }

    public static class Physics
    {
        /// <summary>The nearest collider box along the ray; boxes that hold the ray's start are passed over.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit)
        {
            hit = default;
            float best = float.PositiveInfinity;
            var d = direction.normalized;
            foreach (var c in Host.Colliders())
            {
                Host.Box(c, out var min, out var max);
                float near = 0, far = float.PositiveInfinity;
                bool inside = true, miss = false;
                for (int axis = 0; axis < 3 && !miss; axis++)
                {
                    float o = Host.Axis(origin, axis), v = Host.Axis(d, axis), lo = Host.Axis(min, axis), hi = Host.Axis(max, axis);
                    if (o < lo || o > hi) inside = false;
                    if (Math.Abs(v) < 1e-9f) { miss = o < lo || o > hi; continue; }
                    float t1 = (lo - o) / v, t2 = (hi - o) / v;
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                    miss = near > far;
                }
                if (miss || inside || near >= best) continue;
                best = near;
                hit = new RaycastHit { distance = near, collider = c };
            }
            return hit.collider != null;
        }
    }

    public class Gyroscope { }
}
