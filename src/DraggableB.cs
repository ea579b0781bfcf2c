/*
 * Drives a drag-and-drop assembly puzzle in which each UI sprite in draggableSprite is paired by
 * index with a drop target in dropSprite and a 3D part in fbx_3DModel. Start swaps each part's
 * material for yellowMaterial and tags each sprite and drop target "S1", "S2" and so on, so
 * DropZoneB can match them. FindObjs then records home positions, hides the parts, locks every
 * button except the first and shows part 0. While a drag is active, Update eases the picked sprite
 * toward the pointer; on release the sprite tweens home unless a DropZoneB accepted it. An
 * accepted drop calls EnableOriginal, which restores the part's material, unlocks the next sprite
 * and shifts the remaining sprites up.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DraggableB : MonoBehaviour, IBeginDragHandler, IDragHandler, IEndDragHandler
{
    public GameObject[] draggableSprite;
    public GameObject[] dropSprite;
    private Vector3[] spritePos;
    public GameObject[] fbx_3DModel;
    private Material[] originalMat;
    public Material yellowMaterial;
    private Vector3 lastpos;
    private bool dragging, dragend;
    public bool takingPos;
    public int spriteNum;
    public float speed = 5f;
    private bool once;

    public int totalParts;
    GameObject finger;
    GameObject cam;
    bool activeUpdate;

    /// <summary>
    /// Overwritten in Awake, so with several DraggableB components only the last one to wake is
    /// reachable here; DropZoneB reads it.
    /// </summary>
    public static DraggableB instance;

    void Awake()
    {
        instance = this;
    }

    // Use this for initialization
    void Start()
    {
        // Every per-part array is sized from fbx_3DModel, so draggableSprite and dropSprite need
        // at least this many entries.
        totalParts = fbx_3DModel.Length;
        spritePos = new Vector3[totalParts];
        originalMat = new Material[totalParts];
        // FindObjs runs 0.1 s later, so the loop below completes first; until then activeUpdate
        // stays false and Update does nothing.
        Invoke("FindObjs", 0.1f);
        for (int i = 0; i < totalParts; i++)
        {
            // Renderer.material returns the renderer's own material instance, which is kept so
            // EnableOriginal can put it back.
            originalMat[i] = fbx_3DModel[i].GetComponent<MeshRenderer>().material;
            fbx_3DModel[i].GetComponent<MeshRenderer>().material = yellowMaterial;
            // Tag i+1 links sprite i to drop target i: index 0 gets "S1" and index 2 gets "S3".
            // These tags must exist in the project's tag list.
            draggableSprite[i].tag = "S" + (i + 1);
            dropSprite[i].tag = "S" + (i + 1);
            dropSprite[i].SetActive(false);

        }


    }

    void FindObjs()
    {
        for (int i = 0; i < totalParts; i++)
        {
            spritePos[i] = draggableSprite[i].GetComponent<RectTransform>().localPosition;
            fbx_3DModel[i].GetComponent<MeshRenderer>().enabled = false;
        }

        activeUpdate = true;
        // The loop starts at 1, so only the first sprite's button stays interactable;
        // EnableOriginal unlocks the others one at a time.
        for (int i = 1; i < draggableSprite.Length; i++)
        {
            draggableSprite[i].GetComponent<Button>().interactable = false;


        }
        HighlightTheDesiredObject(0);


    }
    // Update is called once per frame
    void Update()
    {

        if (activeUpdate)
        {
            if (dragging)
            {
                if (spriteNum <= totalParts)
                {
                    if (draggableSprite[spriteNum] != null)
                    {
                        // Covers Time.deltaTime*speed of the remaining distance each frame; at 60
                        // fps and speed 5 that is about 8%, so the sprite trails the pointer
                        // instead of snapping to it.
                        draggableSprite[spriteNum].transform.position = Vector3.Lerp(draggableSprite[spriteNum].transform.position, lastpos, Time.deltaTime * speed);
                    }
                }
            }
        }

    }



    public void OnBeginDrag(PointerEventData eventData)
    {
        try
        {


            dragend = false;
            dragging = true;
            lastpos = eventData.position;
            for (int i = 0; i < totalParts; i++)
            {
                // The dragged sprite is found by tag: a selected object tagged "S3" gives
                // spriteNum 2. If no tag matches, spriteNum keeps its previous value.
                tagToBeFind = "S" + (i + 1).ToString();
                if (eventData.selectedObject.tag == tagToBeFind)
                {
                    spriteNum = i;
                    spritePos[i] = draggableSprite[i].GetComponent<RectTransform>().localPosition;
                    dropSprite[i].SetActive(true);
                    draggableSprite[spriteNum].transform.DOScale(1.5f, 0.1f).SetEase(Ease.InOutSine);
                    print("Tag of Picked " + tagToBeFind);
                }
            }

            if (spriteNum < totalParts)
                HighlightTheDesiredObject(spriteNum);
        }
        catch (NullReferenceException e)
        {

            // A null selectedObject ends up here, and the drag flags set above stay as they are.
            print("...Exception Handeled...");

        }

    }

    public void OnDrag(PointerEventData eventData)
    {

        dragend = false;
        lastpos = eventData.position;

    }


    public void OnEndDrag(PointerEventData eventData)
    {

        try
        {

            lastpos = eventData.position;
            dragend = true;
            dragging = false;
            // The drop target is hidden whatever the outcome, because it is shown only while a
            // drag is in progress.
            dropSprite[spriteNum].SetActive(false);

            // When takingPos is set, the part is deactivated and the sprite is left where it was
            // released instead of tweening home.
            if (takingPos)
            {

                fbx_3DModel[spriteNum].SetActive(false);
                return;
            }
            if (draggableSprite[spriteNum] != null)
            {
                draggableSprite[spriteNum].GetComponent<RectTransform>().DOAnchorPos(spritePos[spriteNum], 0.5f).SetEase(Ease.InOutSine);
                draggableSprite[spriteNum].transform.DOScale(1, 0.1f).SetEase(Ease.InOutSine);
            }
            // The event system delivers OnDrop before OnEndDrag, so a matching DropZoneB has
            // already set dropped here and the part stays visible.
            if (!DropZoneB.dropped)
            {
                DisableHighlighter(spriteNum);
            }
        }
        catch (IndexOutOfRangeException e)
        {

            print("...Exception Handeled...");

        }
    }

    public void HighlightTheDesiredObject(int n)
    {
        fbx_3DModel[n].GetComponent<MeshRenderer>().enabled = true;


    }

    void DisableHighlighter(int n)
    {
        if (n > totalParts)
        {
            return;
        }
        else
            fbx_3DModel[n].GetComponent<MeshRenderer>().enabled = false;
    }






    /// <summary>
    /// Called 0.1 s after a successful drop, so the flag is still true when OnEndDrag reads it and
    /// is cleared before the next drag.
    /// </summary>
    public void NotDropped()
    {
        DropZoneB.dropped = false;
    }




    public void EnableOriginal(int n)
    {

        fbx_3DModel[n].GetComponent<MeshRenderer>().material = originalMat[n];
        fbx_3DModel[n].gameObject.tag = "Untagged";
        dropSprite[spriteNum].SetActive(false);
        // Moves spriteNum past the last index, so Update's follow and OnBeginDrag's highlight
        // check skip it until a new sprite is picked.
        spriteNum = totalParts + 1;
        Invoke("NotDropped", 0.1f);
        // Parts unlock in order, so count is both the number placed and the index of the next
        // part: after the first drop count is 1, so sprite 1 is unlocked and part 1 is shown.
        ++count;

        if (count < totalParts)
        {
            draggableSprite[count].GetComponent<Button>().interactable = true;
            HighlightTheDesiredObject(count);
            for (int i = count; i < totalParts; i++)
            {

                RectTransform RT = draggableSprite[i].GetComponent<RectTransform>();
                // Each sprite not yet placed slides up 200 units from its current local y over 0.5
                // s.
                RT.DOAnchorPosY(RT.localPosition.y + 200f, 0.5f).SetEase(Ease.InOutBounce);

            }
        }

        // MissionDone is called after every successful placement, not only after the last one.
        MissionAI.instance.MissionDone();


    }
    int count;
    string tagToBeFind;

}
