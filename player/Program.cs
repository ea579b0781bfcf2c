// The start: plays level N of the game, reading one command a line from standard input.
using System;
using System.Globalization;
using System.Linq;
using ControlFreak2;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace GymPlayer
{
    public static class Program
    {
        /// <summary>
        /// This flag is set by the scene loader when "MainMenu" is requested, and Main stops
        /// reading commands once it is true.
        /// </summary>
        public static bool Ended;

        public static int Main(string[] args)
        {
            if (args.Length != 1 || !int.TryParse(args[0], out int level) || level < 1 || level > 10)
            {
                Console.Error.WriteLine("usage: dotnet run --project player -- N   (N = 1..10)");
                // Exit code 2 reports a missing, non-numeric or out-of-range level.
                return 2;
            }
            Start(level);
            string line;
            while (!Ended && (line = Console.ReadLine()) != null)
            {
                // Only format, argument and index errors are printed, and reading continues. For
                // example, "wait" with no number fails at w[1] and "key Foo 1" fails in
                // Enum.Parse. Any other exception ends the program.
                try { Run(line); }
                catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
                {
                    Console.WriteLine("? " + line + ": " + e.Message);
                }
            }
            return 0;
        }

        // The main menu's part: choose the level, then load the gameplay scene.
        public static void Start(int level)
        {
            Engine.Reset();
            Ended = false;
            // Requesting "MainMenu" ends the run. Any other scene name rebuilds the gameplay scene
            // with the level stored in Preferences.
            Engine.SceneLoader = name => { if (name == "MainMenu") Ended = true; else Scene.Build(); };
            // The level must be stored before Build, because Build reads it back from Preferences.
            Preferences.Instance.Level = level;
            Scene.Build();
        }

        public static void Run(string line)
        {
            string[] w = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // Splitting on null means any whitespace separates words. Blank lines and lines
            // starting with # are skipped.
            if (w.Length == 0 || w[0].StartsWith("#")) return;
            switch (w[0])
            {
                case "wait": Engine.Advance(F(w[1])); break;
                case "axis": CF2Input.SetAxis(w[1], F(w[2])); break;
                // Only "1" presses the key; any other value releases it.
                case "key": CF2Input.SetKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]), w[2] == "1"); break;
                case "tap": Find(w[1], true).SendMessage(w[2], w.Length > 3 ? w[3] : null); break;
                case "move":
                    // "move" takes a name plus three coordinates, or a name plus another object's
                    // name, whose position is copied. With exactly two numbers, reading w[4]
                    // throws and the error is printed.
                    Find(w[1], true).transform.position = w.Length > 3 ? new Vector3(F(w[2]), F(w[3]), F(w[4])) : Find(w[2], false).transform.position;
                    break;
                case "click":
                    Input.mousePosition = new Vector3(F(w[1]), F(w[2]), 0);
                    // Each click lasts two frames: one frame pressed and one released.
                    Input.SetMouseButton(true); Engine.Frame();
                    Input.SetMouseButton(false); Engine.Frame();
                    break;
                case "drag": Drag(Find(w[1], true), w[2]); break;
                case "show": Console.WriteLine(Show(Find(w[1], false))); break;
                default: throw new ArgumentException("unknown command");
            }
        }

        /// <summary>
        /// The invariant culture makes "0.5" parse the same in every locale.
        /// </summary>
        static float F(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

        // An active object first; else one inactive in the level played or in the shared scene.
        public static GameObject Find(string name, bool active)
        {
            var named = Engine.Objects.Where(g => g.name == name).ToArray();
            // The first match active in the hierarchy wins. With active false, the fallback is a
            // named object whose root is active. For example, Level3Camera is inactive but still
            // found while the Level3 root is on.
            GameObject go = named.FirstOrDefault(g => g.activeInHierarchy)
                ?? (active ? null : named.FirstOrDefault(g => g.transform.root.gameObject.activeSelf));
            if (go == null) throw new ArgumentException("no " + (active ? "active " : "") + "object " + name);
            return go;
        }

        // As the EventSystem sends a drag: begin on the handler above the pressed object, which is
        // selected when it is an interactable button; drop on the zone under the pointer, then end.
        static void Drag(GameObject pressed, string onto)
        {
            Transform t = pressed.transform;
            while (t != null && t.GetComponent<IBeginDragHandler>() == null) t = t.parent;
            if (t == null) throw new ArgumentException(pressed.name + " is not draggable");
            Button button = pressed.GetComponent<Button>();
            var e = new PointerEventData { pointerDrag = t.gameObject, position = pressed.transform.position,
                selectedObject = button != null && button.interactable ? pressed : null };
            foreach (var h in t.GetComponents<IBeginDragHandler>()) h.OnBeginDrag(e);
            Engine.Frame();
            GameObject zone = Find(onto, false);
            e.position = zone.transform.position;
            foreach (var h in t.GetComponents<IDragHandler>()) h.OnDrag(e);
            Engine.Frame();
            Image image = zone.GetComponent<Image>();
            // The drop is delivered only when the zone is active and its Image, if any, takes
            // raycasts. End-drag is sent in every case, with a frame after each step.
            if (zone.activeInHierarchy && (image == null || image.raycastTarget))
                foreach (var h in zone.GetComponents<IDropHandler>()) h.OnDrop(e);
            foreach (var h in t.GetComponents<IEndDragHandler>()) h.OnEndDrag(e);
            Engine.Frame();
        }

        public static string Show(GameObject go)
        {
            Transform t = go.transform;
            string s = string.Format(CultureInfo.InvariantCulture, "{0} active={1} position={2} euler={3} scale={4}",
                go.name, go.activeInHierarchy, t.position, t.localEulerAngles, t.localScale);
            Text text = go.GetComponent<Text>();
            Image image = go.GetComponent<Image>();
            if (text != null) s += " text=\"" + text.text + "\"";
            if (image != null) s += " fill=" + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
            return s;
        }
    }
}
