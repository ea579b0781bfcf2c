// Stand-in for the Ultimate Rope Editor package: the rope's extension, kept within 0..ExtensibleLength.
using UnityEngine;

public class UltimateRope : MonoBehaviour
{
    public enum ERopeExtensionMode { CoherentRopeUpdate, LinearExtensionIncrement }
    public float ExtensibleLength = 10;
    public float m_fCurrentExtension;

    public bool ExtendRope(ERopeExtensionMode mode, float fIncrement)
    {
        m_fCurrentExtension = Mathf.Clamp(m_fCurrentExtension + fIncrement, 0, ExtensibleLength);
        return true;
    }
}
