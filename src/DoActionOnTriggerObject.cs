/*
 * Runs a UnityEvent when a collider touches this trigger, filtered either by tag or by one
 * specific GameObject. CurrentTrigger picks which of the three trigger callbacks (enter, stay,
 * exit) may act, and the other two do nothing. Inside the active callback a non-empty
 * TriggerObjectTag is tried first, and the object reference is consulted only when the tag route
 * is not taken. AutoDisable and DisableOther can deactivate this object or the other one after the
 * event fires, but not every callback and route applies them.
 */
using UnityEngine;
using UnityEngine.Events;

public class DoActionOnTriggerObject : MonoBehaviour {

    public string TriggerObjectTag;
    public GameObject TriggerTargeObject;
    public bool AutoDisable = false;
    public bool DisableOther = false;
    /// <summary>
    /// Defaults to Enter, so unless this is changed in the inspector only OnTriggerEnter can fire
    /// DoAction.
    /// </summary>
    public TriggerType CurrentTrigger = TriggerType.Enter;
    [SerializeField] public UnityEvent DoAction;

    // Use this for initialization
    void Start () {
        // Logs when either filter is missing, although the trigger methods still proceed when just
        // one of the two is set.
        if (string.IsNullOrEmpty(TriggerObjectTag) || !TriggerTargeObject)
        {
            Debug.Log("No tag or object given");
        }
    }

    public void OnTriggerExit(Collider other)
    {
        if (CurrentTrigger == TriggerType.Exit)
        {
            // Proceeds when at least one filter is configured; with neither set, nothing happens.
            if (!string.IsNullOrEmpty(TriggerObjectTag) || TriggerTargeObject)
            {
                Debug.Log(other.tag);
                // The tag route is taken only when the other collider is tagged and a filter tag
                // exists. If the tag route is taken but the tag differs, the object check below is
                // skipped. An untagged collider or an empty filter tag falls through to the
                // instance-ID comparison.
                if (other.tag != "Untagged" && !string.IsNullOrEmpty(TriggerObjectTag))
                {
                    if (other.CompareTag(TriggerObjectTag))
                    {
                        Debug.Log("Caller name" + gameObject.name);
                        DoAction.Invoke();
                        // A deactivated GameObject receives no further trigger callbacks until it
                        // is reactivated.
                        if (AutoDisable)
                        {
                            gameObject.SetActive(false);
                        }
                    }
                }
                else if (TriggerTargeObject && TriggerTargeObject.GetInstanceID() == other.gameObject.GetInstanceID())
                {
                    // The instance-ID match accepts only the exact referenced object; on this
                    // route AutoDisable is not applied.
                    Debug.Log("Caller name" + gameObject.name);
                    DoAction.Invoke();
                    Debug.Log("GameObject Instance ID");
                }
            }

        }
    }
    public void OnTriggerStay(Collider other)
    {


        // Stay fires on every physics step while the collider remains inside, so DoAction can run
        // many times. Neither AutoDisable nor DisableOther is applied in this callback.
        if (CurrentTrigger == TriggerType.Stay)
        {

            if (!string.IsNullOrEmpty(TriggerObjectTag) || TriggerTargeObject)
            {
                Debug.Log(other.tag);
                if (other.tag != "Untagged" && !string.IsNullOrEmpty(TriggerObjectTag))
                {
                    if (other.CompareTag(TriggerObjectTag))
                    {

                        Debug.Log("Caller name" + gameObject.name);
                        DoAction.Invoke();


                    }
                }
                else if (TriggerTargeObject && TriggerTargeObject.GetInstanceID() == other.gameObject.GetInstanceID())
                {
                    Debug.Log("Caller name" + gameObject.name);
                    DoAction.Invoke();
                    Debug.Log("GameObject Instance ID");
                }
            }

        }
    }
    public void OnTriggerEnter(Collider other)
    {

        if (CurrentTrigger == TriggerType.Enter)
        {

            if (!string.IsNullOrEmpty(TriggerObjectTag) || TriggerTargeObject)
            {
                Debug.Log(other.tag);
                if (other.tag != "Untagged" && !string.IsNullOrEmpty(TriggerObjectTag))
                {
                    if (other.CompareTag(TriggerObjectTag))
                    {
                        Debug.Log("Caller name" + gameObject.name);
                        DoAction.Invoke();
                        if (AutoDisable)
                        {
                            gameObject.SetActive(false);
                        }
                        // The other object is deactivated after the event and after this object's
                        // optional self-deactivation.
                        if (DisableOther)
                        {
                            other.gameObject.SetActive(false);
                        }
                    }
                }
                else if (TriggerTargeObject && TriggerTargeObject.GetInstanceID() == other.gameObject.GetInstanceID())
                {
                    Debug.Log("Caller name" + gameObject.name);
                    DoAction.Invoke();
                    Debug.Log("GameObject Instance ID");
                    // On the object-match route only DisableOther is honoured; AutoDisable is not
                    // checked.
                    if (DisableOther)
                    {
                        other.gameObject.SetActive(false);
                    }
                }
            }

        }
    }

}
