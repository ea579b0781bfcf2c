// Stand-in for the Control Freak 2 package: CF2Input returns the axes and keys the player or a test holds.
using System.Collections.Generic;
using UnityEngine;

namespace ControlFreak2
{
    public static class CF2Input
    {
        static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        static readonly HashSet<KeyCode> keys = new HashSet<KeyCode>();

        static CF2Input() { Engine.Resetting += () => { axes.Clear(); keys.Clear(); }; }

        public static float GetAxis(string name) => axes.TryGetValue(name, out float v) ? v : 0;
        public static bool GetKey(KeyCode key) => keys.Contains(key);
        public static void SetAxis(string name, float value) { axes[name] = value; }
        public static void SetKey(KeyCode key, bool held) { if (held) keys.Add(key); else keys.Remove(key); }
    }
}
