/*
 * Makes this kinematic trigger act as a hook. The first object that enters with the configured tag
 * is remembered and retagged "Detach", and from then on it is pinned to the hook's position every
 * physics step. The static picked and once flags are shared with HookDetach, which clears them on
 * release. ActiveNextPickAble moves on to the next pickable and clears them too.
 */
using UnityEngine;

[RequireComponent(typeof(Rigidbody),typeof(BoxCollider))]
public class HookPick : MonoBehaviour
{
    public static bool picked;
    public static bool once = true;

    [Header("Hook Picks the object with following tags OnTrigger ")]
    public string tagsToBePicked;
    public GameObject[] objectsAnim;
    public GameObject[] pickAbles;

    int count;

    Transform temp;
	public static HookPick instance;
	
	private void Awake() {
		instance = this;
		// Set BoxCollider isTrigger = true
        GetComponent<BoxCollider>().isTrigger = true;
        //Set Rigidbody isKinematic to true
        GetComponent<Rigidbody>().isKinematic = true;
        count = 0;
	}

    void Start()
    {
        once = true;
        picked = false;
    }

    void OnTriggerEnter(Collider Other)
    {
        if (Other.tag == tagsToBePicked)
        {
            if (!picked)
            {
                // Setting once to false turns on the follow in FixedUpdate, and picked true blocks
                // any further pick until the flags are reset.
                once = false;
                picked = true;
                temp = Other.transform;
                Other.tag = "Detach";
                ObjectToActive(Other.gameObject.name);
            }
        }
    }

	
    void ObjectToActive(string naam)
    {
        foreach (GameObject go in objectsAnim)
        {
            if (naam == go.name)
            {
                go.SetActive(true);
                break;
            }
        }
    }
	
    public void ActiveNextPickAble()
    {
        // count starts at 0, so the first call activates pickAbles[1] rather than element 0.
        count = count + 1;
        if(count >= pickAbles.Length){
			return;
		}
        pickAbles[count].SetActive(true);
        once = true;
        picked = false;
        temp=null;
    }

	
    void FixedUpdate()
    {
        if (!once && temp != null)
        {
			
            temp.position=transform.position;
        }
    }

}
