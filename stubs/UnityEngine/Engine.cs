// Stand-in for the Unity engine's player loop: the scene's objects, the life cycle of scripts,
// messages, coroutines, deferred destroys and scene loads. The host (examples/Play) builds the
// scenes through SceneBuilder and runs frames through Frame.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal sealed class PendingDestroy { public Object target; public float left; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<PendingDestroy> destroys = new List<PendingDestroy>();
        internal static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly HashSet<string> keys = new HashSet<string>();
        internal static bool building;
        internal static int frameCount;
        internal static int pendingLevel = -1;

        /// <summary>Builds scene n into the empty scene, as the engine loads a scene file.</summary>
        public static Action<int> SceneBuilder;
        public static int loadedLevel { get; private set; }
        public static bool quit { get; internal set; }

        /// <summary>Every object of the scene, active or not, in the order they were made.</summary>
        public static IEnumerable<GameObject> SceneObjects { get { return objects.Where(g => !g.destroyed); } }

        internal static IEnumerable<GameObject> Live() { return objects.Where(g => !g.destroyed && g.activeInHierarchy).ToList(); }

        /// <summary>Empties the scene, resets time and input, and builds scene n.</summary>
        public static void Start(int level)
        {
            Time.time = 0; Time.deltaTime = 0; Time.timeScale = 1; frameCount = 0; quit = false;
            Load(level);
        }

        internal static void Load(int level)
        {
            foreach (GameObject go in objects.ToList()) if (go.transform.parent == null) DestroyNow(go);
            objects.Clear(); destroys.Clear(); coroutines.Clear(); keys.Clear(); Physics.Clear();
            pendingLevel = -1;
            loadedLevel = level;
            building = true;
            try { SceneBuilder(level); }
            finally { building = false; }
            foreach (GameObject go in objects.ToList()) if (go.activeInHierarchy) WakeAll(go);
        }

        /// <summary>Takes an object and its children out of the scene, to serve as a prefab.</summary>
        public static GameObject Prefab(GameObject go)
        {
            foreach (GameObject g in go.transform.Tree()) { g.inScene = false; objects.Remove(g); }
            return go;
        }

        /// <summary>Holds the key through the next frame.</summary>
        public static void HoldKey(string name) { keys.Add(name); }

        public static void Frame()
        {
            frameCount++;
            Time.time += Time.deltaTime;
            // Every frame lasts exactly 0.02 seconds of scaled time, and FixedUpdate below runs
            // exactly once per frame, unlike Unity, where deltaTime follows the real frame time
            // and FixedUpdate may run several times or not at all in one frame.
            Time.deltaTime = 0.02f * Time.timeScale;
            // As the engine does, every running script is started before any Update, those a Start switches on too.
            while (Scripts().Any(mb => Runs(mb) && !mb.started)) foreach (MonoBehaviour mb in Scripts()) StartOnce(mb);
            Each("FixedUpdate");
            Physics.Step();
            foreach (MonoBehaviour mb in Scripts()) { StartOnce(mb); if (Runs(mb)) Call(mb, "Update"); }
            foreach (Component c in Live().SelectMany(g => g.components.ToList())) if (!(c is Behaviour b) || b.enabled) c.Tick();
            StepCoroutines();
            Each("LateUpdate");
            GUI.drawn.Clear();
            // OnGUI is called once per frame here, unlike Unity, which calls it for each GUI
            // event, with at least a layout and a repaint pass per frame.
            Each("OnGUI");
            keys.Clear();
            foreach (PendingDestroy p in destroys.ToList())
            {
                p.left -= Time.deltaTime;
                if (p.left > 1e-5f) continue;
                destroys.Remove(p);
                if (p.target) DestroyNow(p.target);
            }
            if (pendingLevel >= 0) Load(pendingLevel);
        }

        static void Each(string method) { foreach (MonoBehaviour mb in Scripts()) if (Runs(mb)) Call(mb, method); }
        static List<MonoBehaviour> Scripts() { return Live().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList(); }
        static bool Runs(MonoBehaviour mb) { return mb && mb.enabled && mb.awake && mb.gameObject.activeInHierarchy; }
        static void StartOnce(MonoBehaviour mb)
        {
            if (!Runs(mb) || mb.started) return;
            mb.started = true;
            Call(mb, "Start");
        }

        internal static void WakeAll(GameObject go) { foreach (Component c in go.components.ToList()) Wake(c); }
        internal static void Wake(Component c)
        {
            if (!c.awake) { c.awake = true; Call(c, "Awake"); }
            if (c is MonoBehaviour mb && mb.enabled) Call(c, "OnEnable");
        }

        internal static void ActiveChanged(GameObject go)
        {
            if (!go.inScene || building) return;
            if (go.activeInHierarchy) WakeAll(go);
            else foreach (MonoBehaviour mb in go.components.OfType<MonoBehaviour>().ToList()) if (mb.enabled && mb.awake) Call(mb, "OnDisable");
        }

        /// <summary>Destroys an object with its children; the scripts only destroy whole objects.</summary>
        static void DestroyNow(Object target)
        {
            // Destroying a component takes its whole GameObject here, unlike Unity's Destroy,
            // which removes only that component.
            GameObject root = target as GameObject ?? ((Component)target).gameObject;
            if (root.activeInHierarchy) root.SetActive(false);
            List<GameObject> tree = root.transform.Tree();
            foreach (Component comp in tree.SelectMany(g => g.components).ToList()) if (comp.awake && comp is MonoBehaviour) Call(comp, "OnDestroy");
            root.transform.parent = null;
            foreach (GameObject g in tree)
            {
                g.destroyed = true;
                foreach (Component comp in g.components) comp.destroyed = true;
                objects.Remove(g);
            }
        }

        static readonly Dictionary<(Type, string), MethodInfo> callbacks = new Dictionary<(Type, string), MethodInfo>();
        const BindingFlags Members = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;

        /// <summary>Calls a script's life-cycle method, printing what it throws.</summary>
        internal static void Call(Component c, string method)
        {
            if (!(c is MonoBehaviour)) return;
            if (!callbacks.TryGetValue((c.GetType(), method), out MethodInfo m))
                callbacks[(c.GetType(), method)] = m = c.GetType().GetMethod(method, Members, null, Type.EmptyTypes, null);
            if (m != null) Invoke(c, m, null);
        }

        static object Invoke(object target, MethodInfo m, object[] args)
        {
            try { return m.Invoke(target, args); }
            catch (TargetInvocationException e)
            {
                Exception inner = e.InnerException;
                Debug.LogError(inner.GetType().Name + " in " + target.GetType().Name + "." + m.Name + ": " + inner.Message);
                return null;
            }
        }

        internal static void Send(GameObject go, string method, object value, SendMessageOptions options, bool upwards)
        {
            bool received = false;
            for (GameObject g = go; g != null; g = upwards && g.transform.parent != null ? g.transform.parent.gameObject : null)
            {
                if (!g.activeInHierarchy) continue;
                foreach (MonoBehaviour mb in g.components.OfType<MonoBehaviour>().ToList())
                {
                    MethodInfo m = mb.GetType().GetMethods(Members).FirstOrDefault(x => x.Name == method &&
                        (x.GetParameters().Length == 0 || x.GetParameters().Length == 1 && (value == null || x.GetParameters()[0].ParameterType.IsInstanceOfType(value))));
                    if (m == null) continue;
                    received = true;
                    Invoke(mb, m, m.GetParameters().Length == 0 ? null : new[] { value });
                }
            }
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + method + " has no receiver on " + go.name + "!");
        }

        /// <summary>Runs a coroutine to its next yield; false once it has ended.</summary>
        internal static bool Advance(Coroutine co)
        {
            bool more;
            try { more = co.routine.MoveNext(); }
            catch (Exception e) { Debug.LogError(e.GetType().Name + " in coroutine of " + co.owner.GetType().Name + ": " + e.Message); return false; }
            if (!more) return false;
            // Any yielded value other than WaitForSeconds waits just one frame, including a
            // Coroutine from a nested StartCoroutine, unlike Unity, which waits for a yielded
            // coroutine to finish.
            co.wait = co.routine.Current is WaitForSeconds w ? w.seconds : 0f;
            co.frame = frameCount;
            return true;
        }

        static void StepCoroutines()
        {
            foreach (Coroutine co in coroutines.ToList())
            {
                if (!coroutines.Contains(co) || co.frame == frameCount) continue;
                if (!co.owner || !co.owner.gameObject.activeInHierarchy) { coroutines.Remove(co); continue; }
                co.wait -= Time.deltaTime;
                if (co.wait > 1e-5f) continue;
                if (!Advance(co)) coroutines.Remove(co);
            }
        }

        /// <summary>Instantiate's copy: public fields are copied, references inside the copied tree point at the copies.</summary>
        internal static GameObject Copy(GameObject source, Vector3 position, Quaternion rotation)
        {
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject copy = CopyTree(source, null, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            foreach (KeyValuePair<Object, Object> pair in map)
            {
                if (!(pair.Key is Component from) || from is Transform) continue;
                // Only public instance fields are copied, and values that are neither engine
                // objects nor arrays of them are shared by reference, unlike Unity's Instantiate,
                // which serializes the object and so also copies [SerializeField] private fields,
                // leaves [NonSerialized] ones out and gives the clone its own lists.
                for (Type t = from.GetType(); t != typeof(Component); t = t.BaseType)
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly))
                        f.SetValue(pair.Value, Remap(f.GetValue(from), map));
                if (from is Behaviour b) ((Behaviour)pair.Value).enabled = b.enabled;
            }
            if (!building) foreach (GameObject g in copy.transform.Tree()) if (g.activeInHierarchy) WakeAll(g);
            return copy;
        }

        static GameObject CopyTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            bool wasBuilding = building;
            building = true;
            GameObject copy = new GameObject(source.name) { tag = source.tag };
            copy.SetActive(source.activeSelf);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component c in source.components.Skip(1)) map[c] = copy.Attach((Component)Activator.CreateInstance(c.GetType()));
            building = wasBuilding;
            if (parent != null) copy.transform.SetParentLocal(parent);
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.localRotation = source.transform.localRotation;
            foreach (Transform child in source.transform.children.ToList()) CopyTree(child.gameObject, copy.transform, map);
            return copy;
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o && map.TryGetValue(o, out Object mapped)) return mapped;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array copy = (Array)a.Clone();
                for (int i = 0; i < copy.Length; i++) copy.SetValue(Remap(copy.GetValue(i), map), i);
                return copy;
            }
            return value;
        }
    }
}
