using System;
using System.IO;
using GymPlayer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// Plays a level through the player's scene and commands, with the game's log captured.
static class Play
{
    static readonly string Walkthroughs = Path.Combine(FindRoot(AppContext.BaseDirectory), "player", "walkthroughs");
    public static StringWriter Log;
    static int mark;

    static string FindRoot(string dir)
    {
        return Directory.Exists(Path.Combine(dir, "player")) ? dir : FindRoot(Path.GetDirectoryName(dir));
    }

    // Starts a level with the levels up to `unlock` unlocked, as the main menu would.
    public static void Start(int level, int unlock = 1)
    {
        Log = new StringWriter();
        mark = 0;
        Console.SetOut(Log);
        Program.Start(level);
        Preferences.Instance.LevelUnlock = unlock;
    }

    public static void Run(string script)
    {
        foreach (string line in script.Split('\n', ';')) Program.Run(line);
    }

    public static void Walkthrough(int level)
    {
        Run(File.ReadAllText(Path.Combine(Walkthroughs, "level" + level + ".txt")));
    }

    // What the game logged since the last call.
    public static string Logged()
    {
        string all = Log.ToString(), since = all.Substring(mark);
        mark = all.Length;
        return since;
    }

    public static GameObject Obj(string name) { return Program.Find(name, false); }
    public static bool Active(string name) { return Obj(name).activeInHierarchy; }
    public static T Get<T>(string name) { return Obj(name).GetComponent<T>(); }
}
