// Stand-in for the engine's player loop: it keeps the objects, runs their lifecycle on a simulated
// clock, resumes coroutines, and reports what would be seen or heard. The host program drives it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using UnityEngine.EventSystems;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        private static readonly List<MonoBehaviour> pendingStart = new List<MonoBehaviour>();
        private static readonly List<Routine> routines = new List<Routine>();
        private static int building;
        internal static string buildingScene;

        public static readonly List<string> Reports = new List<string>();
        public static readonly List<string> Errors = new List<string>();
        public static event Action<string> Reported;
        public static bool QuitRequested { get; internal set; }
        public static int FrameCount { get; private set; }

        public static void Report(string line)
        {
            Reports.Add(line);
            Reported?.Invoke(line);
        }

        internal static void Fail(Exception e)
        {
            if (e is TargetInvocationException t && t.InnerException != null) e = t.InnerException;
            Errors.Add(e.ToString());
            Report("exception: " + e.GetType().Name + ": " + e.Message + " at " + e.StackTrace?.Split('\n').FirstOrDefault()?.Trim());
        }

        /// <summary>Destroys every object and clears all engine state, for a fresh world.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.Where(g => g.transform.parent == null).ToArray()) Destroy(g);
            objects.Clear();
            pendingStart.Clear();
            routines.Clear();
            building = 0;
            buildingScene = null;
            SceneManager.Clear();
            LeanTween.Clear();
            Input.Clear();
            Time.Clear();
            Reports.Clear();
            Errors.Clear();
            QuitRequested = false;
            FrameCount = 0;
        }

        /// <summary>Makes objects as a scene file would: all are built first, then the active ones wake.</summary>
        public static void Build(Action build)
        {
            int first = objects.Count;
            building++;
            try { build(); }
            finally { building--; }
            if (building == 0)
                foreach (GameObject g in objects.Skip(first).ToArray())
                    if (Object.Alive(g) && g.activeInHierarchy) Wake(g);
        }

        internal static void Register(GameObject g)
        {
            g.sceneName = building > 0 ? buildingScene : SceneManager.activeSceneName;
            objects.Add(g);
        }

        internal static Component AddComponent(GameObject g, Type type, bool defaults)
        {
            if (type == typeof(RectTransform) && !(g.transform is RectTransform))
            {
                Transform old = g.transform;
                var rect = new RectTransform { gameObject = g, localPosition = old.localPosition, parentTransform = old.parentTransform };
                g.components[0] = rect;
                if (old.parentTransform != null) old.parentTransform.children[old.parentTransform.children.IndexOf(old)] = rect;
                foreach (Transform child in old.children) { rect.children.Add(child); child.parentTransform = rect; }
                return rect;
            }
            var c = (Component)Activator.CreateInstance(type, true);
            c.gameObject = g;
            g.components.Add(c);
            if (defaults) FillSerializedDefaults(c);
            if (building == 0 && c is MonoBehaviour m && g.activeInHierarchy) WakeOne(m);
            return c;
        }

        internal static IEnumerable<FieldInfo> SerializedFields(Type type)
        {
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(ScriptableObject) && t != typeof(object); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (!f.IsInitOnly && !f.IsDefined(typeof(NonSerializedAttribute)) && (f.IsPublic || f.IsDefined(typeof(SerializeField))) && !typeof(Delegate).IsAssignableFrom(f.FieldType))
                        yield return f;
        }

        /// <summary>What the serializer leaves in a new object: empty arrays and strings, made [Serializable] classes.</summary>
        internal static void FillSerializedDefaults(object target, int depth = 0)
        {
            if (depth > 7) return;
            foreach (FieldInfo f in SerializedFields(target.GetType()))
            {
                if (f.GetValue(target) != null) continue;
                Type ft = f.FieldType;
                if (ft == typeof(string)) f.SetValue(target, "");
                else if (ft.IsArray) f.SetValue(target, Array.CreateInstance(ft.GetElementType(), 0));
                else if (ft.IsClass && !typeof(Object).IsAssignableFrom(ft) && ft.IsDefined(typeof(SerializableAttribute)) && ft.GetConstructor(Type.EmptyTypes) != null)
                {
                    object made = Activator.CreateInstance(ft);
                    FillSerializedDefaults(made, depth + 1);
                    f.SetValue(target, made);
                }
            }
        }

        // ---- lifecycle ----

        private static readonly Dictionary<(Type, string), MethodInfo> methodCache = new Dictionary<(Type, string), MethodInfo>();

        internal static MethodInfo Method(Type type, string name)
        {
            if (methodCache.TryGetValue((type, name), out MethodInfo found)) return found;
            for (Type t = type; found == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
            return methodCache[(type, name)] = found;
        }

        internal static void Call(MonoBehaviour m, string name, object arg = null)
        {
            if (!Object.Alive(m)) return;
            MethodInfo method = Method(m.GetType(), name);
            if (method == null) return;
            try { method.Invoke(m, method.GetParameters().Length == 1 ? new[] { arg } : null); }
            catch (Exception e) { Fail(e); }
        }

        private static void Wake(GameObject g)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
                if (g.activeInHierarchy) WakeOne(m);
        }

        private static void WakeOne(MonoBehaviour m)
        {
            if (!m.awoken) { m.awoken = true; Call(m, "Awake"); }
            if (Object.Alive(m) && m.enabled && !m.live && m.gameObject.activeInHierarchy)
            {
                m.live = true;
                Call(m, "OnEnable");
                if (!m.started) pendingStart.Add(m);
            }
        }

        private static void Sleep(GameObject g)
        {
            foreach (MonoBehaviour m in g.components.OfType<MonoBehaviour>().ToArray())
                if (m.live) { m.live = false; Call(m, "OnDisable"); }
        }

        private static IEnumerable<GameObject> Tree(GameObject g) =>
            new[] { g }.Concat(g.transform.children.ToArray().SelectMany(c => Tree(c.gameObject)));

        internal static void SetActive(GameObject g, bool value)
        {
            if (g.selfActive == value) return;
            bool wasActive = g.activeInHierarchy;
            g.selfActive = value;
            HierarchyChanged(g, wasActive);
        }

        internal static void HierarchyChanged(GameObject g, bool wasActive)
        {
            if (building > 0 || wasActive == g.activeInHierarchy) return;
            foreach (GameObject o in Tree(g).Where(o => o.activeInHierarchy == !wasActive).ToArray())
                if (wasActive) Sleep(o); else Wake(o);
        }

        internal static void EnabledChanged(Behaviour b)
        {
            if (!(b is MonoBehaviour m) || building > 0 || !m.gameObject.activeInHierarchy) return;
            if (m.enabled) WakeOne(m);
            else if (m.live) { m.live = false; Call(m, "OnDisable"); }
        }

        /// <summary>
        /// Destruction and the OnDestroy calls happen at once here, whereas Unity's Object.Destroy
        /// leaves the object alive until the end of the current frame.
        /// </summary>
        internal static void Destroy(Object obj)
        {
            if (!Object.Alive(obj)) return;
            if (obj is GameObject g)
            {
                GameObject[] tree = Tree(g).ToArray();
                foreach (GameObject o in tree) Sleep(o);
                foreach (GameObject o in tree)
                {
                    foreach (MonoBehaviour m in o.components.OfType<MonoBehaviour>()) if (m.awoken) Call(m, "OnDestroy");
                    foreach (Component c in o.components) c.destroyed = true;
                    o.destroyed = true;
                    objects.Remove(o);
                }
                g.transform.parent?.children.Remove(g.transform);
            }
            else if (obj is Component c)
            {
                if (c is MonoBehaviour m && m.live) { m.live = false; Call(m, "OnDisable"); }
                if (c is MonoBehaviour n && n.awoken) Call(n, "OnDestroy");
                c.destroyed = true;
                c.gameObject.components.Remove(c);
            }
            else obj.destroyed = true;
        }

        /// <summary>Copies a hierarchy with its serialized field values; references inside it point at the copy.</summary>
        internal static GameObject Clone(GameObject source, Vector3 position, Quaternion rotation)
        {
            var map = new Dictionary<Object, Object>();
            building++;
            GameObject copy;
            try
            {
                copy = CloneTree(source, null, map);
                copy.name = source.name + "(Clone)";
                foreach (var pair in map.ToArray())
                    if (pair.Key is Component from && !(from is Transform))
                    {
                        // A field holding a List or a [Serializable] class instance is handed over
                        // as the same instance, so the copy and the source share it, whereas
                        // Unity's Instantiate gives the copy its own data. Only direct references
                        // and arrays of them are redirected.
                        foreach (FieldInfo f in SerializedFields(from.GetType())) f.SetValue(pair.Value, Remap(f.GetValue(from), map));
                        if (from is Behaviour b) ((Behaviour)pair.Value).m_Enabled = b.m_Enabled;
                    }
            }
            finally { building--; }
            copy.sceneName = SceneManager.activeSceneName;
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            if (building == 0 && copy.activeInHierarchy) foreach (GameObject o in Tree(copy).Where(o => o.activeInHierarchy).ToArray()) Wake(o);
            return copy;
        }

        private static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            var g = new GameObject(source.name) { tag = source.tag, selfActive = source.selfActive };
            if (source.transform is RectTransform r) g.AddComponent<RectTransform>().sizeDelta = r.sizeDelta;
            map[source] = g;
            map[source.transform] = g.transform;
            if (parent != null) g.transform.SetParent(parent, false);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components.Skip(1)) map[c] = AddComponent(g, c.GetType(), false);
            foreach (Transform child in source.transform.children) CloneTree(child.gameObject, g.transform, map);
            return g;
        }

        private static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object mapped) ? mapped : o;
            if (value is Array a && typeof(Object).IsAssignableFrom(a.GetType().GetElementType()))
            {
                Array copy = Array.CreateInstance(a.GetType().GetElementType(), a.Length);
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        // ---- frames ----

        /// <summary>One frame: Start where due, FixedUpdate, bodies move, Update, coroutines, tweens.</summary>
        public static void Frame()
        {
            FrameCount++;
            Time.Advance();
            Input.BeginFrame();
            MonoBehaviour[] starting = pendingStart.ToArray();
            pendingStart.Clear();
            foreach (MonoBehaviour m in starting)
                if (Object.Alive(m) && m.live && !m.started) { m.started = true; Call(m, "Start"); }
            // FixedUpdate runs exactly once per frame here, whereas Unity runs it zero or more
            // times per frame on its fixed timestep.
            Each("FixedUpdate");
            // Bodies only keep their velocity here. No gravity, drag or collisions act on them,
            // unlike Unity's 2D physics, where gravity pulls by default.
            foreach (Rigidbody2D body in Object.FindObjectsOfType<Rigidbody2D>())
                body.transform.position += (Vector3)(body.velocity * Time.fixedDeltaTime);
            // LateUpdate is never called in this loop, whereas Unity calls it after Update and
            // before the frame ends.
            Each("Update");
            StepRoutines();
            LeanTween.Step(Time.deltaTime);
        }

        private static void Each(string name)
        {
            foreach (MonoBehaviour m in objects.ToArray().SelectMany(g => g.components.OfType<MonoBehaviour>()).ToArray())
                if (Object.Alive(m) && m.live && m.started) Call(m, name);
        }

        public static void RunFor(float seconds)
        {
            int frames = Math.Max(1, (int)Math.Ceiling(seconds / Time.deltaTime - 1e-4));
            for (int i = 0; i < frames && !QuitRequested; i++) Frame();
        }

        // ---- coroutines ----

        private sealed class Routine
        {
            public MonoBehaviour owner;
            public readonly Stack<IEnumerator> stack = new Stack<IEnumerator>();
            public Func<bool> ready;
            public int yieldFrame;
            public Coroutine handle;
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var handle = new Coroutine();
            if (!owner.gameObject.activeInHierarchy)
            {
                Report("error: coroutine couldn't be started because " + owner.name + " is inactive");
                handle.isDone = true;
                return handle;
            }
            var r = new Routine { owner = owner, handle = handle };
            r.stack.Push(routine);
            routines.Add(r);
            Advance(r);
            return handle;
        }

        private static void End(Routine r)
        {
            r.handle.isDone = true;
            routines.Remove(r);
        }

        private static void Advance(Routine r)
        {
            while (true)
            {
                IEnumerator top = r.stack.Peek();
                bool moved;
                try { moved = top.MoveNext(); }
                catch (Exception e) { Fail(e); End(r); return; }
                if (!moved)
                {
                    r.stack.Pop();
                    if (r.stack.Count == 0) { End(r); return; }
                    continue;
                }
                object y = top.Current;
                if (y is IEnumerator nested) { r.stack.Push(nested); continue; }
                r.yieldFrame = FrameCount;
                if (y is WaitForSeconds w) { double until = Time.now + w.seconds - 1e-6; r.ready = () => Time.now >= until; }
                else if (y is Coroutine c) r.ready = () => c.isDone;
                else if (y is AsyncOperation op) r.ready = op.Complete;
                else r.ready = () => true;
                return;
            }
        }

        /// <summary>Resumes every coroutine whose wait is over; one that waited on a coroutine ending now resumes in the same frame.</summary>
        private static void StepRoutines()
        {
            var stepped = new HashSet<Routine>();
            bool any = true;
            while (any)
            {
                any = false;
                foreach (Routine r in routines.ToArray())
                {
                    if (stepped.Contains(r) || !routines.Contains(r)) continue;
                    if (!Object.Alive(r.owner) || !r.owner.gameObject.activeInHierarchy) { End(r); continue; }
                    if (r.yieldFrame >= FrameCount || !r.ready()) continue;
                    stepped.Add(r);
                    any = true;
                    Advance(r);
                }
            }
        }

        // ---- what the host delivers ----

        public static void KeyDown(KeyCode key) => Input.pendingDown.Add(key);
        public static void KeyUp(KeyCode key) => Input.pendingUp.Add(key);

        /// <summary>Presses and clicks a UI object: IPointerDownHandler first, then Button.onClick.</summary>
        public static bool Click(GameObject target)
        {
            if (!Object.Alive(target) || !target.activeInHierarchy) { Report("click ignored: " + target?.name + " is not shown"); return false; }
            Button button = target.GetComponent<Button>();
            if (button != null && !button.interactable) { Report("click ignored: " + target.name + " is not interactable"); return false; }
            // Only pointer-down handlers and onClick are served here. IPointerUpHandler and
            // IPointerClickHandler receive nothing, unlike Unity's event system, which sends up
            // and click after down.
            foreach (IPointerDownHandler handler in target.GetComponents<IPointerDownHandler>())
            {
                try { handler.OnPointerDown(new PointerEventData()); }
                catch (Exception e) { Fail(e); }
            }
            button?.onClick.Invoke();
            return true;
        }

        /// <summary>Delivers OnTriggerEnter2D (or Exit2D) to both objects, each with the other's collider.</summary>
        public static bool Trigger(GameObject a, GameObject b, bool enter)
        {
            Collider2D ca = a?.GetComponent<Collider2D>(), cb = b?.GetComponent<Collider2D>();
            // No Rigidbody2D or trigger flag is needed here, whereas Unity sends trigger messages
            // only when at least one of the two objects has a Rigidbody2D.
            if (ca == null || cb == null || !ca.enabled || !cb.enabled || !a.activeInHierarchy || !b.activeInHierarchy)
            {
                Report("trigger ignored: " + a?.name + " / " + b?.name);
                return false;
            }
            string message = enter ? "OnTriggerEnter2D" : "OnTriggerExit2D";
            foreach (MonoBehaviour m in a.GetComponents<MonoBehaviour>()) Call(m, message, cb);
            foreach (MonoBehaviour m in b.GetComponents<MonoBehaviour>()) Call(m, message, ca);
            return true;
        }

        // ---- what would be seen ----

        /// <summary>The active objects under root (or all), with sprites, colours, texts, values, positions and UI sizes.</summary>
        public static string Dump(GameObject root = null)
        {
            var text = new StringBuilder();
            void Line(GameObject g, int depth)
            {
                if (!g.activeInHierarchy) return;
                var parts = new List<string> { new string(' ', depth * 2) + g.name + " " + Fmt(g.transform.position) };
                foreach (Component c in g.components)
                {
                    switch (c)
                    {
                        case RectTransform r: parts.Add("size=" + Fmt(r.sizeDelta)); break;
                        case SpriteRenderer s when s.enabled: parts.Add("sprite=" + (s.sprite?.name ?? "none") + " " + Fmt(s.color)); break;
                        case Image i: parts.Add("image=" + (i.sprite?.name ?? "none") + " " + Fmt(i.color)); break;
                        case TMPro.TextMeshProUGUI t: parts.Add("text=\"" + t.text + "\""); break;
                        case TMPro.TMP_InputField f: parts.Add("input=\"" + f.text + "\""); break;
                        case Slider sl: parts.Add("value=" + sl.value.ToString(CultureInfo.InvariantCulture)); break;
                        case CanvasGroup cg: parts.Add("alpha=" + cg.alpha.ToString("0.##", CultureInfo.InvariantCulture)); break;
                        case Animator an when an.bools.Any(p => p.Value): parts.Add("anim=" + string.Join(",", an.bools.Where(p => p.Value).Select(p => p.Key))); break;
                    }
                }
                text.AppendLine(string.Join(" ", parts));
                foreach (Transform child in g.transform.children) Line(child.gameObject, depth + 1);
            }
            foreach (GameObject g in root != null ? new[] { root } : objects.Where(o => o.transform.parent == null).ToArray()) Line(g, 0);
            return text.ToString();
        }

        private static string Fmt(Vector3 v) => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##})", v.x, v.y);
        private static string Fmt(Color c) => string.Format(CultureInfo.InvariantCulture, "rgba({0:0.##}, {1:0.##}, {2:0.##}, {3:0.##})", c.r, c.g, c.b, c.a);
    }
}
