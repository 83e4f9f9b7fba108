// Stand-in for the Unity engine (UnityEngine): the built-in components the game touches. Nothing is
// drawn or heard; they keep the values the game sets, the camera maps screen and world points, and
// a sound that plays prints "[sound] " and its object's name.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;
        public float fieldOfView = 60f;

        public static Camera main { get { return (Camera)FindObjectOfType(typeof(Camera)); } }

        // Orthographic: orthographicSize world units from the screen's middle to its top edge.
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 eye = transform.position;
            return new Vector3(eye.x + (p.x - Screen.width / 2f) * unit, eye.y + (p.y - Screen.height / 2f) * unit, eye.z + p.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            float unit = orthographicSize / (Screen.height / 2f);
            Vector3 eye = transform.position;
            return new Vector3((p.x - eye.x) / unit + Screen.width / 2f, (p.y - eye.y) / unit + Screen.height / 2f, p.z - eye.z);
        }
    }

    public class Texture : Object { }

    public class Material : Object
    {
        public Texture mainTexture;
        public Material() { }
        public Material(Material source) { mainTexture = source.mainTexture; }
    }

    // A blank placeholder picture of a given size in world units.
    public class Sprite : Object
    {
        public Bounds bounds;
        public Sprite(string name, Vector2 size) { this.name = name; bounds = new Bounds(Vector3.zero, size); }
    }

    public class Renderer : Component
    {
        public Material material = new Material();
        public int sortingOrder;
        public virtual Bounds bounds { get { return new Bounds(transform.position, Vector3.zero); } }
    }

    public class MeshRenderer : Renderer { }

    public class SpriteRenderer : Renderer
    {
        public Sprite sprite;
        public override Bounds bounds
        {
            get
            {
                Vector3 size = sprite == null ? Vector3.zero : sprite.bounds.size;
                Vector3 s = transform.localScale;
                return new Bounds(transform.position, new Vector3(System.Math.Abs(size.x * s.x), System.Math.Abs(size.y * s.y), 0));
            }
        }
    }

    public class TextMesh : Component
    {
        public string text;
    }

    public class Animator : Behaviour
    {
        // The triggers set, in order; there is no animation to play them.
        public readonly List<int> triggers = new List<int>();
        public static int StringToHash(string name) { return name.GetHashCode(); }
        public void SetTrigger(int id) { triggers.Add(id); }
    }

    public class AudioSource : Behaviour
    {
        public bool isPlaying { get; private set; }
        public void Play() { isPlaying = true; System.Console.WriteLine("[sound] " + name); }
        public void Stop() { isPlaying = false; }
    }

    public class Collider2D : Behaviour { }
}
