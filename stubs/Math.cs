// Stand-in for Unity's math types (UnityEngine.dll): what the game calls, handed on to System.Numerics.
using System;
using N = System.Numerics;

namespace UnityEngine {
    /// <summary>
    /// In this stub only the fields and a constructor exist; Unity's Vector2 also has arithmetic,
    /// magnitude and other members.
    /// </summary>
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

        public static Vector3 zero => new Vector3(0f, 0f, 0f);
        public static Vector3 up => new Vector3(0f, 1f, 0f);
        public float magnitude => new N.Vector3(x, y, z).Length();
        public Vector3 normalized => magnitude > 1e-5f ? this * (1f / magnitude) : zero;

        public static float Distance(Vector3 a, Vector3 b) => (a - b).magnitude;
        public static Vector3 operator +(Vector3 a, Vector3 b) => new Vector3(a.x + b.x, a.y + b.y, a.z + b.z);
        public static Vector3 operator -(Vector3 a, Vector3 b) => a + b * -1f;
        public static Vector3 operator *(Vector3 a, float d) => new Vector3(a.x * d, a.y * d, a.z * d);
        public override string ToString() => $"({x:0.00}, {y:0.00}, {z:0.00})";
    }

    // Unity's order: z, then x, then y (yaw, pitch, roll in System.Numerics); angles in degrees.
    public struct Quaternion {
        /// <summary>
        /// This stub wraps a System.Numerics quaternion privately, while Unity's Quaternion has
        /// public x, y, z and w fields and a constructor that takes them.
        /// </summary>
        N.Quaternion q;

        Quaternion(N.Quaternion q) {
            this.q = q;
        }

        public static Quaternion identity => new Quaternion(N.Quaternion.Identity);

        public static Quaternion Euler(Vector3 e) => new Quaternion(N.Quaternion.CreateFromYawPitchRoll(e.y * Rad, e.x * Rad, e.z * Rad));
        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) => new Quaternion(N.Quaternion.Lerp(a.q, b.q, Math.Clamp(t, 0f, 1f)));
        public static Quaternion operator *(Quaternion a, Quaternion b) => new Quaternion(a.q * b.q);
        public static Vector3 operator *(Quaternion a, Vector3 v) {
            N.Vector3 r = N.Vector3.Transform(new N.Vector3(v.x, v.y, v.z), a.q);
            return new Vector3(r.X, r.Y, r.Z);
        }

        // Read back from the rotated axes, each angle in [0, 360) as Unity gives it.
        public Vector3 eulerAngles {
            get {
                Vector3 f = this * new Vector3(0f, 0f, 1f), r = this * new Vector3(1f, 0f, 0f), u = this * Vector3.up;
                float x = MathF.Asin(Math.Clamp(-f.y, -1f, 1f));
                if(MathF.Abs(f.y) > 0.9999f) {
                    return new Vector3(Deg(x), Deg(MathF.Atan2(-r.z, r.x)), 0f);
                }
                return new Vector3(Deg(x), Deg(MathF.Atan2(f.x, f.z)), Deg(MathF.Atan2(r.y, u.y)));
            }
        }

        const float Rad = MathF.PI / 180f;

        static float Deg(float a) => (a / Rad % 360f + 360f) % 360f;
    }
}
