// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour and
// MonoBehaviour. Destroy takes effect at the end of the frame; a destroyed object equals null.
using System;
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        [NonSerialized] internal readonly int id = ++lastId;
        [NonSerialized] internal bool destroyed;
        string objectName;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool Gone(Object o) => o is null || o.destroyed;

        public static bool operator ==(Object a, Object b) => Gone(a) || Gone(b) ? Gone(a) && Gone(b) : ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public static implicit operator bool(Object o) => !Gone(o);

        public static void Destroy(Object obj) => Host.QueueDestroy(obj);

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) =>
            Host.Clone(original, position, rotation, true);
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab;

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform => (Transform)components[0];
        public GameObject gameObject => this;

        /// <summary>Adds a component; setup runs before Awake, as the editor's saved values would.</summary>
        public T AddComponent<T>(Action<T> setup = null) where T : Component, new()
        {
            var c = new T();
            Attach(c);
            setup?.Invoke(c);
            if (!prefab) Host.Send(c, "Awake");
            return c;
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            components.Add(c);
        }

        public Component GetComponent(Type type) => components.Find(c => type.IsInstanceOfType(c) && !c.destroyed);
        public T GetComponent<T>() where T : Component => (T)GetComponent(typeof(T));
        public bool CompareTag(string t) => tag == t;

        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public Collider collider => GetComponent<Collider>();
        public Light light => GetComponent<Light>();
        public ParticleEmitter particleEmitter => GetComponent<ParticleEmitter>();
        public GUIText guiText => GetComponent<GUIText>();
        public ConstantForce constantForce => GetComponent<ConstantForce>();

        /// <summary>
        /// The stub matches the whole name only, also when the name holds a slash, which Unity
        /// reads as a hierarchy path. It has no active state, while Unity's Find skips inactive
        /// objects.
        /// </summary>
        public static GameObject Find(string name) => Host.objects.Find(o => o.name == name && !o.destroyed);
        /// <summary>
        /// An undefined tag just finds nothing and gives null in this stub, while Unity throws when
        /// the tag is not defined.
        /// </summary>
        public static GameObject FindWithTag(string tag) => Host.objects.Find(o => o.tag == tag && !o.destroyed);
    }

    public class Component : Object
    {
        [NonSerialized] GameObject owner;

        public GameObject gameObject { get => owner; internal set => owner = value; }
        public override string name { get => owner.name; set => owner.name = value; }
        public Transform transform => owner.transform;
        public string tag { get => owner.tag; set => owner.tag = value; }

        public T GetComponent<T>() where T : Component => owner.GetComponent<T>();

        public Renderer renderer => owner.renderer;
        public AudioSource audio => owner.audio;
        public Animation animation => owner.animation;
        public Rigidbody rigidbody => owner.rigidbody;
        public Collider collider => owner.collider;
        public Light light => owner.light;
        public ParticleEmitter particleEmitter => owner.particleEmitter;
        public GUIText guiText => owner.guiText;
        public ConstantForce constantForce => owner.constantForce;

        /// <summary>Called on a fresh copy made by Instantiate, to part it from what it shares with the original.</summary>
        internal virtual void Cloned() { }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// In this stub it is a plain field, so switching it sends no OnEnable or OnDisable;
        /// Unity's enabled property sends them.
        /// </summary>
        public bool enabled = true;
    }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal int frame;
        internal double until;
        internal WWW www;
        internal bool done;
    }

    public class MonoBehaviour : Behaviour
    {
        [NonSerialized] internal bool started;

        public static void print(object message) => Debug.Log(message);

        public Coroutine StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);

        public void Invoke(string methodName, float time) => Host.AddInvoke(this, methodName, time, -1);
        public void InvokeRepeating(string methodName, float time, float repeatRate) => Host.AddInvoke(this, methodName, time, repeatRate);
        public void CancelInvoke() => Host.invokes.RemoveAll(i => ReferenceEquals(i.owner, this));
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName) { }
    }
}
