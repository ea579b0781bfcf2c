using UnityEngine;
using DG.Tweening;
using SWS;

public class Level2AiPerson : MonoBehaviour
{
    splineMove spline;
    Animator anim;

    public GameObject Weldparticles;

    // Use this for initialization
    void Start()
    {
        anim = GetComponent<Animator>();
        spline = GetComponent<splineMove>();
    }

    /// <summary>
    /// Needs Start to have run first, because spline and anim are fetched there.
    /// </summary>
    public void StartMoving()
    {
        spline.StartMove();
		anim.SetTrigger("Move");
    }

    public void Resumeit()
    {
        anim.SetTrigger("Move");
        spline.Resume();
    }

    public void ShowAnimation()
    {
        anim.SetTrigger("Stop");
        spline.Pause(0);
        Weldparticles.SetActive(true);
        // Invoked by name, so renaming TurnOffParticles silently stops the 4-second shut-off.
        Invoke("TurnOffParticles", 4);
    }

    public void TurnOffParticles()
    {
        Weldparticles.SetActive(false);
    }
    // Update is called once per frame
    void Update()
    {

    }
}
