/*
 * While the left mouse button is held, paints a brushX by brushY block of bColor centred on the
 * pixel under the pointer, then measures progress from the blue channel of every pixel. Past 80%
 * it fires the animator's "next" trigger once the current state has finished, counts walls, and
 * shows levelComplete after the second advance.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class painter : MonoBehaviour
{

    Camera cam;
    int currWall=1;
    Animator anim;
    public Color bColor;
    public Image progressBar;
    public int brushX = 10, brushY = 10;
    public GameObject levelComplete;
    // Use this for initialization
    void Start()
    {
        cam = Camera.main;
        anim = GetComponent<Animator>();
    }

    // Update is called once per frame
    void Update()
    {
        if (!Input.GetMouseButton(0))
        {
            Debug.Log("No Input");
            return;
        }
        Ray ray = cam.ScreenPointToRay(Input.mousePosition);
        RaycastHit hitInfo;
        if (!Physics.Raycast(ray, out hitInfo))
        {
            Debug.Log("No Collision");
            return;
        }

        Renderer rend = hitInfo.transform.GetComponent<Renderer>();
        Collider coll = hitInfo.collider;
        if (rend == null || rend.sharedMaterial == null ||
        rend.sharedMaterial.mainTexture == null || coll == null)
        {
            Debug.Log("No Rendere");
            return;
        }
        Texture2D tex = rend.material.mainTexture as Texture2D;
        Vector2 pixelCoords = hitInfo.textureCoord;


        pixelCoords.x *= tex.width;
        pixelCoords.y *= tex.height;

        // Subtracting half the brush centres the block on the hit; e.g. with a 10x10 brush, a hit
        // at (100,60) paints from (95,55).
        PaintBox(tex, pixelCoords - new Vector2(brushX / 2, brushY / 2));

    }

    void CheckPaintedLevel(Texture2D tex)
    {
        float maxValue = tex.height * tex.width;
        float wallValue = tex.height * tex.width* bColor.b;
        // pValue is the fall in total blue from a texture whose pixels all have blue 1 to one
        // fully painted with bColor, so p is the painted fraction; e.g. 100 pixels with bColor.b
        // 0.2 give pValue 80, and half painted gives value 60 and p 0.5.
        float pValue = Mathf.Abs(maxValue - wallValue);
        float value = 0;

        Debug.Log("Total Value : " + wallValue);
        Color[] pixels = tex.GetPixels();
        for (int i = 0; i < pixels.Length; i++)
        {
            value = value + pixels[i].b;
        }
        Debug.Log("Total P : = : " + ((maxValue - value) / pValue));
        float p = (maxValue - value) / pValue;
        Debug.Log(" Value p : " + p);
        progressBar.fillAmount = 0.1f + p;
        if (p > 0.8f)
        {
            if ((anim.GetCurrentAnimatorStateInfo(0).normalizedTime > 1 && !anim.IsInTransition(0)))
            {
                anim.SetTrigger("next");
                currWall++;
                if (currWall > 2)
                {
                    levelComplete.SetActive(true);

                }
            }
            // The bar is cleared whenever p exceeds 0.8, even when the animator was still playing
            // and no advance happened.
            progressBar.fillAmount = 0;
        }

    }

    void PaintBox(Texture2D tex, Vector2 baseCoords)
    {
        if (baseCoords.x < 0 || baseCoords.y < 0)
        {
            return;
        }
        Color[] colors = new Color[brushX * brushY];
        for (int i = 0; i < colors.Length; i++)
        {
            colors[i] = bColor;
        }
        Debug.Log("Trying to Painting");
        if ((baseCoords.x + brushX) < tex.width && baseCoords.y + brushY < tex.height)//Checking Out of Index
        {
            tex.SetPixels((int)baseCoords.x, (int)baseCoords.y, brushX, brushY, colors);//Setting Painting
            tex.Apply();
            Debug.Log("Painting");
            CheckPaintedLevel(tex);
        }
        else
        {
            Debug.Log("not Painting");
        }






    }
}
