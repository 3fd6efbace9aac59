// Stand-in for the Unity player loop: frames, lifecycle calls by reflection, coroutines, Invoke, Destroy, Instantiate,
// GameObject.Find, pointer clicks; plus Time, Input and KeyCode. Driven by stubs/Player (and tests) through Engine.Step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine.EventSystems;
using UnityEngine.Events;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1f / 30f;
        const float Eps = 1e-4f;

        public static event Action OnFrame;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        internal static int frame;
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly List<Invocation> invokes = new List<Invocation>();
        static readonly List<KeyValuePair<Object, float>> destroys = new List<KeyValuePair<Object, float>>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();

        class Invocation { public MonoBehaviour owner; public string name; public float due, rate; }

        public static IEnumerable<GameObject> Roots { get { return roots.ToArray(); } }

        // One frame: Start → Update → coroutines/Invoke → LateUpdate → OnFrame → end-of-frame destroys.
        public static void Step()
        {
            Input.BeginFrame();
            frame++;
            var list = Behaviours();
            foreach (var b in list)
                if (!b.started && b.isActiveAndEnabled) { b.started = true; Call(b, "Start"); }
            foreach (var b in list)
                if (b.started && !b.destroyed && b.isActiveAndEnabled) Call(b, "Update");
            RunCoroutines();
            RunInvokes();
            foreach (var b in Behaviours())
                if (b.started) Call(b, "LateUpdate");
            OnFrame?.Invoke();
            var due = destroys.FindAll(d => d.Value <= Time.time + Eps);
            destroys.RemoveAll(d => d.Value <= Time.time + Eps);
            foreach (var d in due) DestroyNow(d.Key);
            Input.EndFrame();
        }

        public static void Run(float seconds)
        {
            for (int i = 0, n = (int)Math.Ceiling(seconds / FrameTime - 1e-3); i < n; i++) Step();
        }

        public static void Reset()
        {
            foreach (var g in roots) Kill(g);
            roots.Clear();
            Resources.Clear();
            coroutines.Clear(); invokes.Clear(); destroys.Clear();
            Input.Clear();
            frame = 0;
            Application.QuitRequested = false;
        }

        public static void Click(GameObject go)
        {
            PointerDown(go);
            PointerUp(go);
            var b = go.components.Find(c => c is Button) as Button;
            if (b != null && b.interactable && b.enabled && go.activeInHierarchy) Try(() => b.onClick.Invoke());
        }
        public static void PointerDown(GameObject go) { Send<IPointerDownHandler>(go, h => h.OnPointerDown(new PointerEventData())); }
        public static void PointerUp(GameObject go) { Send<IPointerUpHandler>(go, h => h.OnPointerUp(new PointerEventData())); }

        static void Send<T>(GameObject go, Action<T> act)
        {
            if (!go.activeInHierarchy) return;
            foreach (var c in go.components.ToArray())
                if (c is T h && (!(c is Behaviour b) || b.enabled)) Try(() => act(h));
        }

        // Exceptions in scripts are logged and the game goes on, as in Unity.
        static void Try(Action a)
        {
            try { a(); }
            catch (Exception e) { Debug.LogError(e is TargetInvocationException t && t.InnerException != null ? t.InnerException : e); }
        }

        // ---- lifecycle ----

        static List<MonoBehaviour> Behaviours()
        {
            var list = new List<MonoBehaviour>();
            foreach (var g in roots.ToArray()) CollectBehaviours(g, list);
            return list;
        }
        static void CollectBehaviours(GameObject g, List<MonoBehaviour> list)
        {
            if (!g.m_Active) return;
            foreach (var c in g.components) if (c is MonoBehaviour m && m.m_Enabled && m.awoken) list.Add(m);
            foreach (var t in g.transform.children) CollectBehaviours(t.m_GameObject, list);
        }

        // A method of the script's own classes by name (private ones too); argc -1 = zero or one parameter.
        internal static MethodInfo Method(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out var found)) return found;
            for (Type t = type; found == null && t != null && t.Assembly != typeof(Engine).Assembly; t = t.BaseType)
                foreach (var m in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name == name && (argc < 0 ? n <= 1 : n == argc)) { found = m; break; }
                }
            return methods[key] = found;
        }

        internal static void Call(Component c, string name)
        {
            var m = Method(c.GetType(), name, 0);
            // A Start that returns IEnumerator is called, but its enumerator is never run, unlike
            // Unity, which runs such a Start as a coroutine.
            if (m != null) Try(() => m.Invoke(c, null));
        }

        static void Wake(Component c)
        {
            if (c.destroyed || c is Transform) return;
            if (!c.awoken) { c.awoken = true; Call(c, "Awake"); }
            if (c is Behaviour b && b.m_Enabled && !c.destroyed) Call(c, "OnEnable");
        }

        internal static Component Add(GameObject go, Type type)
        {
            if (typeof(Transform).IsAssignableFrom(type)) return go.transform;
            var c = (Component)Activator.CreateInstance(type, true);
            c.m_GameObject = go;
            go.components.Add(c);
            if (go.activeInHierarchy) Wake(c);
            return c;
        }

        // Runs change(); if the object's activeInHierarchy flips, wakes or disables its subtree.
        internal static void ChangeActive(GameObject go, Action change)
        {
            bool was = go.activeInHierarchy;
            change();
            if (go.activeInHierarchy != was) SetLive(go, !was);
        }

        static void SetLive(GameObject go, bool on)
        {
            var objs = new List<GameObject>();
            CollectActive(go, objs);
            foreach (var o in objs)
                foreach (var c in o.components.ToArray())
                {
                    if (on) { Wake(c); continue; }
                    if (c.awoken && c is Behaviour b && b.m_Enabled && !c.destroyed) Call(c, "OnDisable");
                    if (c is MonoBehaviour m) StopCoroutines(m, co => true);
                }
        }
        static void CollectActive(GameObject g, List<GameObject> list)
        {
            list.Add(g);
            foreach (var t in g.transform.children) if (t.m_GameObject.m_Active) CollectActive(t.m_GameObject, list);
        }

        internal static GameObject Placeholder(string name, Transform parent)
        {
            var g = new GameObject(name, false) { placeholder = true };
            g.transform.m_Parent = parent;
            parent.children.Add(g.transform);
            return g;
        }

        // ---- Instantiate / Destroy / Find ----

        internal static T Clone<T>(T original, Transform parent) where T : Object
        {
            GameObject src = original as GameObject ?? (original as Component)?.gameObject;
            // Only GameObjects and Components can be cloned in this stub; Unity's Instantiate also
            // copies other Objects such as ScriptableObjects.
            if (src == null) throw new NotSupportedException("Instantiate of " + original);
            var map = new Dictionary<Object, Object>(ReferenceEqualityComparer.Instance);
            GameObject copy = CopyTree(src, map);
            copy.m_Name = src.m_Name + "(Clone)";
            foreach (var pair in map)
                if (pair.Key is Component c && !(c is Transform)) CopyFields(c, (Component)pair.Value, map);
            copy.transform.m_Parent = parent;
            if (parent is null) roots.Add(copy); else parent.children.Add(copy.transform);
            if (copy.activeInHierarchy) SetLive(copy, true);
            return (T)map[original];
        }

        static GameObject CopyTree(GameObject s, Dictionary<Object, Object> map)
        {
            var g = new GameObject(s.m_Name, false) { m_Active = s.m_Active, placeholder = s.placeholder, container = s.container };
            map[s] = g;
            map[s.transform] = g.transform;
            g.transform.CopyFrom(s.transform);
            foreach (var c in s.components)
            {
                if (c is Transform) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                n.m_GameObject = g;
                g.components.Add(n);
                map[c] = n;
            }
            foreach (var t in s.transform.children)
            {
                var child = CopyTree(t.m_GameObject, map);
                child.transform.m_Parent = g.transform;
                g.transform.children.Add(child.transform);
            }
            return g;
        }

        // Copies what Unity would serialize: public fields of scripts and the widgets' state; references into the
        // cloned tree point to the copies; events start empty (listeners added in code are not copied, as in Unity).
        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            for (Type t = from.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    // Private fields of script classes are skipped even when marked
                    // [SerializeField], which Unity would copy.
                    if (!f.IsPublic && t.Assembly != typeof(Engine).Assembly) continue;
                    object v = f.GetValue(from);
                    if (v is UnityEventBase) continue;
                    if (v is Object o && map.TryGetValue(o, out var m)) v = m;
                    // Reference values such as lists are shared between the original and the copy,
                    // unlike Unity, which gives the copy its own serialized list.
                    f.SetValue(to, v);
                }
            if (from is Behaviour b) ((Behaviour)to).m_Enabled = b.m_Enabled;
        }

        internal static void DestroyLater(Object obj, float t)
        {
            if (!(obj is null)) destroys.Add(new KeyValuePair<Object, float>(obj, Time.time + t));
        }

        internal static void DestroyNow(Object obj)
        {
            if (obj is null || obj.destroyed) return;
            if (obj is GameObject g)
            {
                if (g.activeInHierarchy) SetLive(g, false);
                var p = g.transform.m_Parent;
                if (p is null) roots.Remove(g); else p.children.Remove(g.transform);
                // No OnDestroy is called on the removed scripts, unlike Unity, which calls it for
                // each awakened one.
                Kill(g);
            }
            else if (obj is Transform) Debug.LogError("Can't destroy Transform component of '" + obj.name + "'.");
            else if (obj is Component c)
            {
                if (c.awoken && c is Behaviour b && b.m_Enabled && c.gameObject.activeInHierarchy) Call(c, "OnDisable");
                c.gameObject.components.Remove(c);
                c.destroyed = true;
            }
            else obj.destroyed = true;
        }

        internal static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (var c in g.components) c.destroyed = true;
            foreach (var t in g.transform.children) Kill(t.m_GameObject);
        }

        // Among active scene objects; "A/B" matches an object B whose parent is A, "/A" a root A. Makes nothing.
        internal static GameObject Find(string path)
        {
            bool rooted = path.StartsWith("/");
            string[] parts = path.TrimStart('/').Split('/');
            foreach (var r in roots.ToArray())
            {
                var f = Search(r.transform, parts, rooted);
                if (f != null) return f;
            }
            return null;
        }
        static GameObject Search(Transform t, string[] parts, bool rooted)
        {
            if (!t.m_GameObject.m_Active) return null;
            if (Matches(t, parts, rooted)) return t.m_GameObject;
            foreach (var c in t.children)
            {
                var f = Search(c, parts, rooted);
                if (f != null) return f;
            }
            return null;
        }
        static bool Matches(Transform t, string[] parts, bool rooted)
        {
            for (int i = parts.Length - 1; i >= 0; i--, t = t.m_Parent)
                if (t is null || t.m_GameObject.m_Name != parts[i]) return false;
            return !rooted || t is null;
        }

        // ---- coroutines and Invoke ----

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine, string name)
        {
            if (!owner.gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + owner.name + "' is inactive!");
                return null;
            }
            var co = new Coroutine { owner = owner, routine = routine, name = name };
            coroutines.Add(co);
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            bool more = false;
            Try(() => more = co.routine.MoveNext());
            if (!more) { co.done = true; return; }
            co.frame = frame;
            // Any yield other than WaitForSeconds, including a nested IEnumerator or Coroutine,
            // waits one frame only, unlike Unity, which waits for a nested routine to finish.
            co.wait = co.routine.Current is WaitForSeconds w ? Time.time + w.seconds : 0f;
        }

        static void RunCoroutines()
        {
            foreach (var co in coroutines.ToArray())
            {
                if (co.done) continue;
                if (co.owner.destroyed || !co.owner.gameObject.activeInHierarchy) { co.done = true; continue; }
                if (co.frame < frame && co.wait <= Time.time + Eps) Advance(co);
            }
            coroutines.RemoveAll(c => c.done);
        }

        internal static void StopCoroutines(MonoBehaviour owner, Predicate<Coroutine> which)
        {
            foreach (var co in coroutines) if (co.owner == owner && which(co)) co.done = true;
        }

        internal static void Invoke(MonoBehaviour owner, string name, float time, float rate)
        {
            invokes.Add(new Invocation { owner = owner, name = name, due = Time.time + time, rate = rate });
        }

        static void RunInvokes()
        {
            foreach (var inv in invokes.ToArray())
            {
                if (inv.owner.destroyed) { invokes.Remove(inv); continue; }
                if (inv.due > Time.time + Eps) continue;
                if (inv.rate < 0) invokes.Remove(inv); else inv.due += inv.rate;
                Call(inv.owner, inv.name);
            }
        }
    }

    public static class Time
    {
        /// <summary>
        /// deltaTime is always 1/30 s and time counts frames, unlike Unity, where both follow real
        /// elapsed time.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime; } }
        public static float time { get { return Engine.frame * Engine.FrameTime; } }
    }

    public static class Input
    {
        static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>(), down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        // GetKeyDown answers true during the next frame only.
        public static void SimulateKeyDown(KeyCode key) { pending.Add(key); }

        internal static void BeginFrame() { down.UnionWith(pending); pending.Clear(); }
        internal static void EndFrame() { down.Clear(); }
        internal static void Clear() { pending.Clear(); down.Clear(); }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }
}
