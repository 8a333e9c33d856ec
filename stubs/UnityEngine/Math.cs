// Stand-in for Unity's math types and its random generator (UnityEngine.Random), computed from
// System.Random.
using System;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ", " + z.ToString("F2") + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public static int Max(int a, int b) { return Math.Max(a, b); }
        public static int RoundToInt(float f) { return (int)Math.Round(f, MidpointRounding.ToEven); }
    }

    public static class Random
    {
        static int _seed = Environment.TickCount;
        static System.Random rnd = new System.Random(_seed);

        public static int seed
        {
            get { return _seed; }
            set { _seed = value; rnd = new System.Random(value); }
        }

        /// <summary>
        /// NextDouble never reaches 1, so here value and Range(float) never return their maximum,
        /// while Unity's can.
        /// </summary>
        public static float value { get { return (float)rnd.NextDouble(); } }

        public static float Range(float min, float max) { return min + (max - min) * value; }

        // The maximum is excluded.
        public static int Range(int min, int max) { return min < max ? rnd.Next(min, max) : min; }

        public static Vector2 insideUnitCircle
        {
            get
            {
                double angle = 2 * Math.PI * value, radius = Math.Sqrt(value);
                return new Vector2((float)(radius * Math.Cos(angle)), (float)(radius * Math.Sin(angle)));
            }
        }

        public static Vector3 onUnitSphere
        {
            get
            {
                double z = Range(-1f, 1f), angle = 2 * Math.PI * value, r = Math.Sqrt(1 - z * z);
                return new Vector3((float)(r * Math.Cos(angle)), (float)(r * Math.Sin(angle)), (float)z);
            }
        }

        public static Vector3 insideUnitSphere { get { return onUnitSphere * (float)Math.Cbrt(value); } }

        // A uniformly distributed unit quaternion (Shoemake's method).
        public static Quaternion rotationUniform
        {
            get
            {
                double u1 = value, u2 = 2 * Math.PI * value, u3 = 2 * Math.PI * value;
                double a = Math.Sqrt(1 - u1), b = Math.Sqrt(u1);
                return new Quaternion((float)(a * Math.Sin(u2)), (float)(a * Math.Cos(u2)), (float)(b * Math.Sin(u3)), (float)(b * Math.Cos(u3)));
            }
        }

        public static Quaternion rotation { get { return rotationUniform; } }

        public static Color ColorHSV() { return ColorHSV(0, 1); }
        public static Color ColorHSV(float hueMin, float hueMax) { return ColorHSV(hueMin, hueMax, 0, 1); }
        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax) { return ColorHSV(hueMin, hueMax, saturationMin, saturationMax, 0, 1); }
        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax) { return ColorHSV(hueMin, hueMax, saturationMin, saturationMax, valueMin, valueMax, 1, 1); }

        public static Color ColorHSV(float hueMin, float hueMax, float saturationMin, float saturationMax, float valueMin, float valueMax, float alphaMin, float alphaMax)
        {
            float h = Range(hueMin, hueMax) * 6, s = Range(saturationMin, saturationMax), v = Range(valueMin, valueMax);
            int sector = (int)Math.Floor(h) % 6;
            float f = h - (float)Math.Floor(h), p = v * (1 - s), q = v * (1 - s * f), t = v * (1 - s * (1 - f));
            float[] rgb = sector == 0 ? new[] { v, t, p } : sector == 1 ? new[] { q, v, p } : sector == 2 ? new[] { p, v, t }
                : sector == 3 ? new[] { p, q, v } : sector == 4 ? new[] { t, p, v } : new[] { v, p, q };
            return new Color(rgb[0], rgb[1], rgb[2], Range(alphaMin, alphaMax));
        }
    }
}
