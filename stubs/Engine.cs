// Stand-in for the 2D game engine that the scripts in src/ are written for: the scene, its
// objects, components and transforms, the frame loop, coroutines and trigger overlaps. Own code
// written from what src/, the example and the tests call; no rendering, sound or physics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.CompilerServices;

[assembly: InternalsVisibleTo("FishingGame.Tests")]

namespace UnityEngine
{
    public class Object
    {
        static int lastId;
        internal readonly int id = ++lastId;
        public string name;

        /// <summary>As in the engine, an object that has been destroyed equals null.</summary>
        internal virtual bool destroyed => false;
#pragma warning disable CS0660, CS0661
        public static bool operator ==(Object a, Object b) => a is null || a.destroyed ? b is null || b.destroyed : ReferenceEquals(a, b);
#pragma warning restore CS0660, CS0661
        public static bool operator !=(Object a, Object b) => !(a == b);

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            GameObject clone = Instantiate(original, null);
            clone.transform.SetPositionAndRotation(position, rotation);
            return clone;
        }

        public static GameObject Instantiate(GameObject original, Transform parent)
        {
            // Unlike Unity, the clone is always switched on, even when the original is inactive,
            // and it keeps the original's name where Unity appends "(Clone)".
            GameObject clone = StandIn.Clone(original, parent);
            clone.SetActive(true);
            return clone;
        }

        /// <summary>A GameObject leaves the scene at the end of the frame; a component at once.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                StandIn.destroyed.Add(gameObject);
            }
            else if (obj is Component component)
            {
                // This stub takes a destroyed component off its object at once; Unity removes it
                // only after the current frame's updates.
                component.gameObject.components.Remove(component);
                component.removed = true;
            }
        }

        public static T FindObjectOfType<T>()
        {
            return FindObjectsOfType<T>().FirstOrDefault();
        }

        public static T[] FindObjectsOfType<T>()
        {
            return StandIn.Live().SelectMany(g => g.components.OfType<T>()).ToArray();
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, gone;
        bool active = true;
        public string tag = "Untagged";
        readonly Transform own;

        /// <summary>Reading a destroyed object's transform throws, as in the engine.</summary>
        public Transform transform => gone ? throw new InvalidOperationException(name + " has been destroyed") : own;
        internal override bool destroyed => gone;

        public GameObject(string name)
        {
            this.name = name;
            own = new Transform { gameObject = this };
            StandIn.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        internal bool inScene => !gone && !Root().asset;
        internal GameObject Root() => transform.parent == null ? this : transform.parent.gameObject.Root();

        public void SetActive(bool value)
        {
            // Only the flag changes here. Unity also calls OnEnable or OnDisable at this point,
            // and Awake on first activation.
            active = value;
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T GetComponentInChildren<T>()
        {
            T own = GetComponent<T>();
            return own != null ? own : transform.children.Select(c => c.gameObject.GetComponentInChildren<T>()).FirstOrDefault(c => c != null);
        }

        public static GameObject FindWithTag(string tag)
        {
            return StandIn.Live().FirstOrDefault(g => g.tag == tag);
        }
    }

    public class Component : Object
    {
        internal bool removed;
        internal override bool destroyed => removed || gameObject.gone;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            // This is a shallow field copy. Unlike Unity's Instantiate, references to objects
            // inside the copied hierarchy still point at the original's objects, not at their
            // clones.
            Component copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            return copy;
        }
    }

    /// <summary>World position is the parent's plus the local offset; rotation and scale are the object's own.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform parentTransform;
        public Vector3 localPosition;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 position
        {
            // World position here is the parent's position plus the local offset. Unlike Unity,
            // the parent's rotation and scale are ignored.
            get => parentTransform == null ? localPosition : parentTransform.position + localPosition;
            set => localPosition = parentTransform == null ? value : value - parentTransform.position;
        }

        public Transform parent
        {
            get => parentTransform;
            set
            {
                Vector3 world = position;
                parentTransform?.children.Remove(this);
                parentTransform = value;
                value?.children.Add(this);
                position = world;
            }
        }

        public Transform GetChild(int index) => children[index];

        /// <summary>
        /// Moves along world axes. Unity's Translate without a space argument moves along the
        /// object's own rotated axes.
        /// </summary>
        public void Translate(Vector3 translation) => position += translation;

        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));

        public void Rotate(float x, float y, float z) => rotation = rotation * Quaternion.Euler(x, y, z);

        public void SetPositionAndRotation(Vector3 newPosition, Quaternion newRotation)
        {
            position = newPosition;
            rotation = newRotation;
        }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine) => StandIn.StartCoroutine(this, routine);

        public void StopAllCoroutines()
        {
            foreach (Coroutine coroutine in StandIn.coroutines.Where(c => c.owner == this))
            {
                coroutine.done = true;
            }
        }

        internal override Component CloneFor(GameObject owner)
        {
            MonoBehaviour copy = (MonoBehaviour)base.CloneFor(owner);
            copy.awoken = copy.started = false;
            return copy;
        }
    }

    public class Coroutine
    {
        internal IEnumerator routine;
        internal MonoBehaviour owner;
        internal bool done;
        internal int yieldFrame;
        internal double resumeAt;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class WaitForSecondsRealtime : WaitForSeconds
    {
        public WaitForSecondsRealtime(float seconds) : base(seconds) { }
    }

    /// <summary>
    /// The host's side of the stand-in: runs frames, makes assets, sets the next frame's input,
    /// names the PlayerPrefs file and clears the scene.
    /// </summary>
    public static class StandIn
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> destroyed = new List<GameObject>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static int frame;
        static double time;

        /// <summary>True once Application.Quit has run: the host stops its loop.</summary>
        public static bool Ended { get; internal set; }

        /// <summary>Empties the scene for a new start; PlayerPrefs are read from prefsFile, or kept in memory only.</summary>
        public static void Reset(string prefsFile = null)
        {
            objects.Clear();
            destroyed.Clear();
            coroutines.Clear();
            touching.Clear();
            frame = 0;
            time = 0;
            Ended = false;
            PlayerPrefs.Open(prefsFile);
            Purchasing.UnityPurchasing.approveNext = false;
            SDKManager.Instance.BannerShown = false;
        }

        /// <summary>An asset (a prefab): outside the scene, never updated or found, only cloned.</summary>
        public static GameObject MakeAsset(string name)
        {
            return new GameObject(name) { asset = true };
        }

        public static void Tap() => Input.tap = true;

        public static void Drag(float dx) => Input.dragX = dx;

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0 && !Ended; i--)
            {
                Frame();
            }
        }

        public static void Frame()
        {
            List<MonoBehaviour> all = Behaviours().ToList();
            // Awake waits for the next frame here, while Unity calls it as soon as an active
            // object or component is created.
            foreach (MonoBehaviour b in all.Where(b => !b.awoken && Alive(b)))
            {
                b.awoken = true;
                Call(b, "Awake");
            }
            foreach (MonoBehaviour b in all.Where(b => b.awoken && !b.started && Alive(b)))
            {
                b.started = true;
                if (Call(b, "Start") is IEnumerator routine) b.StartCoroutine(routine);
            }
            Each(all, "FixedUpdate");
            Triggers();
            Each(all, "Update");
            foreach (Coroutine c in coroutines.ToList())
            {
                if (c.owner.removed || !c.owner.gameObject.inScene) c.done = true;
                // Here a coroutine on an inactive object is only held and resumes once the object
                // is active again. Unity stops it when the object is deactivated.
                if (!c.done && Alive(c.owner) && frame > c.yieldFrame && time >= c.resumeAt - 1e-6 && !(c.routine.Current is Coroutine inner && !inner.done))
                {
                    Step(c);
                }
            }
            coroutines.RemoveAll(c => c.done);
            Each(all, "LateUpdate");
            foreach (GameObject g in destroyed.ToList()) Remove(g);
            destroyed.Clear();
            objects.RemoveAll(g => g.gone);
            Input.tap = false;
            Input.dragX = null;
            frame++;
            time += FrameTime;
        }

        internal static IEnumerable<GameObject> Live() => objects.Where(g => g.inScene && g.activeInHierarchy);

        static IEnumerable<MonoBehaviour> Behaviours() => Live().SelectMany(g => g.components.OfType<MonoBehaviour>());

        static bool Alive(MonoBehaviour b) => !b.removed && b.gameObject.inScene && b.gameObject.activeInHierarchy;

        static void Each(List<MonoBehaviour> behaviours, string method)
        {
            foreach (MonoBehaviour b in behaviours)
            {
                if (b.started && Alive(b)) Call(b, method);
            }
        }

        /// <summary>Calls a message method found by name, private ones too, as the engine does.</summary>
        internal static object Call(MonoBehaviour b, string name, params object[] args)
        {
            Type type = b.GetType();
            if (!methods.TryGetValue((type, name), out MethodInfo method))
            {
                method = type.GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, args.Select(a => a.GetType()).ToArray(), null);
                methods[(type, name)] = method;
            }
            return method?.Invoke(b, BindingFlags.DoNotWrapExceptions, null, args, null);
        }

        internal static void SendToAll(string name)
        {
            foreach (MonoBehaviour b in Behaviours().ToList()) Call(b, name);
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine { routine = routine, owner = owner };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine c)
        {
            if (!c.routine.MoveNext())
            {
                c.done = true;
                return;
            }
            c.yieldFrame = frame;
            c.resumeAt = c.routine.Current is WaitForSeconds wait ? time + wait.seconds : 0;
        }

        /// <summary>Each collider is a circle; a pair that overlaps now and did not before enters.</summary>
        static void Triggers()
        {
            // Unlike Unity, every overlapping pair of colliders gets OnTriggerEnter2D whether or
            // not either has a Rigidbody2D, and no stay or exit messages are sent.
            var colliders = Live().SelectMany(g => g.components.OfType<Collider2D>())
                .Select(c => (collider: c, at: c.transform.position)).OrderBy(c => c.at.y - c.collider.radius).ToList();
            var now = new HashSet<(Collider2D, Collider2D)>();
            var enters = new List<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
            {
                var (a, at) = colliders[i];
                for (int j = i + 1; j < colliders.Count && colliders[j].at.y - colliders[j].collider.radius < at.y + a.radius; j++)
                {
                    var (b, bt) = colliders[j];
                    float dx = bt.x - at.x, dy = bt.y - at.y, reach = a.radius + b.radius;
                    if (dx * dx + dy * dy >= reach * reach) continue;
                    var pair = a.id < b.id ? (a, b) : (b, a);
                    now.Add(pair);
                    if (!touching.Contains(pair)) enters.Add(pair);
                }
            }
            touching = now;
            foreach (var (a, b) in enters)
            {
                SendTrigger(a.gameObject, b);
                SendTrigger(b.gameObject, a);
            }
        }

        static void SendTrigger(GameObject target, Collider2D other)
        {
            foreach (MonoBehaviour b in target.components.OfType<MonoBehaviour>().ToList())
            {
                if (b.started && Alive(b)) Call(b, "OnTriggerEnter2D", other);
            }
        }

        internal static GameObject Clone(GameObject original, Transform parent)
        {
            GameObject clone = new GameObject(original.name) { tag = original.tag };
            clone.SetActive(original.activeSelf);
            clone.transform.parent = parent;
            clone.transform.localPosition = original.transform.localPosition;
            clone.transform.rotation = original.transform.rotation;
            clone.transform.localScale = original.transform.localScale;
            clone.components.AddRange(original.components.Select(c => c.CloneFor(clone)));
            foreach (Transform child in original.transform.children.ToList())
            {
                Clone(child.gameObject, clone.transform);
            }
            return clone;
        }

        static void Remove(GameObject g)
        {
            if (g.gone) return;
            foreach (Transform child in g.transform.children.ToList()) Remove(child.gameObject);
            g.transform.parent?.children.Remove(g.transform);
            g.gone = true;
        }
    }
}
