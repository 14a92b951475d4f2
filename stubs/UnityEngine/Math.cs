// A plain stand-in for Unity's vector, colour and matrix types, as far as the scripts and the host use them.
using System;
using Numerics = System.Numerics;

namespace UnityEngine
{
    /// <summary>
    /// Holds the vector, colour and matrix values that the scripts and the host use; unlike Unity,
    /// whose Matrix4x4.TRS is public and takes a Quaternion, this stub's TRS is internal and takes
    /// Euler angles in degrees.
    /// </summary>
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 zero => new Vector3(0f, 0f, 0f);

        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);

        /// <summary>t is clamped to 0..1.</summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t)
        {
            t = Math.Clamp(t, 0f, 1f);
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        public override string ToString() => $"({x:F2}, {y:F2}, {z:F2})";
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

        public override string ToString() => $"RGBA({r:F3}, {g:F3}, {b:F3}, {a:F3})";
    }

    public struct Matrix4x4
    {
        Numerics.Matrix4x4 m;

        /// <summary>Scale, then Unity's rotation order (z, x, y), then translation.</summary>
        internal static Matrix4x4 TRS(Vector3 position, Vector3 eulerAngles, Vector3 scale)
        {
            const float radians = MathF.PI / 180f;
            return new Matrix4x4
            {
                m = Numerics.Matrix4x4.CreateScale(scale.x, scale.y, scale.z)
                    * Numerics.Matrix4x4.CreateFromYawPitchRoll(eulerAngles.y * radians, eulerAngles.x * radians, eulerAngles.z * radians)
                    * Numerics.Matrix4x4.CreateTranslation(position.x, position.y, position.z)
            };
        }

        public Vector3 MultiplyPoint(Vector3 point)
        {
            Numerics.Vector3 v = Numerics.Vector3.Transform(new Numerics.Vector3(point.x, point.y, point.z), m);
            return new Vector3(v.X, v.Y, v.Z);
        }
    }
}
