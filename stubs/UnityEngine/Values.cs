// Stand-in for the Unity engine, not the engine: the value types and static helpers that the
// scripts of src/ call.
namespace UnityEngine
{
    /// <summary>
    /// Gives the scripts value types and static helpers: vectors, colours, random draws, a fixed
    /// frame time and a quit event.
    /// </summary>
    public struct Vector2
    {
        public float x, y;

        public Vector2(float x, float y)
        {
            this.x = x;
            this.y = y;
        }

        public Vector2 normalized
        {
            get
            {
                float length = MathF.Sqrt(x * x + y * y);
                return length > 0 ? new Vector2(x / length, y / length) : this;
            }
        }

        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>
        /// Moves current toward target by at most maxDistanceDelta, never past it.
        /// </summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var delta = new Vector3(target.x - current.x, target.y - current.y, target.z - current.z);
            float distance = MathF.Sqrt(delta.x * delta.x + delta.y * delta.y + delta.z * delta.z);
            return distance <= maxDistanceDelta ? target : current + delta * (maxDistanceDelta / distance);
        }
    }

    public struct Quaternion
    {
        public static Quaternion identity => new Quaternion();
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color black => new Color(0, 0, 0, 1);
        public static Color blue => new Color(0, 0, 1, 1);
        public static Color red => new Color(1, 0, 0, 1);
        /// <summary>
        /// This is pure yellow in this stub, unlike Unity, whose Color.yellow is (1, 0.92, 0.016,
        /// 1).
        /// </summary>
        public static Color yellow => new Color(1, 1, 0, 1);
        public override string ToString() => $"RGBA({r}, {g}, {b}, {a})";
    }

    public static class Mathf
    {
        public static float Clamp(float value, float min, float max) => Math.Clamp(value, min, max);
    }

    public static class Random
    {
        static readonly System.Random generator = new System.Random();

        /// <summary>
        /// Leaves out the upper bound.
        /// </summary>
        public static int Range(int min, int max) => generator.Next(min, max);
        /// <summary>
        /// This never returns max in this stub, unlike Unity's float Range, which includes it.
        /// </summary>
        public static float Range(float min, float max) => min + (float)generator.NextDouble() * (max - min);
        public static float value => (float)generator.NextDouble();
    }

    /// <summary>
    /// A frame is 1/60 s.
    /// </summary>
    public static class Time
    {
        /// <summary>
        /// The frame time is fixed here, while Unity measures each frame.
        /// </summary>
        public static float deltaTime => 1f / 60f;
    }

    public static class Application
    {
        public static int targetFrameRate;
        /// <summary>
        /// The program that runs the frames ends on this.
        /// </summary>
        public static event Action quitting;

        public static void Quit() => quitting?.Invoke();
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }
}
