/*
 * Each physics step reads two ControlFreak2 axes and two keys to drive a crane. "MCLR" swings
 * rotatPart about its local Y axis within min/maxRotatePart degrees, and "MCUD" slides scrollPart
 * along its local forward axis between local z 0.4 and 5. L and O shrink or grow the rope's Y
 * scale within min/maxRopExtension. The hook is pinned to hookPosition at the start of every step,
 * and any early return skips the input checks that follow it for that step.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using ControlFreak2;

public class CranController : MonoBehaviour
{
    public Transform rotatPart;
    public Transform scrollPart;

    public float minRotatePart;
    public float maxRotatePart;
    public float minScroll;
    public float maxScroll;

    public float minRopExtension;
    public float maxRopExtension;

    public float RotationSpeed = 3;
    float angle;

    public int StateRotatPart;
    public int StateScroll;

    public GameObject rope;
    public GameObject hook;

    public Transform hookPosition;

    private float yAxis = 1;

    public bool stopMove;

    public int DownUpStat; // -1, 0, 1
    bool moveDown, moveUp;

    void Start()
    {
        // yAxis tracks the rope's Y scale and is seeded from the scene value so the first change
        // continues from it.
        yAxis = rope.transform.localScale.y;

    }


    void FixedUpdate()
    {
        hook.transform.position = hookPosition.transform.position;

        // The cast truncates toward zero, so only full deflection moves the crane: an axis value
        // of 0.9 becomes 0 and does nothing.
        StateRotatPart = (int)CF2Input.GetAxis("MCLR");
        StateScroll = (int)CF2Input.GetAxis("MCUD");

        //Main Crane
        switch (StateRotatPart)
        {
            case 1:
                angle = rotatPart.transform.localEulerAngles.y;
                // The Euler Y angle comes back in 0..360, so values above 180 are shifted to be
                // negative and can be compared with signed limits; 350 becomes -10.
                angle = (angle > 180) ? angle - 360 : angle;
                // The limit is checked before stepping 0.1·RotationSpeed degrees (0.3 with the
                // default of 3), so the angle can pass the limit by up to one step.
                if (angle < maxRotatePart)
                    rotatPart.localEulerAngles += new Vector3(0, 0.1f, 0) * RotationSpeed;
                break;

            case -1:
                angle = rotatPart.transform.localEulerAngles.y;
                angle = (angle > 180) ? angle - 360 : angle;

                if (angle > minRotatePart)
                    rotatPart.localEulerAngles -= new Vector3(0, 0.1f, 0) * RotationSpeed;
                break;

        }

        switch (StateScroll)
        {
            case 1:
                //up
                if (scrollPart.transform.localPosition.z >= 5f)
                {
                    print("positive side" + scrollPart.transform.localPosition.z);
                    // This returns from FixedUpdate entirely, so while scrollPart sits at a limit
                    // the rope keys are ignored for that step.
                    return;
                }

                // Translate works in local space here, moving 5 units per second.
                scrollPart.transform.Translate(Vector3.forward * Time.deltaTime * 5);

                break;

            case -1:
                //down

                if (scrollPart.transform.localPosition.z <= 0.4)
                {
                    print("negative side" + scrollPart.transform.localPosition.z);
                    return;
                }
                scrollPart.transform.Translate(-Vector3.forward * Time.deltaTime * 5);

                break;

        }

        //Rope extension
        if (CF2Input.GetKey(KeyCode.L))
        {
            // At the minimum this also returns from FixedUpdate, which skips the O key check for
            // that step.
            if (yAxis <= minRopExtension)
                return;

            // The rope changes by 0.05 per physics step; Abs keeps the applied scale non-negative.
            yAxis -= 0.05f;
            float yVal = Mathf.Abs(0 - yAxis);
            rope.transform.localScale = new Vector3(rope.transform.localScale.x, yVal, rope.transform.localScale.z);
        }

        if (CF2Input.GetKey(KeyCode.O))
        {
            // While stopMove is set, holding O extends nothing and starts a new WaitToTrue each
            // step. The first of these to finish clears the flag after 2 s.
            if (stopMove)
            {
                StartCoroutine(WaitToTrue());

                return;
            }

            if (yAxis >= maxRopExtension)
                return;

            yAxis += 0.05f;
            float yVal = Mathf.Abs(0 - yAxis);
            rope.transform.localScale = new Vector3(rope.transform.localScale.x, yVal, rope.transform.localScale.z);
        }
    }
    IEnumerator WaitToTrue()
    {
        
        yield return new WaitForSeconds(2);
        stopMove = false;
    }
    /// <summary>
    /// The pointer handlers set DownUpStat to 1 for down and -1 for up, and release sets it back to
    /// 0.
    /// </summary>
    public void DownPointerDown()
    {
        DownUpStat = 1;
    }
    public void DownPointerUp()
    {
        DownUpStat = 0;
    }

    public void UpPointerDown()
    {
        DownUpStat = -1;
    }
    public void UpPointerUp()
    {
        DownUpStat = 0;
    }
}
