/*
 * When a collider tagged "User" enters this trigger, the character stops its Animation and spline
 * path, snaps to the user's child named "Target", faces the user, blends the right-hand IK of both
 * itself and the user up to 1, and shows Brochure. On exit it reverses this. Animation and spline
 * resume, both hand weights go to 0, the brochure hides, any bl_Hud child is hidden and the
 * BoxCollider is disabled, and MissionAI.instance.MissionDone runs at most once. Start must cache
 * the Animation, splineMove and FullBodyBipedIK components before any trigger fires.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using RootMotion.FinalIK;

public class AiPersonBehave : MonoBehaviour
{
    public GameObject Target;
    Animation anim;

    SWS.splineMove SplineMove;
    FullBodyBipedIK weightHelper;

    public GameObject Brochure;
    public bool test;



    public bool onceonly;
    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animation>();
        SplineMove = GetComponent<SWS.splineMove>();
        weightHelper = GetComponent<FullBodyBipedIK>();


    }

    public void Update()
    {
        // In test mode, while a user is held, the position is re-snapped every frame to that
        // user's "Target" child, which must exist.
        if (test && Target)
        {
            transform.position = Target.transform.Find("Target").position;
        }
    }

    public void OnTriggerEnter(Collider other)
    {
        if (other.CompareTag("User"))
        {
            anim.Stop();
            SplineMove.Pause(0);
            // Target is kept so that the exit path and DoBackwardAction reach the same user's IK
            // and Rigidbody.
            Target = other.gameObject;

            DoForwardAction();

        }
    }
    /// <summary>
    /// Each frame this subtracts deltaTime and maps the remaining time to 0..1 with
    /// InverseLerp(delaytime, 0, duration). With delaytime 0.5, after 0.2 s duration is 0.3, t is
    /// 0.4 and the weight is start + 0.4·(end − start). Once duration drops below zero, InverseLerp
    /// clamps to 1 and the loop ends at end.
    /// </summary>
    public IEnumerator LerpValue(FullBodyBipedIK weight, float start, float end, float delaytime)
    {
        float duration = delaytime;
        Debug.Log("Duration");
        while (duration > 0)
        {
            Debug.Log("while");

            duration -= Time.deltaTime;
            weight.solver.IKPositionWeight = Mathf.Lerp(start, end, Mathf.InverseLerp(delaytime, 0, duration));
            Debug.Log(weight.solver.IKPositionWeight);
            yield return null;
        }
    }

    public void DoForwardAction()
    {
        // The user must carry a Rigidbody; zeroing its velocity stops it drifting out of the
        // trigger.
        Target.GetComponent<Rigidbody>().velocity = Vector3.zero;
        transform.LookAt(Target.transform.position);
        transform.position = Target.transform.Find("Target").position;
        ShiftRightHandWeight(weightHelper, 1f);
        ShiftRightHandWeight(Target.GetComponent<FullBodyBipedIK>(), 1);
        Brochure.SetActive(true);
    }

    public void DoBackwardAction()
    {

        ShiftRightHandWeight(weightHelper, 0);
        ShiftRightHandWeight(Target.GetComponent<FullBodyBipedIK>(), 0);
        Brochure.SetActive(false);

    }

    /// <summary>
    /// This sets the right-hand effector weight at once, then blends the solver's overall
    /// IKPositionWeight from 0 to value over 0.5 s. For value 0 the blend stays at 0 the whole
    /// time.
    /// </summary>
    public void ShiftRightHandWeight(FullBodyBipedIK weight, float value = 1)
    {


        weight.solver.rightHandEffector.positionWeight = value;
        StartCoroutine(LerpValue(weight, 0, value, .5f));

    }
    public void OnTriggerExit(Collider other)
    {
        if (other.CompareTag("User"))
        {
            anim.Play();
            SplineMove.Resume();
            DoBackwardAction();
            if (GetComponentInChildren<bl_Hud>()) GetComponentInChildren<bl_Hud>().Hide();
            // Disabling the BoxCollider stops further trigger callbacks from it.
            this.GetComponent<BoxCollider>().enabled = false;
            // onceonly limits MissionDone to a single report even if the collider is enabled
            // again.
            if (!onceonly)
            {
                MissionAI.instance.MissionDone();
                onceonly = true;
            }
        }
    }
}
