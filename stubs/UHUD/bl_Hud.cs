// Stand-in for the UHUD package: a HUD marker, shown or hidden, as state.
using UnityEngine;

public class bl_Hud : MonoBehaviour
{
    public bool shown = true;
    public void Show() { shown = true; }
    public void Hide() { shown = false; }
}
