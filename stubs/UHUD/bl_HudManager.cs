// Stand-in for the UHUD package: the HUD manager, whether markers render, as state.
using UnityEngine;

public class bl_HudManager : MonoBehaviour
{
    public static bl_HudManager instance;
    public bool render = true;
    void Awake() { instance = this; }
}
