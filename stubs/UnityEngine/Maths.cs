// A plain stand-in for the Unity engine (not Unity's code): vectors, quaternions, colours, Mathf and Random.
using System;
using System.Globalization;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public static Vector3 operator *(float d, Vector3 a) => a * d;

        /// <summary>t is clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) => a + (b - a) * Mathf.Clamp01(t);
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "({0:0.##}, {1:0.##}, {2:0.##})", x, y, z);
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity => new Quaternion(0, 0, 0, 1);

        /// <summary>Turns z degrees about z, then x about x, then y about y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            Quaternion About(float degrees, float ax, float ay, float az)
            {
                float s = (float)Math.Sin(degrees * Math.PI / 360), c = (float)Math.Cos(degrees * Math.PI / 360);
                return new Quaternion(ax * s, ay * s, az * s, c);
            }
            return About(y, 0, 1, 0) * About(x, 1, 0, 0) * About(z, 0, 0, 1);
        }

        internal Quaternion Normalized()
        {
            float n = (float)Math.Sqrt(x * x + y * y + z * z + w * w);
            return n < 1e-6f ? identity : new Quaternion(x / n, y / n, z / n, w / n);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(
            a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
            a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
            a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
            a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            // v' = q v q*, for a unit q.
            Quaternion r = q * new Quaternion(v.x, v.y, v.z, 0) * new Quaternion(-q.x, -q.y, -q.z, q.w);
            return new Vector3(r.x, r.y, r.z);
        }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color red => new Color(1, 0, 0);
        public static Color green => new Color(0, 1, 0);
        public static Color blue => new Color(0, 0, 1);
        public static Color yellow => new Color(1, 0.92f, 0.016f);
        public static Color cyan => new Color(0, 1, 1);
        public static Color white => new Color(1, 1, 1);

        public static Color Lerp(Color a, Color b, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
        public override string ToString() => string.Format(CultureInfo.InvariantCulture, "RGBA({0:0.###}, {1:0.###}, {2:0.###}, {3:0.###})", r, g, b, a);
    }

    public static class Mathf
    {
        public const float Infinity = float.PositiveInfinity;
        public static float Clamp01(float v) => v < 0 ? 0 : v > 1 ? 1 : v;
        public static int Max(int a, int b) => a > b ? a : b;
    }

    public static class Random
    {
        static System.Random source = new System.Random();
        public static void InitState(int seed) => source = new System.Random(seed);
        /// <summary>max is excluded.</summary>
        public static int Range(int min, int max) => max <= min ? min : source.Next(min, max);
        public static float Range(float min, float max) => min + (float)source.NextDouble() * (max - min);
    }
}
