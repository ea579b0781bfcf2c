/*
 * Accepts a dragged DraggableB sprite only when this target's tag equals the sprite's tag, which
 * are the shared "S<n>" tags set in DraggableB.Start. On a match it hides the sprite and turns off
 * this image's raycast target. It then raises the static dropped flag that DraggableB.OnEndDrag
 * reads and calls EnableOriginal for the dragged index.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public class DropZoneB : MonoBehaviour, IDropHandler
{
    /// <summary>
    /// Static, so every drop zone shares it; each zone's Start resets it to false.
    /// </summary>
    public static bool dropped = false;

    // Use this for initialization
    public void Start()
    {
        dropped = false;

    }

    #region IDropHandler implementation

    public void OnDrop(PointerEventData eventData)
    {
        DraggableB doneDragging = eventData.pointerDrag.GetComponent<DraggableB>();

        if (DraggableB.instance.spriteNum <= DraggableB.instance.totalParts)
        {
           


            if (gameObject.tag == doneDragging.draggableSprite[doneDragging.spriteNum].gameObject.tag)
            {
                doneDragging.draggableSprite[doneDragging.spriteNum].SetActive(false);
                gameObject.GetComponent<Image>().raycastTarget = false;
                dropped = true;
                for (int i = 0; i <= DraggableB.instance.totalParts; i++)
                {


                    // Only the pass where i equals spriteNum acts, so EnableOriginal runs once
                    // with that index.
                    if (i == DraggableB.instance.spriteNum)
                    {
                        DraggableB.instance.EnableOriginal(i);
                    }


                }
            }
        }
    }

    #endregion
}
