/*
 * Tracks floor painting progress. Each physics step, a ray goes forward from the brush's first
 * child, and any hit tagged "Floor" is untagged, has its collider disabled and its material
 * tweened to a tan colour. FillBar then advances the progress shown as text and fill image.
 * Releasing the pointer tweens the brush back to its start position.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DG.Tweening;

public class PaintingBrush : MonoBehaviour, IPointerDownHandler, IPointerUpHandler
{


    public Text workPercentValue;

    public Image workPercentFillImg;

    public Transform parentObject;
    float p;

    float total;
    float remaining;
    public GameObject camTrackPad;
    public GameObject pointerHand;
    Vector3 originalPos;
    Transform temp, child;
    void Awake()
    {
        total = parentObject.childCount;
        remaining = 0;
    }
	
    void Start()
    {
        child = transform.GetChild(0);
        originalPos = transform.position;
        camTrackPad.SetActive(false);
        // This call already counts one, so with 50 children the bar starts at 2.0% and the pointer
        // hand stays visible.
        FillBar();
    }

    void ChangeMaterial(Transform t)
    {
        t.GetComponent<BoxCollider>().enabled = false;
        t.transform.GetComponent<MeshRenderer>().material.DOColor(new Color(0.7686f, 0.6078f, 0.4705f, 1f), 0.5f).SetEase(Ease.Linear);
        FillBar();
    }

    public void OnPointerDown(PointerEventData eventData)
    {
        print("... Down ...");
    }

    public void OnPointerUp(PointerEventData eventdata)
    {
        print("... Up ...");
        transform.DOMove(originalPos, 1f);
    }
	
    void FixedUpdate()
    {
		
        Debug.DrawRay(child.position, Vector3.forward * 100, Color.green);
        RaycastHit hitInfo;
        Physics.Raycast(child.position, Vector3.forward * 100, out hitInfo);
        if (hitInfo.transform != null && hitInfo.transform.tag == "Floor")
        {
            temp = hitInfo.transform;
            // Retagging before ChangeMaterial keeps the same floor piece from being counted again
            // on later steps.
            temp.gameObject.tag = "Untagged";
            ChangeMaterial(temp);
        }
    }
    public void FillBar()
    {
        remaining += 1f;
        p = remaining / total;
        workPercentValue.text = (p * 100f).ToString("F1") + "%";
        workPercentFillImg.DOFillAmount(p, 1f);
        if (p > 0.02f)
        {
            pointerHand.SetActive(false);
        }
        // With 50 children, p reaches 1 after 49 floor hits (48 only gives 0.98), and any later
        // call triggers completion again.
        if (p >= 0.99f)
        {
            FindObjectOfType<GameManager>().LevelComplete();
        }
		
    }

}
