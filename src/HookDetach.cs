/*
 * Releases a hooked object when it enters this trigger: the object is unparented and tweened over
 * one second onto this object's position, and the detach event fires.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

public class HookDetach : MonoBehaviour
{
    public string DetachTag = "Detach";
    public bool RotateObject;
    public Vector3 RotationValue;
    public UnityEvent DetachEvent;
    public bool DeactivateSelf;
    public bool OnceOnly;
    bool detached;

    void Start()
    {

    }

    public void OnTriggerEnter(Collider other)
    {
        if (!string.IsNullOrEmpty(DetachTag))
        {
            if (other.CompareTag(DetachTag))
            {
				// With OnceOnly ticked, entries after the first detach are ignored.
				if(OnceOnly && detached){
					return;
				}
				else{
					detached = true;
					Debug.Log("Detach called");
					// Resetting HookPick's shared statics stops its FixedUpdate from dragging the
					// object and lets the hook take a new one.
					HookPick.once=true;
					HookPick.picked=false;
					other.transform.parent = null;
					other.transform.DOMove(this.transform.position, 1f);
					if (RotateObject)
						other.transform.DORotate(RotationValue, 1f);
					DetachEvent.Invoke();
					if (DeactivateSelf)
						gameObject.SetActive(false);
				}
            }
        }
    }

}
