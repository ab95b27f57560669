// Stand-in for the Unity engine, which can't be had here: the value types that src/ and example/ use.
namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y) : this(x, y, 0f)
        {
        }

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b)
        {
            return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        }
    }

    /// <summary>
    /// Rotation is not simulated; only the identity is used.
    /// </summary>
    public struct Quaternion
    {
        public static Quaternion identity = new Quaternion();
    }

    public struct Bounds
    {
        public Vector3 size;
    }
}
