/*
 * Stands in for the engine's rendering: renderers with bounds (a unit mesh), cameras with a plain
 * perspective projection over Screen.width/height, and textures, sprites, shaders, projectors and
 * the immediate GUI as placeholders that draw nothing.
 */
using System;

namespace UnityEngine
{
    public class Renderer : Component
    {
        public bool enabled { get; set; } = true;

        // A unit mesh: the box of the object's world scale around its position.
        public Bounds bounds { get { return Collider.WorldBox(transform, Vector3.zero, Vector3.one); } }
    }

    public class MeshRenderer : Renderer
    {
    }

    public class Camera : Behaviour
    {
        public float fieldOfView = 60f;
        public float nearClipPlane = 0.3f;

        // The first enabled camera on an active object tagged "MainCamera".
        public static Camera main
        {
            get
            {
                foreach (Object o in FindObjectsOfType(typeof(Camera)))
                {
                    Camera c = (Camera)o;
                    if (c.enabled && c.gameObject.activeInHierarchy && c.gameObject.tag == "MainCamera") return c;
                }
                return null;
            }
        }

        // The camera rendering now (set by the engine around OnWillRenderObject).
        public static Camera current { get; internal set; }

        // The camera-space point (x right, y up, z forward) at depth z under a screen point.
        Vector3 ToView(Vector3 screen)
        {
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
            float w = Screen.width, h = Screen.height;
            float cx = (2f * screen.x / w - 1f) * tan * w / h;
            float cy = (2f * screen.y / h - 1f) * tan;
            return new Vector3(cx, cy, 1f) * screen.z;
        }

        // From the near plane through the screen point (pixels from the bottom left).
        public Ray ScreenPointToRay(Vector3 position)
        {
            Vector3 near = ToView(new Vector3(position.x, position.y, nearClipPlane));
            Vector3 start = transform.position + transform.rotation * near;
            return new Ray(start, transform.rotation * near);
        }

        // z of the screen point is the depth along the camera's forward.
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            return transform.position + transform.rotation * ToView(position);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            Vector3 v = Quaternion.Inverse(transform.rotation) * (position - transform.position);
            float tan = (float)Math.Tan(fieldOfView * Mathf.Deg2Rad * 0.5f);
            float w = Screen.width, h = Screen.height;
            float sx = (v.x / v.z / (tan * w / h) + 1f) * w * 0.5f;
            float sy = (v.y / v.z / tan + 1f) * h * 0.5f;
            return new Vector3(sx, sy, v.z);
        }
    }

    public class Projector : Behaviour
    {
    }

    public class Shader : Object
    {
    }

    public class Texture : Object
    {
    }

    public enum TextureFormat
    {
        RGB24,
        RGBA32
    }

    // Keeps no pixels.
    public class Texture2D : Texture
    {
        public Texture2D(int width, int height, TextureFormat format, bool mipChain)
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
        }

        public void Apply()
        {
        }
    }

    public class Sprite : Object
    {
    }

    public static class GUI
    {
        public static Color color = Color.white;

        public static void DrawTexture(Rect position, Texture image)
        {
        }
    }

    public static class GUILayout
    {
        public static void Label(string text)
        {
        }

        public static void BeginHorizontal()
        {
        }

        public static void EndHorizontal()
        {
        }

        public static bool Button(string text)
        {
            return false;
        }
    }
}
