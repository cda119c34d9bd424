// A plain stand-in for the Unity engine (not the engine): cameras, colliders, renderers, sound and attributes.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        /// <summary>The camera whose object is tagged "MainCamera".</summary>
        public static Camera main
        {
            // Only the tag and active state are checked here, not whether the Camera is enabled;
            // Unity returns the first enabled camera tagged MainCamera.
            get { return Host.scene.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(); }
        }

        /// <summary>Orthographic: the screen's height spans twice the orthographic size.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            // In this stub every camera is treated as orthographic and its rotation is ignored;
            // Unity uses the camera's own projection and rotation.
            float unitsPerPixel = 2f * orthographicSize / Screen.height;
            Vector3 centre = transform.position;
            return new Vector3(centre.x + (position.x - Screen.width / 2f) * unitsPerPixel,
                centre.y + (position.y - Screen.height / 2f) * unitsPerPixel, centre.z + position.z);
        }
    }

    public class Collider2D : Behaviour { }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
        public Vector2 offset;
    }

    public static class Physics2D
    {
        /// <summary>The first enabled box of an active object that holds the point.</summary>
        public static Collider2D OverlapPoint(Vector2 point)
        {
            // Only unrotated BoxCollider2D shapes are tested here, and a negative scale never
            // matches; Unity tests every 2D collider shape.
            foreach (GameObject gameObject in Host.scene.Where(o => o.activeInHierarchy))
                foreach (BoxCollider2D box in gameObject.components.OfType<BoxCollider2D>())
                {
                    Vector3 centre = box.transform.position + box.offset;
                    Vector3 scale = box.transform.localScale;
                    if (box.enabled && Math.Abs(point.x - centre.x) <= box.size.x * scale.x / 2f && Math.Abs(point.y - centre.y) <= box.size.y * scale.y / 2f)
                        return box;
                }
            return null;
        }
    }

    public class BoxCollider : Component
    {
        public Vector3 size;
    }

    public class Renderer : Component
    {
        public Bounds bounds;
    }

    public class MeshRenderer : Renderer { }

    public class Sprite : Object { }

    public class SpriteRenderer : Renderer
    {
        public Color color = Color.white;
        public Sprite sprite;
    }

    public class Animator : Behaviour
    {
        public float speed = 1f;
        readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) { bools[name] = value; }
        public bool GetBool(string name) { return bools.TryGetValue(name, out bool value) && value; }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class AudioClip : Object { }

    /// <summary>Plays clips: here it keeps what it played.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public readonly List<AudioClip> played = new List<AudioClip>();
        public void Play() { played.Add(clip); }
    }

    public struct LayerMask
    {
        static readonly string[] layers = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "", "MenuCamera" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(layers, layerName); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }

    [AttributeUsage(AttributeTargets.Field)]
    public class TooltipAttribute : Attribute
    {
        public TooltipAttribute(string tooltip) { }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public readonly Type type;
        public RequireComponent(Type type) { this.type = type; }
    }
}
