// Stand-in for the Unity engine (UnityEngine): objects, components, the hierarchy and the player
// loop that the game's scripts call, written from their callers. Host runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Runtime.ExceptionServices;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// A destroyed object still compares unequal to null here, while Unity's Object overrides
        /// == so that a destroyed object equals null.
        /// </summary>
        internal bool destroyed;

        // A deep copy of the object's hierarchy; references inside it point at the copies.
        public static T Instantiate<T>(T original) where T : Object
        {
            var go = original as GameObject ?? ((Component)(object)original).gameObject;
            var map = new Dictionary<Object, Object>();
            var copy = go.CopyTree(map);
            copy.name = go.name + "(Clone)";
            // Every instance field is copied and remapped, serialized or not, where Unity's
            // Instantiate copies only serialized fields.
            foreach (var c in map.Values.OfType<Component>())
                for (var t = c.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                        f.SetValue(c, Remap(f.GetValue(c), map));
            copy.SetActive(go.activeSelf);
            return (T)map[original];
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o)
                return map.TryGetValue(o, out var copy) ? copy : o;
            if (value is IList list && (value.GetType().IsArray || value.GetType().IsGenericType)
                && typeof(Object).IsAssignableFrom(value.GetType().IsArray ? value.GetType().GetElementType() : value.GetType().GetGenericArguments()[0]))
            {
                var copy = value.GetType().IsArray ? (IList)((Array)value).Clone() : (IList)Activator.CreateInstance(value.GetType(), value);
                for (int i = 0; i < copy.Count; i++)
                    copy[i] = Remap(copy[i], map);
                return copy;
            }
            return value;
        }

        internal Object Copy()
        {
            return (Object)MemberwiseClone();
        }

        // Destroyed at the end of the frame.
        public static void Destroy(Object obj)
        {
            // A component passed in is ignored, where Unity removes that component from its
            // object.
            if (obj is GameObject go)
                Host.doomed.Add(go);
        }

        // There is one scene here and it is never unloaded, so every object already outlives a load.
        public static void DontDestroyOnLoad(Object target)
        {
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true;

        public string tag = "Untagged";
        public Transform transform { get; private set; }
        public bool activeSelf => active;
        public bool activeInHierarchy => !destroyed && active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public GameObject(string name, params Type[] types)
        {
            this.name = name;
            transform = types.Contains(typeof(RectTransform)) ? new RectTransform() : new Transform();
            transform.gameObject = this;
            components.Add(transform);
            Host.roots.Add(this);
            foreach (var t in types.Where(t => t != typeof(RectTransform)))
                AddComponent(t);
        }

        internal GameObject CopyTree(Dictionary<Object, Object> map)
        {
            var copy = new GameObject(name) { active = false, tag = tag };
            map[this] = copy;
            copy.components.Clear();
            foreach (var c in components)
            {
                var cc = (Component)c.Copy();
                cc.gameObject = copy;
                cc.awoken = cc.started = false;
                map[c] = cc;
                copy.components.Add(cc);
            }
            copy.transform = (Transform)copy.components[0];
            copy.transform.parent = null;
            copy.transform.children = new List<Transform>();
            foreach (var child in transform.children)
            {
                var cc = child.gameObject.CopyTree(map);
                cc.transform.SetParent(copy.transform, false);
                cc.active = child.gameObject.active;
            }
            return copy;
        }

        public static GameObject Find(string name)
        {
            return Host.Active(Host.roots).FirstOrDefault(go => go.name == name);
        }

        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            Host.Changed(this, was);
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (activeInHierarchy)
                Host.Wake(c);
            return c;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        // Calls the method on every component that has it, with the argument when it takes one.
        public void SendMessage(string methodName, object value = null)
        {
            // Components of an inactive object receive it too, while Unity sends no messages to
            // inactive objects.
            Send(new[] { this }, methodName, value);
        }

        // The same on this object and each of its parents.
        public void SendMessageUpwards(string methodName, object value = null)
        {
            var chain = new List<GameObject>();
            for (var t = transform; t != null; t = t.parent)
                chain.Add(t.gameObject);
            Send(chain, methodName, value);
        }

        static void Send(IEnumerable<GameObject> targets, string methodName, object value)
        {
            bool received = false;
            foreach (var c in targets.SelectMany(go => go.components).ToArray())
                received |= Host.Call(c, methodName, value);
            if (!received)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        internal bool awoken, started;

        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public override string name { get => gameObject.name; set => gameObject.name = value; }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// Setting it calls neither OnEnable nor OnDisable, which Unity calls when a behaviour is
        /// switched on or off.
        /// </summary>
        public bool enabled { get; set; } = true;
        public bool isActiveAndEnabled => enabled && gameObject.activeInHierarchy;
    }

    public class MonoBehaviour : Behaviour
    {
        public void StartCoroutine(IEnumerator routine)
        {
            var r = new Host.Routine { owner = this, it = routine };
            if (Host.Advance(r))
                Host.routines.Add(r);
        }
    }

    public class Transform : Component
    {
        internal List<Transform> children = new List<Transform>();

        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1, 1, 1);
        public Vector3 localEulerAngles;

        public Transform parent { get; internal set; }
        public int childCount => children.Count;

        public Vector3 position
        {
            // The parent's rotation and scale are left out, unlike Unity's Transform, so this is
            // only the sum of local positions up the chain.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        public void SetParent(Transform p, bool worldPositionStays = true)
        {
            bool was = gameObject.activeInHierarchy;
            var pos = position;
            if (parent != null)
                parent.children.Remove(this);
            else
                Host.roots.Remove(gameObject);
            parent = p;
            if (p != null)
                p.children.Add(this);
            else
                Host.roots.Add(gameObject);
            if (worldPositionStays)
                position = pos;
            Host.Changed(gameObject, was);
        }

        /// <summary>
        /// The relativeTo argument is ignored, and the angles are added to the local Euler angles,
        /// each wrapped into 0 to 360.
        /// </summary>
        public void Rotate(float x, float y, float z, Space relativeTo = Space.Self)
        {
            var e = localEulerAngles + new Vector3(x, y, z);
            localEulerAngles = new Vector3((e.x % 360 + 360) % 360, (e.y % 360 + 360) % 360, (e.z % 360 + 360) % 360);
        }
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta;

        public Vector2 anchoredPosition
        {
            // Anchors, pivot and size play no part, where Unity measures the anchored position
            // from the anchor reference point.
            get => new Vector2(localPosition.x, localPosition.y);
            set => localPosition = new Vector3(value.x, value.y, localPosition.z);
        }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;

        public WaitForSeconds(float seconds)
        {
            this.seconds = seconds;
        }
    }

    // The player loop, as Unity runs it, one frame of 1/60 s per call.
    public static class Host
    {
        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator it;
            public float wait;
        }

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static readonly List<Routine> routines = new List<Routine>();
        internal static readonly HashSet<GameObject> doomed = new HashSet<GameObject>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static bool Quitting { get; internal set; }

        public static void Frame()
        {
            // Each frame lasts 1/targetFrameRate seconds whatever real time passes, where Unity
            // measures the real time of each frame.
            Time.unscaledDeltaTime = 1f / Application.targetFrameRate;
            Time.deltaTime = Time.unscaledDeltaTime * Time.timeScale;
            Input.down = Input.next;
            Input.next = new HashSet<KeyCode>();
            while (Each("Start"))
            {
            }
            // FixedUpdate runs once every frame, even with timeScale at 0, where Unity runs it by
            // the fixed time step and not at all while time is stopped.
            Each("FixedUpdate");
            Each("Update");
            foreach (var r in routines.ToArray())
            {
                if (routines.Contains(r) && (r.wait -= Time.deltaTime) <= 0 && !Advance(r))
                    routines.Remove(r);
            }
            DG.Tweening.DOTween.Step(Time.deltaTime, Time.unscaledDeltaTime);
            Each("LateUpdate");
            foreach (var go in doomed.ToArray())
                Remove(go);
            doomed.Clear();
        }

        public static void Run(float seconds)
        {
            for (int i = 0; i < (int)Math.Round(seconds * Application.targetFrameRate); i++)
                Frame();
        }

        public static void KeyDown(KeyCode key)
        {
            Input.next.Add(key);
        }

        // Throws the whole scene away, as a fresh start of the player would.
        public static void Reset()
        {
            foreach (var go in roots.ToArray())
                Remove(go);
            routines.Clear();
            doomed.Clear();
            DG.Tweening.DOTween.tweens.Clear();
            Time.timeScale = 1;
            Application.targetFrameRate = 60;
            Input.next.Clear();
            Quitting = false;
        }

        // True when it called anything.
        static bool Each(string method)
        {
            bool called = false;
            foreach (var b in Active(roots).SelectMany(go => go.components).OfType<MonoBehaviour>().ToArray())
            {
                if (!b.isActiveAndEnabled || b.started != (method != "Start"))
                    continue;
                b.started = true;
                called |= Call(b, method, null);
            }
            return called;
        }

        // The active objects from these down, parents first; an inactive object hides its children.
        internal static IEnumerable<GameObject> Active(IEnumerable<GameObject> from)
        {
            var stack = new Stack<GameObject>(from.Reverse());
            while (stack.Count > 0)
            {
                var go = stack.Pop();
                if (!go.active)
                    continue;
                yield return go;
                for (int i = go.transform.children.Count - 1; i >= 0; i--)
                    stack.Push(go.transform.children[i].gameObject);
            }
        }

        static IEnumerable<GameObject> Tree(GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => Tree(c.gameObject)));
        }

        internal static void Changed(GameObject go, bool was)
        {
            if (go.activeInHierarchy && !was)
            {
                foreach (var c in Active(new[] { go }).SelectMany(g => g.components).ToArray())
                    Wake(c);
            }
            else if (!go.activeInHierarchy && was)
            {
                // No OnDisable is called, which Unity calls on each enabled behaviour that leaves
                // the active hierarchy.
                StopInactiveRoutines();
            }
        }

        internal static void Wake(Component c)
        {
            if (!c.awoken)
            {
                c.awoken = true;
                Call(c, "Awake", null);
            }
            if (c is Behaviour b && b.enabled)
                Call(c, "OnEnable", null);
        }

        static void Remove(GameObject go)
        {
            if (go.destroyed)
                return;
            foreach (var g in Tree(go).ToArray())
            {
                // Only OnDestroy is called, without the OnDisable that Unity calls before it.
                foreach (var c in g.components.Where(c => c.awoken))
                    Call(c, "OnDestroy", null);
                g.destroyed = true;
            }
            if (go.transform.parent != null)
                go.transform.parent.children.Remove(go.transform);
            roots.Remove(go);
            StopInactiveRoutines();
        }

        // Coroutines stop when their object is deactivated or destroyed.
        static void StopInactiveRoutines()
        {
            routines.RemoveAll(r => !r.owner.gameObject.activeInHierarchy);
        }

        internal static bool Advance(Routine r)
        {
            if (!r.it.MoveNext())
                return false;
            r.wait = r.it.Current is WaitForSeconds w ? w.seconds : 0;
            return true;
        }

        internal static bool Call(object target, string name, object arg)
        {
            var key = (target.GetType(), name);
            if (!methods.TryGetValue(key, out var m))
            {
                for (var t = target.GetType(); m == null && t != null; t = t.BaseType)
                    m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
                methods[key] = m;
            }
            if (m == null)
                return false;
            try
            {
                m.Invoke(target, m.GetParameters().Length == 0 ? null : new[] { arg });
            }
            catch (TargetInvocationException e)
            {
                ExceptionDispatchInfo.Capture(e.InnerException).Throw();
            }
            return true;
        }
    }
}
