/*
 * Turns collisions into UnityEvents. Enter and exit each fire at most once for the life of the
 * component. With useTag set, only objects whose tag is in otherTags count. Awake makes the
 * required Rigidbody kinematic, so physics forces do not move this object.
 */
using UnityEngine;
using UnityEngine.Events;

[RequireComponent(typeof(Rigidbody))]
[RequireComponent(typeof(BoxCollider))]

public class OnCollisionAction : MonoBehaviour
{
    bool onceEnter = true;
    bool onceExit = true;
    bool onceStay = true;
    public bool useTag;
    public string[] otherTags;

    public UnityEvent On_Collision;
    public UnityEvent On_Collision_Stay;
    public UnityEvent On_Collision_Exit;

    void Awake()
    {
        GetComponent<Rigidbody>().isKinematic = true;
    }

    void OnCollisionEnter(Collision other)
    {
        if (useTag)
        {
            foreach (string s in otherTags)
            {
                // One flag per event, so once it fires no later collision or other listed tag
                // fires it again.
                if (other.gameObject.CompareTag(s) && onceEnter)
                {
                    onceEnter = false;
                    On_Collision.Invoke();
                    break;
                }
            }
        }
        // Without tag filtering any collider counts, still only the first time.
        if (!useTag && onceEnter)
        {
            onceEnter = false;
            On_Collision.Invoke();
        }
    }

    void OnCollisionStay(Collision other)
    {
        if (useTag)
        {
            foreach (string s in otherTags)
            {
                // A tagged stay event fires once, on its own flag.
                if (other.gameObject.CompareTag(s) && onceStay)
                {
                    onceStay = false;
                    On_Collision_Stay.Invoke();
                    break;
                }
            }
        }
        // Untagged stay uses no flag and fires on every physics step the contact lasts.
        if (!useTag)
        {
            On_Collision_Stay.Invoke();
        }
    }

    void OnCollisionExit(Collision other)
    {
        if (useTag)
        {
            foreach (string s in otherTags)
            {
                if (other.gameObject.CompareTag(s) && onceExit)
                {
                    onceExit = false;
                    On_Collision_Exit.Invoke();
                    break;
                }
            }
        }
        if (!useTag && onceExit)
        {
            onceExit = false;
            On_Collision_Exit.Invoke();
        }
    }
}
