/*
 * ShiftWeight needs a FullBodyBipedIK on this object: it sets the right hand effector weight to 1,
 * then a coroutine ramps the solver's IK position weight from 0 to 1 over half a second.
 */
using UnityEngine;
using System.Collections;
using RootMotion.FinalIK;

public class PumpController : MonoBehaviour
{
    public void ShiftWeight()
    {
        FullBodyBipedIK ik = GetComponent<FullBodyBipedIK>();
        ik.solver.rightHandEffector.positionWeight = 1;
        StartCoroutine(LerpWeight(ik, .5f));
    }

    IEnumerator LerpWeight(FullBodyBipedIK ik, float time)
    {
        float left = time;
        while (left > 0)
        {
            left -= Time.deltaTime;
            // InverseLerp(time, 0, left) runs backwards: with time 0.5 and left 0.4 it gives 0.2,
            // and once left drops to 0 or below it clamps to exactly 1.
            ik.solver.IKPositionWeight = Mathf.Lerp(0, 1, Mathf.InverseLerp(time, 0, left));
            yield return null;
        }
    }
}
