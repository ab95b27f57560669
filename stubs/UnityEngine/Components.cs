// Stand-in for the Unity engine, which can't be had here: the built-in components and static
// classes that src/ and example/ use. Nothing is drawn.
namespace UnityEngine
{
    public class Camera : Component
    {
        public float orthographicSize = 5f;

        /// <summary>
        /// The first camera on an active object of the scene.
        /// </summary>
        public static Camera main
        {
            get
            {
                Camera[] cameras = FindObjectsOfType<Camera>();
                return cameras.Length > 0 ? cameras[0] : null;
            }
        }
    }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
    }

    public class Collider2D : Component
    {
        public bool isTrigger;
    }

    /// <summary>
    /// A box centred on the object's position.
    /// </summary>
    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1f, 1f);
    }

    public static class Screen
    {
        public static int width = 1920;
        public static int height = 1080;
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        /// <summary>
        /// Never returns max.
        /// </summary>
        public static int Range(int min, int max)
        {
            return random.Next(min, max);
        }
    }
}
