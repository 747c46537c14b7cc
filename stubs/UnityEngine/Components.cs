// Stand-in for the Unity engine, written for spAce-Croissant's scripts (not Unity's code):
// Camera, Screen, Renderer, SpriteRenderer, Rigidbody2D, Collider2D, Collision2D, AudioSource, AudioClip.
namespace UnityEngine
{
    // Orthographic; the main one is the camera tagged MainCamera.
    public class Camera : Behaviour
    {
        public float orthographicSize = 5f;

        public static Camera main => System.Linq.Enumerable.FirstOrDefault(Engine.All<Camera>(), c => c.CompareTag("MainCamera"));

        // (0,0) is the lower left corner of the camera's world rectangle, (1,1) the upper right.
        public Vector3 ViewportToWorldPoint(Vector3 position)
        {
            float height = orthographicSize, width = height * Screen.width / Screen.height;
            var center = transform.position;
            return new Vector3(center.x + (position.x * 2 - 1) * width, center.y + (position.y * 2 - 1) * height, center.z + position.z);
        }

        public Vector3 ScreenToWorldPoint(Vector3 position) =>
            ViewportToWorldPoint(new Vector3(position.x / Screen.width, position.y / Screen.height, position.z));

        internal bool Sees(Bounds bounds)
        {
            Vector3 min = ViewportToWorldPoint(new Vector3(0, 0)), max = ViewportToWorldPoint(new Vector3(1, 1));
            return bounds.center.x + bounds.extents.x > min.x && bounds.center.x - bounds.extents.x < max.x
                && bounds.center.y + bounds.extents.y > min.y && bounds.center.y - bounds.extents.y < max.y;
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed at 1920x1080 in this stub, unlike Unity, where these give the size of the current
        /// window.
        /// </summary>
        public static int width => 1920;
        public static int height => 1080;
    }

    // Every sprite is a 1x1 box around its object.
    public class Renderer : Component
    {
        public bool enabled = true;
        internal bool visible;

        public Bounds bounds => new Bounds { center = transform.position, extents = new Vector3(0.5f, 0.5f) };
    }

    public class SpriteRenderer : Renderer { }

    // Mass 1, no gravity, no drag: each frame the body moves by its velocity.
    public class Rigidbody2D : Component
    {
        internal Vector2 velocity;

        public void AddForce(Vector2 force, ForceMode2D mode) => velocity += force;
    }

    public enum ForceMode2D { Impulse }

    // A 1x1 box around its object.
    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    public class Collision2D
    {
        public GameObject gameObject { get; }

        internal Collision2D(GameObject other) => gameObject = other;
    }

    public class AudioClip : Object { }

    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() => System.Console.WriteLine("Play " + clip.name);
    }
}
