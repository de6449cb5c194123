// A plain stand-in for the engine (Unity): vectors, colours, gradients and the maths helpers that the scripts call.
using System;
using System.Linq;

namespace UnityEngine {
    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) {
            this.x = x;
            this.y = y;
        }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0, 0, 0);
        public static Vector3 up => new Vector3(0, 1, 0);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public static Vector3 operator -(Vector3 a) => new Vector3(-a.x, -a.y, -a.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        static float Dot(Vector3 a, Vector3 b) => a.x * b.x + a.y * b.y + a.z * b.z;
        static float Length(Vector3 a) => MathF.Sqrt(Dot(a, a));

        public static float Distance(Vector3 a, Vector3 b) => Length(a - b);

        public void Normalize() {
            float length = Length(this);
            this = length > 1e-5f ? this * (1 / length) : zero;
        }

        // Turns a toward b by the fraction t of the angle between them, their lengths blended linearly.
        public static Vector3 Slerp(Vector3 a, Vector3 b, float t) {
            t = Mathf.Clamp01(t);
            float la = Length(a), lb = Length(b);
            if (la < 1e-6f || lb < 1e-6f) {
                return a + (b - a) * t;
            }
            var na = a * (1 / la);
            var nb = b * (1 / lb);
            float angle = MathF.Acos(Math.Clamp(Dot(na, nb), -1f, 1f));
            float sin = MathF.Sin(angle);
            var direction = sin < 1e-6f ? na + (nb - na) * t : na * (MathF.Sin((1 - t) * angle) / sin) + nb * (MathF.Sin(t * angle) / sin);
            return direction * Mathf.Lerp(la, lb, t);
        }

        // Angle in degrees from one vector to the other, negative when it turns clockwise about the axis.
        public static float SignedAngle(Vector3 from, Vector3 to, Vector3 axis) {
            float lengths = Length(from) * Length(to);
            float angle = lengths < 1e-15f ? 0 : MathF.Acos(Math.Clamp(Dot(from, to) / lengths, -1f, 1f)) * 180 / Mathf.PI;
            var cross = new Vector3(from.y * to.z - from.z * to.y, from.z * to.x - from.x * to.z, from.x * to.y - from.y * to.x);
            return Dot(axis, cross) >= 0 ? angle : -angle;
        }
    }

    public struct Vector4 {
        public float x, y, z, w;

        public Vector4(float x, float y, float z, float w) {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static implicit operator Vector4(Vector2 v) => new Vector4(v.x, v.y, 0, 0);
        public static implicit operator Vector4(Vector3 v) => new Vector4(v.x, v.y, v.z, 0);
    }

    public struct Color {
        public float r, g, b, a;

        public Color(float r, float g, float b, float a = 1) {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }

        public static Color red => new Color(1, 0, 0);
        public static Color black => new Color(0, 0, 0);
        public static Color white => new Color(1, 1, 1);
        public static Color cyan => new Color(0, 1, 1);

        public static Color Lerp(Color a, Color b, float t) {
            t = Mathf.Clamp01(t);
            return new Color(a.r + (b.r - a.r) * t, a.g + (b.g - a.g) * t, a.b + (b.b - a.b) * t, a.a + (b.a - a.a) * t);
        }
    }

    public static class Mathf {
        public const float PI = MathF.PI;

        public static float Clamp01(float value) => Math.Clamp(value, 0f, 1f);
        public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp01(t);
        public static float InverseLerp(float a, float b, float value) => a != b ? Clamp01((value - a) / (b - a)) : 0;
        public static float Sin(float f) => MathF.Sin(f);
    }

    public static class Random {
        static readonly System.Random source = new System.Random();

        public static int Range(int minInclusive, int maxExclusive) => source.Next(minInclusive, maxExclusive);
        /// <summary>
        /// NextDouble stays below 1, so maxInclusive itself never comes back, unlike Unity's float
        /// Range, which can return it.
        /// </summary>
        public static float Range(float minInclusive, float maxInclusive) => minInclusive + (float)source.NextDouble() * (maxInclusive - minInclusive);
    }

    public struct GradientColorKey {
        public Color color;
        public float time;
    }

    public struct GradientAlphaKey {
        public float alpha;
        public float time;
    }

    // Blends linearly between its keys; white and opaque until SetKeys is called.
    public class Gradient {
        GradientColorKey[] colorKeys = { new GradientColorKey { color = Color.white }, new GradientColorKey { color = Color.white, time = 1 } };
        GradientAlphaKey[] alphaKeys = { new GradientAlphaKey { alpha = 1 }, new GradientAlphaKey { alpha = 1, time = 1 } };

        public void SetKeys(GradientColorKey[] colorKeys, GradientAlphaKey[] alphaKeys) {
            this.colorKeys = colorKeys.OrderBy(k => k.time).ToArray();
            this.alphaKeys = alphaKeys.OrderBy(k => k.time).ToArray();
        }

        public Color Evaluate(float time) {
            var color = Blend(colorKeys, k => k.time, time, (a, b, t) => Color.Lerp(a.color, b.color, t));
            color.a = Blend(alphaKeys, k => k.time, time, (a, b, t) => Mathf.Lerp(a.alpha, b.alpha, t));
            return color;
        }

        // Lerps between the two keys around time; before the first key or after the last, that key.
        static T Blend<K, T>(K[] keys, Func<K, float> timeOf, float time, Func<K, K, float, T> lerp) {
            int i = Math.Min(1, keys.Length - 1);
            while (i < keys.Length - 1 && timeOf(keys[i]) < time) {
                i++;
            }
            var a = keys[Math.Max(i - 1, 0)];
            var b = keys[i];
            return lerp(a, b, Mathf.InverseLerp(timeOf(a), timeOf(b), time));
        }
    }
}
