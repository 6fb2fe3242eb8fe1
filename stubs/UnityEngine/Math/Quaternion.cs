// Stand-in for the Unity engine: Quaternion (plain math, no Unity code).
using System;

namespace UnityEngine
{
    public struct Quaternion : IEquatable<Quaternion>
    {
        public const float kEpsilon = 0.000001f;

        public float x;
        public float y;
        public float z;
        public float w;

        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

        public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

        public Vector3 eulerAngles
        {
            get { return MakePositive(ToEulerDegrees(this)); }
            set { this = Euler(value); }
        }

        public static Quaternion Normalize(Quaternion q)
        {
            float mag = (float)Math.Sqrt(Dot(q, q));
            if (mag < Mathf.Epsilon) return identity;
            return new Quaternion(q.x / mag, q.y / mag, q.z / mag, q.w / mag);
        }

        public static Quaternion Euler(float x, float y, float z)
        {
            double hx = x * (Math.PI / 360.0), hy = y * (Math.PI / 360.0), hz = z * (Math.PI / 360.0);
            double sx = Math.Sin(hx), cx = Math.Cos(hx);
            double sy = Math.Sin(hy), cy = Math.Cos(hy);
            double sz = Math.Sin(hz), cz = Math.Cos(hz);
            return new Quaternion(
                (float)(cy * sx * cz + sy * cx * sz),
                (float)(sy * cx * cz - cy * sx * sz),
                (float)(cy * cx * sz - sy * sx * cz),
                (float)(cy * cx * cz + sy * sx * sz));
        }

        public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

        public static Quaternion EulerRotation(float x, float y, float z) { return Euler(x * Mathf.Rad2Deg, y * Mathf.Rad2Deg, z * Mathf.Rad2Deg); }
        public static Quaternion EulerAngles(Vector3 euler) { return EulerRotation(euler.x, euler.y, euler.z); }

        private static Vector3 ToEulerDegrees(Quaternion q)
        {
            double qx = q.x, qy = q.y, qz = q.z, qw = q.w;
            double n = Math.Sqrt(qx * qx + qy * qy + qz * qz + qw * qw);
            if (n < 1e-20) return new Vector3(0f, 0f, 0f);
            qx /= n; qy /= n; qz /= n; qw /= n;
            double m00 = 1 - 2 * (qy * qy + qz * qz);
            double m02 = 2 * (qx * qz + qw * qy);
            double m10 = 2 * (qx * qy + qw * qz);
            double m11 = 1 - 2 * (qx * qx + qz * qz);
            double m12 = 2 * (qy * qz - qw * qx);
            double m20 = 2 * (qx * qz - qw * qy);
            double m22 = 1 - 2 * (qx * qx + qy * qy);
            double cosX = Math.Sqrt(m10 * m10 + m11 * m11);
            double ex, ey, ez;
            if (cosX > 1e-5)
            {
                ex = Math.Atan2(-m12, cosX);
                ey = Math.Atan2(m02, m22);
                ez = Math.Atan2(m10, m11);
            }
            else
            {
                ex = m12 < 0 ? Math.PI / 2 : -Math.PI / 2;
                ey = Math.Atan2(-m20, m00);
                ez = 0;
            }
            const double r2d = 180.0 / Math.PI;
            return new Vector3((float)(ex * r2d), (float)(ey * r2d), (float)(ez * r2d));
        }

        private static Vector3 MakePositive(Vector3 euler)
        {
            const float negativeFlip = -0.0001f * Mathf.Rad2Deg;
            const float positiveFlip = 360f + negativeFlip;
            for (int i = 0; i < 3; i++)
            {
                float v = euler[i];
                if (v < negativeFlip) v += 360f;
                else if (v > positiveFlip) v -= 360f;
                euler[i] = v + 0f;
            }
            return euler;
        }

        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            double ax = axis.x, ay = axis.y, az = axis.z;
            double mag = Math.Sqrt(ax * ax + ay * ay + az * az);
            if (mag < 1e-6) return identity;
            double half = angle * (Math.PI / 360.0);
            double s = Math.Sin(half) / mag;
            return new Quaternion((float)(ax * s), (float)(ay * s), (float)(az * s), (float)Math.Cos(half));
        }

        public static Quaternion LookRotation(Vector3 forward) { return LookRotation(forward, Vector3.up); }

        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            double fx = forward.x, fy = forward.y, fz = forward.z;
            double fm = Math.Sqrt(fx * fx + fy * fy + fz * fz);
            // A near-zero forward gives identity here with no message, whereas Unity also logs
            // that the look rotation viewing vector is zero.
            if (fm < 1e-6) return identity;
            fx /= fm; fy /= fm; fz /= fm;
            double ux = upwards.x, uy = upwards.y, uz = upwards.z;
            double rx = uy * fz - uz * fy, ry = uz * fx - ux * fz, rz = ux * fy - uy * fx;
            double rm = Math.Sqrt(rx * rx + ry * ry + rz * rz);
            if (rm < 1e-6) return FromToRotation(Vector3.forward, new Vector3((float)fx, (float)fy, (float)fz));
            rx /= rm; ry /= rm; rz /= rm;
            double vx = fy * rz - fz * ry, vy = fz * rx - fx * rz, vz = fx * ry - fy * rx;
            return FromRotationMatrix(rx, vx, fx, ry, vy, fy, rz, vz, fz);
        }

        public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection)
        {
            double[] f = { fromDirection.x, fromDirection.y, fromDirection.z };
            double[] t = { toDirection.x, toDirection.y, toDirection.z };
            double fm = Math.Sqrt(f[0] * f[0] + f[1] * f[1] + f[2] * f[2]);
            double tm = Math.Sqrt(t[0] * t[0] + t[1] * t[1] + t[2] * t[2]);
            if (fm < 1e-5 || tm < 1e-5) return identity;
            for (int i = 0; i < 3; i++) { f[i] /= fm; t[i] /= tm; }
            double e = f[0] * t[0] + f[1] * t[1] + f[2] * t[2];
            double[,] m = new double[3, 3];
            if (Math.Abs(e) > 1.0 - 1e-6)
            {
                double[] xa = new double[3];
                if (Math.Abs(f[0]) < Math.Abs(f[1])) { if (Math.Abs(f[0]) < Math.Abs(f[2])) xa[0] = 1; else xa[2] = 1; }
                else { if (Math.Abs(f[1]) < Math.Abs(f[2])) xa[1] = 1; else xa[2] = 1; }
                double[] u = { xa[0] - f[0], xa[1] - f[1], xa[2] - f[2] };
                double[] v = { xa[0] - t[0], xa[1] - t[1], xa[2] - t[2] };
                double c1 = 2.0 / (u[0] * u[0] + u[1] * u[1] + u[2] * u[2]);
                double c2 = 2.0 / (v[0] * v[0] + v[1] * v[1] + v[2] * v[2]);
                double c3 = c1 * c2 * (u[0] * v[0] + u[1] * v[1] + u[2] * v[2]);
                for (int i = 0; i < 3; i++)
                {
                    for (int j = 0; j < 3; j++) m[i, j] = -c1 * u[i] * u[j] - c2 * v[i] * v[j] + c3 * v[i] * u[j];
                    m[i, i] += 1.0;
                }
            }
            else
            {
                double vx = f[1] * t[2] - f[2] * t[1], vy = f[2] * t[0] - f[0] * t[2], vz = f[0] * t[1] - f[1] * t[0];
                double h = 1.0 / (1.0 + e);
                m[0, 0] = e + h * vx * vx; m[0, 1] = h * vx * vy - vz; m[0, 2] = h * vx * vz + vy;
                m[1, 0] = h * vx * vy + vz; m[1, 1] = e + h * vy * vy; m[1, 2] = h * vy * vz - vx;
                m[2, 0] = h * vx * vz - vy; m[2, 1] = h * vy * vz + vx; m[2, 2] = e + h * vz * vz;
            }
            return FromRotationMatrix(m[0, 0], m[0, 1], m[0, 2], m[1, 0], m[1, 1], m[1, 2], m[2, 0], m[2, 1], m[2, 2]);
        }

        internal static Quaternion FromRotationMatrix(double m00, double m01, double m02, double m10, double m11, double m12, double m20, double m21, double m22)
        {
            double[,] m = { { m00, m01, m02 }, { m10, m11, m12 }, { m20, m21, m22 } };
            double[] q = new double[4];
            double trace = m00 + m11 + m22;
            if (trace > 0.0)
            {
                double root = Math.Sqrt(trace + 1.0);
                q[3] = 0.5 * root;
                root = 0.5 / root;
                q[0] = (m21 - m12) * root;
                q[1] = (m02 - m20) * root;
                q[2] = (m10 - m01) * root;
            }
            else
            {
                int i = 0;
                if (m11 > m00) i = 1;
                if (m22 > m[i, i]) i = 2;
                int j = (i + 1) % 3, k = (j + 1) % 3;
                double root = Math.Sqrt(m[i, i] - m[j, j] - m[k, k] + 1.0);
                q[i] = 0.5 * root;
                root = 0.5 / root;
                q[3] = (m[k, j] - m[j, k]) * root;
                q[j] = (m[j, i] + m[i, j]) * root;
                q[k] = (m[k, i] + m[i, k]) * root;
            }
            double n = Math.Sqrt(q[0] * q[0] + q[1] * q[1] + q[2] * q[2] + q[3] * q[3]);
            if (n < 1e-20) return identity;
            return new Quaternion((float)(q[0] / n), (float)(q[1] / n), (float)(q[2] / n), (float)(q[3] / n));
        }

        public static Quaternion Inverse(Quaternion rotation) { return new Quaternion(-rotation.x, -rotation.y, -rotation.z, rotation.w); }

        public static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

        private static bool IsEqualUsingDot(float dot) { return dot > 1f - kEpsilon; }

        public static float Angle(Quaternion a, Quaternion b)
        {
            float dot = Math.Min(Math.Abs(Dot(a, b)), 1f);
            return IsEqualUsingDot(dot) ? 0f : (float)Math.Acos(dot) * 2f * Mathf.Rad2Deg;
        }

        public static Quaternion Slerp(Quaternion a, Quaternion b, float t) { return SlerpUnclamped(a, b, Mathf.Clamp01(t)); }

        public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta)
        {
            float angle = Angle(from, to);
            return angle == 0f ? to : SlerpUnclamped(from, to, Mathf.Min(1f, maxDegreesDelta / angle));
        }

        public static Quaternion SlerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            double dot = (double)a.x * b.x + (double)a.y * b.y + (double)a.z * b.z + (double)a.w * b.w;
            double bx = b.x, by = b.y, bz = b.z, bw = b.w;
            if (dot < 0.0) { dot = -dot; bx = -bx; by = -by; bz = -bz; bw = -bw; }
            double s0, s1;
            if (dot < 0.9995)
            {
                double angle = Math.Acos(Math.Min(dot, 1.0));
                double inv = 1.0 / Math.Sin(angle);
                s0 = Math.Sin(angle * (1.0 - t)) * inv;
                s1 = Math.Sin(angle * t) * inv;
            }
            else
            {
                s0 = 1.0 - t;
                s1 = t;
            }
            double rx = a.x * s0 + bx * s1, ry = a.y * s0 + by * s1, rz = a.z * s0 + bz * s1, rw = a.w * s0 + bw * s1;
            double n = Math.Sqrt(rx * rx + ry * ry + rz * rz + rw * rw);
            if (n < 1e-20) return identity;
            return new Quaternion((float)(rx / n), (float)(ry / n), (float)(rz / n), (float)(rw / n));
        }

        public static Quaternion Lerp(Quaternion a, Quaternion b, float t) { return LerpUnclamped(a, b, Mathf.Clamp01(t)); }

        public static Quaternion LerpUnclamped(Quaternion a, Quaternion b, float t)
        {
            Quaternion r;
            if (Dot(a, b) < 0f)
                r = new Quaternion(a.x + t * (-b.x - a.x), a.y + t * (-b.y - a.y), a.z + t * (-b.z - a.z), a.w + t * (-b.w - a.w));
            else
                r = new Quaternion(a.x + t * (b.x - a.x), a.y + t * (b.y - a.y), a.z + t * (b.z - a.z), a.w + t * (b.w - a.w));
            return Normalize(r);
        }

        public static Quaternion operator *(Quaternion lhs, Quaternion rhs)
        {
            return new Quaternion(
                lhs.w * rhs.x + lhs.x * rhs.w + lhs.y * rhs.z - lhs.z * rhs.y,
                lhs.w * rhs.y + lhs.y * rhs.w + lhs.z * rhs.x - lhs.x * rhs.z,
                lhs.w * rhs.z + lhs.z * rhs.w + lhs.x * rhs.y - lhs.y * rhs.x,
                lhs.w * rhs.w - lhs.x * rhs.x - lhs.y * rhs.y - lhs.z * rhs.z);
        }

        public static Vector3 operator *(Quaternion rotation, Vector3 point)
        {
            float x2 = rotation.x * 2f, y2 = rotation.y * 2f, z2 = rotation.z * 2f;
            float xx = rotation.x * x2, yy = rotation.y * y2, zz = rotation.z * z2;
            float xy = rotation.x * y2, xz = rotation.x * z2, yz = rotation.y * z2;
            float wx = rotation.w * x2, wy = rotation.w * y2, wz = rotation.w * z2;
            Vector3 res;
            res.x = (1f - (yy + zz)) * point.x + (xy - wz) * point.y + (xz + wy) * point.z;
            res.y = (xy + wz) * point.x + (1f - (xx + zz)) * point.y + (yz - wx) * point.z;
            res.z = (xz - wy) * point.x + (yz + wx) * point.y + (1f - (xx + yy)) * point.z;
            return res;
        }

        public static bool operator ==(Quaternion lhs, Quaternion rhs) { return IsEqualUsingDot(Dot(lhs, rhs)); }
        public static bool operator !=(Quaternion lhs, Quaternion rhs) { return !(lhs == rhs); }

        public override bool Equals(object other) { return other is Quaternion && Equals((Quaternion)other); }
        public bool Equals(Quaternion other) { return x.Equals(other.x) && y.Equals(other.y) && z.Equals(other.z) && w.Equals(other.w); }
        public override int GetHashCode() { return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (z.GetHashCode() >> 2) ^ (w.GetHashCode() >> 1); }

        public override string ToString() { return ToString("F1"); }

        public string ToString(string format)
        {
            return "(" + Mathf.FormatFloat(x, format) + ", " + Mathf.FormatFloat(y, format) + ", " + Mathf.FormatFloat(z, format) + ", " + Mathf.FormatFloat(w, format) + ")";
        }
    }
}
