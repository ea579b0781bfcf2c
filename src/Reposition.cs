/*
 * Extension methods that copy a pose onto a Transform, either from another Transform or from a
 * bare position, in world space or relative to the parent; scale is never changed.
 */
using UnityEngine;
using UnityEngine.UI;


public static class Reposition
{
    public static void RepositionAndRotateWorld(this Transform currentTransform,Transform Target)
    {
        currentTransform.position = Target.position;
        currentTransform.rotation = Target.rotation;
    }
    public static void RepositionAndRotateLocal(this Transform currentTransform,Transform Target)
    {
        // Local values are copied, so the result matches Target in world space only when both
        // share the same parent space.
        currentTransform.localPosition = Target.localPosition;
        currentTransform.localRotation = Target.localRotation;
    }
    public static void RepositionWorld(this Transform currentTransform,Vector3 position)
    {
        currentTransform.position = position;
    }
    public static void RepositionLocal(this Transform currentTransform, Vector3 position)
    {
        currentTransform.localPosition = position;
    }
}
