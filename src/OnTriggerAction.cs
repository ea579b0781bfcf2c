/*
 * Raises UnityEvents for enter, stay and exit on this kinematic trigger, either for any collider
 * or only for colliders whose tag is in otherTags. onceEnter limits untagged enter and tagged stay
 * to one firing each, onceExit limits exit in both modes, and tagged enter fires every time.
 * Parking freezes a body at a target pose for two seconds.
 */
using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;

[RequireComponent(typeof(Rigidbody),typeof(BoxCollider))]
public class OnTriggerAction : MonoBehaviour
{
	public bool useTag = false;
	public bool deActiveFirstChild;
	public string[] otherTags;
	public Transform otherTransformForParking;
	public UnityEvent On_Trigger,On_Trigger_Stay,On_Trigger_Exit;
	bool onceEnter = true,onceExit=true;
	private void Awake() {
		//Set BoxCollider isTrigger = true

		GetComponent<BoxCollider>().isTrigger = true;
		//Set Rigidbody isKinematic to true
		GetComponent<Rigidbody>().isKinematic = true;
	}
	
	///<summary>
	///OnTriggerEnter is called when the Collider other enters the trigger.
	///</summary>
	private void OnTriggerEnter(Collider other) {
		if(useTag){
			foreach (string str in otherTags) {
				if(other.CompareTag(str)) {
					On_Trigger.Invoke();
					if(other.transform.childCount>0 && deActiveFirstChild){
						other.transform.GetChild(0).gameObject.SetActive(false);
					}
					break;
				}
			}
		}
		if(!useTag && onceEnter){
			onceEnter = false;
			On_Trigger.Invoke();
		}
	}

	private void OnTriggerStay(Collider other) {
		if(useTag){
			foreach (string str in otherTags) {
				// onceEnter is private and never set back to true, so in tag mode the stay event
				// fires only once for this component.
				if(other.CompareTag(str) && onceEnter) {
					onceEnter = false;
					On_Trigger_Stay.Invoke();
					break;
				}
			}
		}
		if(!useTag){
			On_Trigger_Stay.Invoke();
		}
	}

	
	///<summary>
	///OnTriggerExit is called when the Collider other has stopped touching the trigger.
	///</summary>
	private void OnTriggerExit(Collider other) {
		if(useTag){
			foreach (string str in otherTags) {
				if(other.CompareTag(str) && onceExit) {
					onceExit = false;
					On_Trigger_Exit.Invoke();
					break;
				}
			}
		}
		if(!useTag && onceExit){
			onceExit = false;
			On_Trigger_Exit.Invoke();
		}
	}

	public void Parking(Transform parkTransform){
		otherTransformForParking.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
		otherTransformForParking.position=parkTransform.position;
		otherTransformForParking.eulerAngles = parkTransform.eulerAngles;
		// Tweening the scale to its current value changes nothing; it serves as a two-second timer
		// before the constraints are lifted.
		transform.DOScale(transform.localScale,2f).OnComplete(() => {
			otherTransformForParking.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.None;
		});

	}

}
