/*
 * On a left click, raycasts from the main camera and, if it hits a mesh collider tagged "Building"
 * that has a main texture, fills a 20x20 grey block at the hit's pixel position.
 */
using UnityEngine;

public class PainterWelveto : MonoBehaviour
{
    RaycastHit hit;

    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

        if (Input.GetMouseButtonDown(0))
        {
            if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit))
            {
                if (hit.collider.CompareTag("Building"))
                {
                    Debug.DrawRay(transform.position, -transform.up, Color.green);

                    Renderer rend = hit.transform.GetComponent<Renderer>();
                    MeshCollider meshCollider = hit.collider as MeshCollider;
                    if (rend == null || rend.sharedMaterial == null || rend.sharedMaterial.mainTexture == null || meshCollider == null)
                    {
                        print("Its Not True");
                        return;
                    }
                    print(hit.collider.name);
                    Texture2D tex = rend.material.mainTexture as Texture2D;
                    Vector2 pixelCoords = hit.textureCoord;

                    pixelCoords.x *= tex.width;
                    pixelCoords.y *= tex.height;

                    // Truncation gives the block's lower-left pixel, and the loops paint up and to
                    // the right from it; e.g. a hit at (100,40) covers x 100..119 and y 40..59.
                    int xhit = (int)pixelCoords.x;
                    int yhit = (int)pixelCoords.y;
                    Debug.Log("xhit " + xhit + " yhit " + yhit);
                    for (int y = yhit; y < yhit + 20; y++)//Ending Point
                    {
                        for (int x = xhit; x < xhit + 20; x++)
                        {
                            tex.SetPixel(x, y, new Color(150 / 255f, 150 / 255f, 150 / 255f));
                        }
                    }
                    // SetPixel only changes the CPU copy; Apply uploads all the changed pixels to
                    // the GPU in one go.
                    tex.Apply();

                }
            }
        }


    }
}
