/*
 * Drives a crane from ControlFreak2 axes each physics step: the boom pitches, the inner section
 * slides, the turret yaws and the rope scales, each held within inspector limits. Axis values are
 * truncated to int, so only full deflection (1 or -1) moves a part. After these moves, the hook is
 * snapped to hookPos and the rope's pitch is set opposite to the boom's.
 */
using UnityEngine;
using ControlFreak2;

public class MobileCrane : MonoBehaviour
{
    [Header("Rotating Part")]
    public Transform rotatPart;
    public float maxRotatePart, minRotatePart;

    [Header("Parts of Crane")]
    public Transform bigPart;
    public Transform innerPart;
    public Transform rope;
    public Transform hookPos;
	public Transform hook;
	
    [Header("Limitations of crane")]
    public float bigPartMax;
    public float bigPartMin;
    public float maxOutInnerPart;
    public float minInnerPart;
    public float ropeExtensionMaxValue;
    public float ropeExtensionMinValue;

    public float angle;
    float yAxis;
    public int StateRotatPart;
    Vector3 bigPartRot = new Vector3(1, 0, 0);
    Vector3 innerPartExtension;
    int ropeState;
    Vector3 ropeRot;
	
    void Start()
    {
        innerPartExtension = new Vector3(0, 0, 0);
        // yAxis tracks the rope's y scale, starting from its scene value; RopeControl writes x and
        // z back as 1.
        yAxis = rope.localScale.y;
    }

    void BigPartUpDown(int n)
    {
        switch (n)
        {
            case 1:
                angle = bigPart.localEulerAngles.x;
                // localEulerAngles.x comes back in 0..360, so values over 180 are shifted to
                // signed form before the limits are compared; e.g. 350 becomes -10.
                angle = angle > 180 ? angle - 360 : angle;
                if (angle < bigPartMax)
                {
                    // Adds one degree per physics step; the check runs before the step, so the
                    // angle can end less than one degree past the limit.
                    bigPart.localEulerAngles += bigPartRot;
                }  
                break;
            case -1:
                angle = bigPart.localEulerAngles.x;
                angle = angle > 180 ? angle - 360 : angle;
                if (angle > bigPartMin)
                {
                    bigPart.localEulerAngles -= bigPartRot;
                }
                break;
        }
    }

    void InnerPartMove(int n)
    {
        switch (n)
        {
            case 1:
                if (innerPart.transform.localPosition.z >= maxOutInnerPart)
                {
                    return;
                }
                // Moves 2 units per second along the inner part's own forward axis, while the
                // limit is checked on its local z.
                innerPart.transform.Translate((Vector3.forward * Time.deltaTime) * 2);
                break;
            case -1:
                if (innerPart.transform.localPosition.z <= minInnerPart)
                {
                    return;
                }
                innerPart.transform.Translate((-Vector3.forward * Time.deltaTime) * 2);
                break;
        }
    }

    void RopeControl(int n)
    {
        if (n == 1)
        {
            // n == 1 shortens the rope and -1 lengthens it, by 0.1 of y scale per step regardless
            // of deltaTime; e.g. going from 1.0 to a minimum of 0.5 takes about five steps.
            if (yAxis <= ropeExtensionMinValue)
            {
                return;
            }
            yAxis -= 0.1f;
            float t = Mathf.Abs(0 - yAxis);
            rope.transform.localScale = new Vector3(1, t, 1);
        }
        if (n == -1)
        {
            if (yAxis >= ropeExtensionMaxValue)
            {
                return;
            }
            yAxis += 0.1f;
            float t = Mathf.Abs(0 - yAxis);
            rope.transform.localScale = new Vector3(1, t, 1);
        }
    }
	
    void FixedUpdate()
    {
        BigPartUpDown((int)CF2Input.GetAxis("BigPart"));
        InnerPartMove((int)CF2Input.GetAxis("InnerPart"));
		StateRotatPart =(int)CF2Input.GetAxis("StateRotatPart");
        ropeState = (int)CF2Input.GetAxis("Rope");
        switch (StateRotatPart)
        {
            case 1:
                angle = rotatPart.transform.localEulerAngles.y;
                angle = angle > 180 ? angle - 360 : angle;
                if (angle < maxRotatePart)
                {
                    rotatPart.localEulerAngles += new Vector3(0, 0.4f, 0);
                }
                break;
            case -1:
                angle = rotatPart.transform.localEulerAngles.y;
                angle = angle > 180 ? angle - 360 : angle;
                if (angle > minRotatePart)
                {
                    rotatPart.localEulerAngles -= new Vector3(0, 0.4f, 0);
                }
                break;
        }
        RopeControl(ropeState);
        hook.transform.position = hookPos.transform.position;
        // The rope's local x angle mirrors the boom's: a boom at 10 degrees gives the rope -10.
        rope.transform.localEulerAngles = new Vector3(-bigPart.localEulerAngles.x, 0, 0);
    }

}
