/*
 * One shared instance reads and writes the Level and LevelUnlock integers in PlayerPrefs under
 * keys of the same names; each reads 1 until first set.
 */
using UnityEngine;

public class Preferences
{
    public static readonly Preferences Instance = new Preferences();

    public int Level
    {
        get { return PlayerPrefs.GetInt("Level", 1); }
        set { PlayerPrefs.SetInt("Level", value); }
    }

    public int LevelUnlock
    {
        get { return PlayerPrefs.GetInt("LevelUnlock", 1); }
        set { PlayerPrefs.SetInt("LevelUnlock", value); }
    }
}
