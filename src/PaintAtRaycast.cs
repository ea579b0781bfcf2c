/*
 * On a mouse click or a new first touch, casts a ray from the main camera through the pointer. If
 * it hits a mesh collider with the matching tag whose material has a Texture2D main texture, it
 * paints a 10x10 blue square at the hit's texture coordinate.
 */
using UnityEngine;

public class PaintAtRaycast : MonoBehaviour
{

    public MeshRenderer CurrentMaterial;
    public Texture OriganlTexture;
    public string TagToMatch;

    void Start()
    {

    }

    Ray GenerateMouseRay()
    {
        Vector3 mousePosNear = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.nearClipPlane);
        Vector3 mousePosFar = new Vector3(Input.mousePosition.x, Input.mousePosition.y, Camera.main.farClipPlane);


        Vector3 worldNear = Camera.main.ScreenToWorldPoint(mousePosNear);
        Vector3 worldFar = Camera.main.ScreenToWorldPoint(mousePosFar);

        // The direction spans the near-to-far clip distance under the pointer; the raycast below
        // is called without a distance limit.
        return new Ray(worldNear, worldFar - worldNear);
    }

    void PaintBox(Texture2D tex, Vector2 baseCoords)
    {
        if (baseCoords.x < 0 || baseCoords.y < 0)
        {
            return;
        }
        Color[] colors = new Color[10 * 10];
        for (int i = 0; i < colors.Length; i++)
        {
            colors[i] = Color.blue;

        }
        Debug.Log("Trying to Painting");
        // Pixels are painted from baseCoords up and to the right, so the whole square must fit;
        // e.g. on a 256-wide texture x must be below 246.
        if ((baseCoords.x + 10) < tex.width && baseCoords.y + 10 < tex.height)//Checking Out of Index
        {
            tex.SetPixels((int)baseCoords.x, (int)baseCoords.y, 10, 10, colors);//Setting Painting
            tex.Apply();
            Debug.Log("Painting");
        }


    }

    // Update is called once per frame
    void Update()
    {
        if (!(Input.GetMouseButtonDown(0) || (Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began)))
        {
            return;
        }
        Ray ray = GenerateMouseRay();
        RaycastHit hitInfo;
        if (Physics.Raycast(ray.origin, ray.direction, out hitInfo))
        {
            Debug.Log("hit");
            if (hitInfo.transform.gameObject.tag == TagToMatch)
            {
                Renderer rend = hitInfo.collider.gameObject.GetComponent<Renderer>();
                MeshCollider meshCollider = hitInfo.collider as MeshCollider;

                Texture2D tex = rend.material.mainTexture as Texture2D;

                if (tex == null || meshCollider == null)
                {
                    return;
                }
                Vector2 pixelCoords = hitInfo.textureCoord;


                // textureCoord is in 0..1 UV space and is only filled in for MeshCollider hits;
                // scaling by the size gives pixels, e.g. u 0.5 on a 512-wide texture gives x 256.
                pixelCoords.x *= tex.width;
                pixelCoords.y *= tex.height;

                PaintBox(tex, pixelCoords);

                Debug.Log(hitInfo.textureCoord);
            }
        }
    }
}
