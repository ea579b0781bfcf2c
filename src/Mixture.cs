/*
 * Animates a mixer that is driven by UI buttons. On and off tween body3 between two local poses
 * and switch which buttons are visible. Update spins body2 while on is true. FixedUpdate tilts
 * body according to StateBody, which Unload flips between 0 and 1. The tilt also drives the
 * particle system: maxParticles rises by one each physics step while the body tilts toward minBody
 * and falls while it returns.
 */
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class Mixture : MonoBehaviour {

    [Header("Mixture Controlls")]
    public float speed = 10.0f;
    public Transform body;
    public Transform body2;
    public Transform body3;
    public Button onbtn;
    public Button offbtn;
    public Button unloadbtn;

    public ParticleSystem particle;
    public float minBody;
    public float maxBody;
    float angle;
    Vector3 vec;
    public GameObject unload;

    public bool on;
    public int StateBody;
    bool moveRight;

    void Start()
    {
        // Tilt step of 0.4 degrees about z per physics step, about 20 degrees a second at the
        // default 50 steps a second.
        vec = new Vector3(0, 0, .4f);
        // No particles until the body tilts.
        particle.maxParticles = 0;
        
    }

    void Update()
    {
        if (on)
        {
            body2.Rotate(Vector3.right * Time.deltaTime * speed);
        }
    }

    void FixedUpdate()
    {

        switch (StateBody)
        {
            case 0:
                angle = body.transform.localEulerAngles.z;
                // Euler angles come back as 0 to 360; this maps them to -180 to 180, so 350 reads
                // as -10 against the limits.
                angle = (angle > 180) ? angle - 360 : angle;

                if (angle < maxBody) // Left rotation
                {
                    body.localEulerAngles += vec;
                    if (particle.maxParticles > 0)
                        particle.maxParticles--;
                }

                break;

            case 1:
                angle = body.transform.localEulerAngles.z;
                angle = (angle > 180) ? angle - 360 : angle;

                if (angle > minBody) //Right rotation
                {
                    body.localEulerAngles -= vec;
                    // The check runs before the increment, so the count can reach 101.
                    if(particle.maxParticles <= 100)
                        particle.maxParticles++;
                }
                break;          
        }
    }

    public void On()
    {
        offbtn.gameObject.SetActive(true);
        onbtn.gameObject.SetActive(false);
        body3.transform.DOLocalMove(new Vector3(0.05f, 1.52f, -0.37f), 1);
        // on and the unload button switch on only when the 1 s rotation finishes.
        body3.transform.DOLocalRotate(new Vector3(0, 90, 7), 1).SetEase(Ease.Linear).OnComplete(()=> 
        {
            on = true;
            unloadbtn.gameObject.SetActive(true);
        });
    }

    public void off()
    {
        // StateBody 0 tilts the body back toward maxBody and drains the particles.
        on = false;
        StateBody = 0;
        body3.transform.DOLocalRotate(new Vector3(0, 90, 90), 1).SetEase(Ease.Linear);
        body3.transform.DOLocalMove(new Vector3(0.05f, 0.8f, -1.2f), 1);
        onbtn.gameObject.SetActive(true);
        offbtn.gameObject.SetActive(false);
        unloadbtn.gameObject.SetActive(false);

    }
    public void Unload()
    {
        if(StateBody == 0)
        StateBody = 1;
        else
            StateBody = 0;
    }

}
