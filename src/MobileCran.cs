/*
 * Drives a crane from three named input axes that are read each physics step. One axis turns body
 * about y between minBody and maxBody, one stretches cranRod's y scale between minrod and maxrod,
 * and one lengthens or shortens an UltimateRope. The rope object is moved to the position
 * transform every step. It is switched on when it is inactive while the controls object is active.
 */
using UnityEngine;

public class MobileCran : MonoBehaviour {

    [Header("Basic Excvator Controlls")]
    public Transform body;
    public Transform lBow;
    public float minBody;
    public float maxBody;
    public float minLBow;
    public float maxLBow;

    public int StateBody;
    public int StateLBow;
    public int StateRope;

    public GameObject cranRod;
    public GameObject rope;
    public float maxrod, minrod,currentsize;

    public Transform position;
    float angle;
    float yAxis;
    Vector3 rodsize;
    [Header("Sounds Settings")]
    public AudioClip bodyClip;
    public AudioSource audBody;

    public GameObject controls;

    public string bodycontroll;
    public string RopeTrollycontroll;
    public string ropecontroll;

    void Start ()
    {              
        rodsize = cranRod.transform.localScale;
    }

    void FixedUpdate()
    {
        // Runs only while the rope is inactive, so a rope that is already shown is never hidden
        // here.
        if (!rope.activeInHierarchy)
        {
            if (controls.activeInHierarchy)
                rope.SetActive(true);
            else
                rope.SetActive(false);
        }
        // The cast truncates toward zero: an axis of 0.9 gives 0, so only full ±1 deflection moves
        // anything.
        StateBody = (int)ControlFreak2.CF2Input.GetAxis(bodycontroll);

        
        StateLBow = (int)ControlFreak2.CF2Input.GetAxis(RopeTrollycontroll);
        StateRope = (int)ControlFreak2.CF2Input.GetAxis(ropecontroll);

        
        rope.transform.position = position.transform.position;

        // The axis is negated: input -1 turns toward maxBody and +1 toward minBody.
        switch (-StateBody)
        {
            case 1:
                angle = body.transform.localEulerAngles.y;
                angle = (angle > 180) ? angle - 360 : angle;

                if (angle < maxBody) // Left rotation
                {
                    body.localEulerAngles += new Vector3(0, .4f, 0);
                }

                break;

            case -1:
                angle = body.transform.localEulerAngles.y;
                angle = (angle > 180) ? angle - 360 : angle;

                if (angle > minBody) //Right rotation
                {
                    body.localEulerAngles -= new Vector3(0, .4f, 0);
                }
                break;          
        }

        switch (StateLBow)
        {
            case 1: //Rod Straches
                currentsize = cranRod.transform.localScale.y;
                if (currentsize < maxrod)
                {
                    // 0.04 per physics step, about 2 units a second at the default fixed step.
                    cranRod.transform.localScale += new Vector3(0, 0.04f, 0);
                }
                break;

            case -1:
                currentsize = cranRod.transform.localScale.y;
                if (currentsize > minrod)
                {
                    cranRod.transform.localScale -= new Vector3(0, 0.04f, 0);
                }
                break;
        }

        switch (StateRope)
        {
            case 1:
                        // Target extension grows at RopeExtensionSpeed per second held.
                        m_fRopeExtension += Time.deltaTime * RopeExtensionSpeed;
                break;

            case -1:
                 // Shortens at RopeShortenSpeed a second.
                 m_fRopeExtension -= Time.deltaTime * RopeShortenSpeed;
                break;
        }

        if( Rope != null )
        {
            // Clamped to 0..ExtensibleLength; only the gap between this target and the rope's
            // current extension is passed, so the rope moves to the target.
            m_fRopeExtension = Mathf.Clamp(m_fRopeExtension, 0f, Rope.ExtensibleLength);
            Rope.ExtendRope( UltimateRope.ERopeExtensionMode.LinearExtensionIncrement, m_fRopeExtension - Rope.m_fCurrentExtension );
        }

    }


    public UltimateRope Rope;
    public float RopeExtensionSpeed;
    public float RopeShortenSpeed;
    /// <summary>
    /// Target extension kept between steps; it starts at 0.
    /// </summary>
    private float m_fRopeExtension;
}
