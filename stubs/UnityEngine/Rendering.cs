// Stand-in for the Unity engine (UnityEngine): textures, materials, renderers, camera and screen.
using System;

namespace UnityEngine
{
    public class Texture : Object
    {
        public virtual int width => 0;
        public virtual int height => 0;
    }

    public class Texture2D : Texture
    {
        readonly int w, h;
        Color[] pixels;
        public Texture2D(int width, int height)
        {
            w = width; h = height;
            pixels = new Color[w * h];
            Array.Fill(pixels, Color.white);
        }
        public override int width => w;
        public override int height => h;
        int Index(int x, int y) => ((y % h + h) % h) * w + (x % w + w) % w;
        public Color GetPixel(int x, int y) => pixels[Index(x, y)];
        public void SetPixel(int x, int y, Color c) => pixels[Index(x, y)] = c;
        public Color[] GetPixels() => (Color[])pixels.Clone();
        public void SetPixels(Color[] colors) => pixels = (Color[])colors.Clone();
        public void SetPixels(int x, int y, int blockWidth, int blockHeight, Color[] colors)
        {
            for (int row = 0; row < blockHeight; row++)
                for (int col = 0; col < blockWidth; col++)
                    SetPixel(x + col, y + row, colors[row * blockWidth + col]);
        }
        /// <summary>
        /// This does nothing here, while Unity uploads the pixel changes to the GPU.
        /// </summary>
        public void Apply() { }
    }

    public class Material : Object
    {
        public Color color = Color.white;
        public Texture mainTexture;
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        public Material sharedMaterial;
        /// <summary>
        /// This returns the shared material itself. Unity's material getter gives a per-renderer
        /// copy, so edits made here reach every renderer that shares it.
        /// </summary>
        public Material material { get => sharedMaterial; set => sharedMaterial = value; }
    }

    public class MeshRenderer : Renderer { }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60, nearClipPlane = 0.3f, farClipPlane = 1000;

        public static Camera main
        {
            get
            {
                foreach (Camera c in FindObjectsOfType<Camera>())
                    if (c.enabled && c.CompareTag("MainCamera")) return c;
                return null;
            }
        }

        // Camera-space direction through a screen point, with z = 1.
        Vector3 Direction(Vector3 p)
        {
            float t = MathF.Tan(fieldOfView * Mathf.Deg2Rad / 2);
            return new Vector3((p.x / Screen.width * 2 - 1) * t * Screen.width / Screen.height, (p.y / Screen.height * 2 - 1) * t, 1);
        }

        public Vector3 ScreenToWorldPoint(Vector3 p) => transform.position + transform.rotation * (Direction(p) * p.z);

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 d = transform.rotation * Direction(p);
            return new Ray(transform.position + d * nearClipPlane, d);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// The size is fixed at 800 by 600, whatever the display.
        /// </summary>
        public static int width => 800;
        public static int height => 600;
    }
}
