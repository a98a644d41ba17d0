// Stand-in for the Unity engine: Quaternion, the engine's rotation value type.
using System;
using System.Globalization;

namespace UnityEngine
{
    /// <summary>
    /// A unit quaternion (x, y, z vector part, w scalar part) describing a rotation in the engine's
    /// left-handed space (+X right, +Y up, +Z forward). Euler angles are in degrees and are applied
    /// Z first, then X, then Y.
    /// </summary>
    public struct Quaternion : IEquatable<Quaternion>
    {
        public float x;
        public float y;
        public float z;
        public float w;

        private const double DegToRad = Math.PI / 180.0;
        private const double RadToDeg = 180.0 / Math.PI;

        public Quaternion(float x, float y, float z, float w)
        {
            this.x = x;
            this.y = y;
            this.z = z;
            this.w = w;
        }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        /// <summary>Rotation by angle degrees about axis.</summary>
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            Vector3 n = axis.normalized;
            if (n.sqrMagnitude == 0f)
                return identity;
            double half = angle * DegToRad * 0.5;
            float s = (float)Math.Sin(half);
            return new Quaternion(n.x * s, n.y * s, n.z * s, (float)Math.Cos(half));
        }

        /// <summary>Rotation of z degrees about Z, then x about X, then y about Y.</summary>
        public static Quaternion Euler(float x, float y, float z)
        {
            return AxisRotation(0, y) * AxisRotation(1, x) * AxisRotation(2, z);
        }

        public static Quaternion Euler(Vector3 euler)
        {
            return Euler(euler.x, euler.y, euler.z);
        }

        // Rotation about a single basis axis: 0 = Y, 1 = X, 2 = Z.
        private static Quaternion AxisRotation(int axis, float degrees)
        {
            double half = degrees * DegToRad * 0.5;
            float s = (float)Math.Sin(half);
            float c = (float)Math.Cos(half);
            if (axis == 0) return new Quaternion(0f, s, 0f, c);
            if (axis == 1) return new Quaternion(s, 0f, 0f, c);
            return new Quaternion(0f, 0f, s, c);
        }

        /// <summary>
        /// The Euler angles (degrees, each in [0, 360)) that Euler() turns back into this rotation.
        /// With the rotation matrix R = Ry * Rx * Rz: R12 = -sin(x), R02 / R22 = tan(y), R10 / R11 = tan(z).
        /// </summary>
        public Vector3 eulerAngles
        {
            get
            {
                double n = (double)x * x + (double)y * y + (double)z * z + (double)w * w;
                double s = n > 0.0 ? 2.0 / n : 0.0;
                double qx = x, qy = y, qz = z, qw = w;

                double r00 = 1.0 - s * (qy * qy + qz * qz);
                double r02 = s * (qx * qz + qy * qw);
                double r10 = s * (qx * qy + qz * qw);
                double r11 = 1.0 - s * (qx * qx + qz * qz);
                double r12 = s * (qy * qz - qx * qw);
                double r20 = s * (qx * qz - qy * qw);
                double r22 = 1.0 - s * (qx * qx + qy * qy);

                double sinX = -r12;
                if (sinX > 1.0) sinX = 1.0;
                if (sinX < -1.0) sinX = -1.0;
                double ex = Math.Asin(sinX);
                double ey, ez;
                if (Math.Abs(sinX) < 0.999999)
                {
                    ey = Math.Atan2(r02, r22);
                    ez = Math.Atan2(r10, r11);
                }
                else
                {
                    // Gimbal lock: Y and Z turn about the same axis, so put it all in Y.
                    ey = Math.Atan2(-r20, r00);
                    ez = 0.0;
                }
                return new Vector3(WrapDegrees(ex * RadToDeg), WrapDegrees(ey * RadToDeg), WrapDegrees(ez * RadToDeg));
            }
        }

        private static float WrapDegrees(double degrees)
        {
            double d = degrees % 360.0;
            if (d < 0.0) d += 360.0;
            float f = (float)d;
            // 360 can appear from rounding a tiny negative angle; -0 prints badly. Both mean 0.
            return (f >= 360f || f == 0f) ? 0f : f;
        }

        public static Quaternion LookRotation(Vector3 forward)
        {
            return LookRotation(forward, Vector3.up);
        }

        /// <summary>
        /// The rotation that turns +Z onto forward and +Y as close as possible to upwards.
        /// A zero forward gives identity; an upwards parallel to forward gives the shortest turn from +Z.
        /// </summary>
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            Vector3 f = forward.normalized;
            if (f.sqrMagnitude == 0f)
                return identity;
            Vector3 r = Vector3.Cross(upwards, f);
            if (r.sqrMagnitude < 1e-12f)
                return FromToRotation(Vector3.forward, f);
            r = r.normalized;
            Vector3 u = Vector3.Cross(f, r);
            return FromBasis(r, u, f);
        }

        // Quaternion of the rotation matrix whose columns are the images of +X, +Y and +Z.
        private static Quaternion FromBasis(Vector3 c0, Vector3 c1, Vector3 c2)
        {
            double m00 = c0.x, m10 = c0.y, m20 = c0.z;
            double m01 = c1.x, m11 = c1.y, m21 = c1.z;
            double m02 = c2.x, m12 = c2.y, m22 = c2.z;
            double trace = m00 + m11 + m22;
            double qx, qy, qz, qw;
            if (trace > 0.0)
            {
                double s = Math.Sqrt(trace + 1.0) * 2.0;
                qw = 0.25 * s;
                qx = (m21 - m12) / s;
                qy = (m02 - m20) / s;
                qz = (m10 - m01) / s;
            }
            else if (m00 > m11 && m00 > m22)
            {
                double s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2.0;
                qw = (m21 - m12) / s;
                qx = 0.25 * s;
                qy = (m01 + m10) / s;
                qz = (m02 + m20) / s;
            }
            else if (m11 > m22)
            {
                double s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2.0;
                qw = (m02 - m20) / s;
                qx = (m01 + m10) / s;
                qy = 0.25 * s;
                qz = (m12 + m21) / s;
            }
            else
            {
                double s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2.0;
                qw = (m10 - m01) / s;
                qx = (m02 + m20) / s;
                qy = (m12 + m21) / s;
                qz = 0.25 * s;
            }
            return Normalize(new Quaternion((float)qx, (float)qy, (float)qz, (float)qw));
        }

        /// <summary>The shortest rotation that turns direction from onto direction to.</summary>
        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            Vector3 a = fromDirection.normalized;
            Vector3 b = toDirection.normalized;
            if (a.sqrMagnitude == 0f || b.sqrMagnitude == 0f)
                return identity;
            float d = Vector3.Dot(a, b);
            if (d > 1f - 1e-6f)
                return identity;
            if (d < -1f + 1e-6f)
            {
                // Opposite directions: half a turn about any axis perpendicular to a.
                Vector3 axis = Vector3.Cross(Vector3.right, a);
                if (axis.sqrMagnitude < 1e-6f)
                    axis = Vector3.Cross(Vector3.up, a);
                axis = axis.normalized;
                return new Quaternion(axis.x, axis.y, axis.z, 0f);
            }
            // For unit a and b, (a x b, 1 + a.b) is the rotation by the angle between them, unnormalised.
            Vector3 c = Vector3.Cross(a, b);
            return Normalize(new Quaternion(c.x, c.y, c.z, 1f + d));
        }

        /// <summary>Spherical interpolation along the shorter arc, with t clamped to [0, 1].</summary>
        public static Quaternion Slerp(Quaternion a, Quaternion b, float t)
        {
            t = Mathf.Clamp01(t);
            double cos = Dot(a, b);
            if (cos < 0.0)
            {
                b = new Quaternion(-b.x, -b.y, -b.z, -b.w);
                cos = -cos;
            }
            double wa, wb;
            if (cos > 0.9995)
            {
                // Nearly the same rotation: a straight blend is accurate and avoids dividing by ~0.
                wa = 1.0 - t;
                wb = t;
            }
            else
            {
                double theta = Math.Acos(cos);
                double sin = Math.Sin(theta);
                wa = Math.Sin((1.0 - t) * theta) / sin;
                wb = Math.Sin(t * theta) / sin;
            }
            return Normalize(new Quaternion(
                (float)(wa * a.x + wb * b.x),
                (float)(wa * a.y + wb * b.y),
                (float)(wa * a.z + wb * b.z),
                (float)(wa * a.w + wb * b.w)));
        }

        /// <summary>The opposite rotation.</summary>
        public static Quaternion Inverse(Quaternion q)
        {
            float n = q.x * q.x + q.y * q.y + q.z * q.z + q.w * q.w;
            if (n == 0f)
                return identity;
            float inv = 1f / n;
            return new Quaternion(-q.x * inv, -q.y * inv, -q.z * inv, q.w * inv);
        }

        private static float Dot(Quaternion a, Quaternion b)
        {
            return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w;
        }

        private static Quaternion Normalize(Quaternion q)
        {
            float n = (float)Math.Sqrt(Dot(q, q));
            if (n < 1e-12f)
                return identity;
            return new Quaternion(q.x / n, q.y / n, q.z / n, q.w / n);
        }

        /// <summary>The rotation b followed by the rotation a.</summary>
        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(
                a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
                a.w * b.y - a.x * b.z + a.y * b.w + a.z * b.x,
                a.w * b.z + a.x * b.y - a.y * b.x + a.z * b.w,
                a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        /// <summary>The point v rotated by q (q v q*, expanded).</summary>
        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 u = new Vector3(q.x, q.y, q.z);
            Vector3 t = Vector3.Cross(u, v) * 2f;
            return v + t * q.w + Vector3.Cross(u, t);
        }

        /// <summary>Approximate: true when the two describe (nearly) the same orientation.</summary>
        public static bool operator ==(Quaternion a, Quaternion b) { return Dot(a, b) > 1f - 1e-6f; }
        public static bool operator !=(Quaternion a, Quaternion b) { return !(a == b); }

        public bool Equals(Quaternion other)
        {
            return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w);
        }

        public override bool Equals(object other) { return other is Quaternion && Equals((Quaternion)other); }
        public override int GetHashCode() { return HashCode.Combine(x, y, z, w); }

        public override string ToString()
        {
            return string.Format(CultureInfo.InvariantCulture, "({0:F5}, {1:F5}, {2:F5}, {3:F5})", x, y, z, w);
        }
    }
}
