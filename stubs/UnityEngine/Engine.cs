// Stand-in for the Unity engine (UnityEngine): the frame loop and life cycle, time, coroutines,
// Invoke, input, the console and the application. Engine is this stand-in's own entry point.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public const float FrameTime = 1 / 60f;
        public static event Action Tick, Resetting;
        public static Action<string> SceneLoader;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Coroutine> coroutines = new List<Coroutine>();
        internal static List<(MonoBehaviour owner, string method, double at)> invokes = new List<(MonoBehaviour, string, double)>();
        internal static double now, fixedNow;
        internal static string pendingScene;
        static bool loading;
        static Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

        public static IReadOnlyList<GameObject> Objects { get { return objects; } }

        public static void Reset()
        {
            foreach (var go in objects.ToArray()) Object.Destroy(go);
            objects.Clear(); coroutines.Clear(); invokes.Clear();
            Physics.Reset();
            now = fixedNow = 0;
            Time.frameCount = 0; Time.timeScale = 1;
            Input.mousePosition = Vector3.zero; Input.held = false;
            PlayerPrefs.DeleteAll();
            AudioListener.pause = false;
            Debug.seen.Clear();
            pendingScene = null;
            Resetting?.Invoke();
        }

        public static void LoadScene(Action build)
        {
            loading = true;
            try { build(); }
            finally { loading = false; }
            foreach (var c in objects.SelectMany(g => g.components)) Deserialize(c);
            foreach (var go in objects.ToArray()) AwakeTree(go);
        }

        public static void MakePrefab(GameObject go)
        {
            go.asset = true;
            foreach (var t in go.Tree()) objects.Remove(t);
        }
        static IEnumerable<GameObject> Tree(this GameObject go)
        {
            return new[] { go }.Concat(go.transform.children.SelectMany(c => c.gameObject.Tree()));
        }

        // Unity's serializer leaves no serialized string, array or event null.
        static void Deserialize(Component c)
        {
            for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType)
                foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && f.GetValue(c) == null)
                    {
                        Type ft = f.FieldType;
                        if (ft == typeof(string)) f.SetValue(c, "");
                        else if (ft.IsArray) f.SetValue(c, Array.CreateInstance(ft.GetElementType(), 0));
                        else if (typeof(Events.UnityEvent).IsAssignableFrom(ft)) f.SetValue(c, Activator.CreateInstance(ft));
                    }
        }

        internal static void AwakeTree(GameObject go)
        {
            if (loading || !go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray())
                if (!b.awoken && !b.destroyed) { b.awoken = true; Call(b, "Awake"); }
            foreach (var child in go.transform.children.ToArray()) AwakeTree(child.gameObject);
        }

        public static void Advance(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--) Frame();
        }

        public static void Frame()
        {
            Time.frameCount++;
            Time.unscaledDeltaTime = FrameTime;
            now += FrameTime * Time.timeScale;
            while (fixedNow + Time.fixedDeltaTime <= now + 1e-9)
            {
                fixedNow += Time.fixedDeltaTime;
                Time.deltaTime = Time.fixedDeltaTime;
                Pass("FixedUpdate");
                Physics.Step();
            }
            Time.deltaTime = FrameTime * Time.timeScale;
            Pass("Update");
            foreach (var c in coroutines.ToArray())
            {
                if (!c.owner || !c.owner.gameObject.activeInHierarchy) coroutines.Remove(c);
                else if (Time.frameCount > c.frame && now >= c.resumeAt - 1e-9) c.Step();
            }
            foreach (var i in invokes.ToArray())
                if (now >= i.at - 1e-9)
                {
                    invokes.Remove(i);
                    if (i.owner) Call(i.owner, i.method);
                }
            Tick?.Invoke();
            Pass("LateUpdate");
            if (pendingScene != null)
            {
                string scene = pendingScene;
                pendingScene = null;
                foreach (var go in objects.Where(g => g.transform.parent == null && !g.keep).ToArray()) Object.Destroy(go);
                SceneLoader?.Invoke(scene);
            }
        }

        static IEnumerable<MonoBehaviour> Live()
        {
            return objects.ToArray().Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>().ToArray())
                .Where(b => b.enabled);
        }

        static void Pass(string message)
        {
            while (Live().ToArray().Count(StartOnce) > 0) { }
            foreach (var b in Live().ToArray()) Call(b, message);
        }

        static bool StartOnce(MonoBehaviour b)
        {
            if (b.started || !b.enabled || !b.gameObject.activeInHierarchy) return false;
            b.started = true;
            Call(b, "Start");
            return true;
        }

        static MethodInfo Find(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo m)) return m;
            for (Type t = type; m == null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length <= 1);
            return methods[(type, name)] = m;
        }

        internal static void Call(MonoBehaviour b, string name, object arg = null)
        {
            MethodInfo m = Find(b.GetType(), name);
            if (m == null || b.destroyed) return;
            ParameterInfo[] ps = m.GetParameters();
            object[] args = null;
            if (ps.Length == 1)
            {
                Type pt = ps[0].ParameterType;
                args = new[] { arg is string s && pt != typeof(string) ? Convert.ChangeType(s, pt, CultureInfo.InvariantCulture) : arg };
            }
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine) b.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Exception x = e.InnerException;
                Debug.Log(x.GetType().Name + ": " + x.Message + " " + x.StackTrace?.Split('\n')[0].Trim());
            }
        }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float fixedDeltaTime { get; set; } = 0.02f;
        public static float time { get { return (float)Engine.now; } }
        public static float timeScale { get; set; } = 1;
        public static int frameCount { get; internal set; }
    }

    public class YieldInstruction { }

    public class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Coroutine : YieldInstruction
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double resumeAt;
        internal int frame;

        internal void Step()
        {
            frame = Time.frameCount;
            try
            {
                if (!routine.MoveNext()) { Engine.coroutines.Remove(this); return; }
            }
            catch (Exception x)
            {
                Engine.coroutines.Remove(this);
                Debug.Log(x.GetType().Name + ": " + x.Message);
                return;
            }
            // Only WaitForSeconds delays here; any other yielded value, a nested Coroutine
            // included, resumes next frame, whereas Unity waits for a yielded coroutine to finish.
            resumeAt = routine.Current is WaitForSeconds w ? Engine.now + w.seconds : 0;
        }
    }

    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        internal static bool held;
        static int downFrame = -1;
        /// <summary>
        /// No touches ever exist here, unlike Unity on touch screens.
        /// </summary>
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { throw new ArgumentOutOfRangeException(nameof(index)); }

        public static void SetMouseButton(bool down)
        {
            if (down == held) return;
            held = down;
            if (down) downFrame = Time.frameCount + 1;
        }
        /// <summary>
        /// Only button 0 exists here; other buttons read false, unlike Unity's right and middle
        /// buttons.
        /// </summary>
        public static bool GetMouseButton(int button) { return button == 0 && held; }
        public static bool GetMouseButtonDown(int button) { return button == 0 && held && downFrame == Time.frameCount; }
    }

    public static class Debug
    {
        internal static Dictionary<string, (int frame, int count)> seen = new Dictionary<string, (int, int)>();

        public static void Log(object message)
        {
            string text = message == null ? "Null" : Convert.ToString(message, CultureInfo.InvariantCulture);
            // Repeats of the same text in the same or the next frame are counted, not printed, so
            // a message logged every frame prints once; Unity's Debug.Log writes every call.
            if (seen.TryGetValue(text, out var last) && Time.frameCount - last.frame <= 1)
            {
                seen[text] = (Time.frameCount, last.count + 1);
                return;
            }
            seen[text] = (Time.frameCount, 1);
            Console.WriteLine(text);
        }
        /// <summary>
        /// Draws nothing here; Unity shows the line in the Scene view.
        /// </summary>
        public static void DrawRay(Vector3 start, Vector3 dir, Color color) { }
    }

    public static class Application
    {
        public static string identifier { get; set; } = "com.company.app";
        /// <summary>
        /// Only logs here; Unity opens the URL.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void LoadLevel(string name) { Engine.pendingScene = name; }
    }
}
