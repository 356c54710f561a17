// Stand-in for the Unity engine's value types: Vector3, Quaternion (kept as Euler angles), Color,
// Mathf and Random. Only the members that src/ and the example call.
using System;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 up => new Vector3(0, 1, 0);
        public static Vector3 down => new Vector3(0, -1, 0);
        public float magnitude => MathF.Sqrt(x * x + y * y + z * z);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>Moves from current toward target by at most maxDistanceDelta.</summary>
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            var step = target - current;
            float distance = step.magnitude;
            return distance <= maxDistanceDelta ? target : current + step * (maxDistanceDelta / distance);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
    }

    /// <summary>
    /// Keeps the Euler angles as set, wrapped to 0 to 360, so they read back unchanged. Unity
    /// stores a true quaternion, whose eulerAngles may return a different but equivalent triple.
    /// </summary>
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion identity => new Quaternion();

        public static Quaternion Euler(float x, float y, float z) => Euler(new Vector3(x, y, z));

        internal static Quaternion Euler(Vector3 angles) =>
            new Quaternion { eulerAngles = new Vector3(Wrap(angles.x), Wrap(angles.y), Wrap(angles.z)) };

        static float Wrap(float angle) => (angle % 360 + 360) % 360;
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color cyan => new Color(0, 1, 1);
        public static Color white => new Color(1, 1, 1);

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public static class Mathf
    {
        public static float Round(float f) => MathF.Round(f);
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>An int from min up to but not including max.</summary>
        public static int Range(int min, int max) => random.Next(min, max);
    }
}
