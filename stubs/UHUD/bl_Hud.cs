// Stand-in for the UHUD package: a HUD marker; nothing renders here, so showing and hiding it change nothing.
using UnityEngine;

public class bl_Hud : MonoBehaviour
{
    public void Show() { }
    public void Hide() { }
}
