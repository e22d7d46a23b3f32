// Stand-in for UnityEngine's Quaternion: rotations in Unity's left-handed frame, Euler order Z, X, then Y.
using System;

namespace UnityEngine {
	public struct Quaternion {
		public float x;
		public float y;
		public float z;
		public float w;

		// Plain field assignment: the components are not normalized.
		public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }

		public static Quaternion identity { get { return new Quaternion(0f, 0f, 0f, 1f); } }

		// Angles in degrees, each in [0, 360). A zero quaternion reads as identity.
		public Vector3 eulerAngles {
			get {
				double qx, qy, qz, qw;
				if (!Unit(this, out qx, out qy, out qz, out qw)) {
					return Vector3.zero;
				}
				// Rotation matrix entries (R = Ry * Rx * Rz).
				double m00 = 1 - 2 * (qy * qy + qz * qz);
				double m02 = 2 * (qx * qz + qy * qw);
				double m10 = 2 * (qx * qy + qz * qw);
				double m11 = 1 - 2 * (qx * qx + qz * qz);
				double m12 = 2 * (qy * qz - qx * qw);
				double m20 = 2 * (qx * qz - qy * qw);
				double m22 = 1 - 2 * (qx * qx + qy * qy);
				double sx = Math.Max(-1.0, Math.Min(1.0, -m12));
				double ax = Math.Asin(sx), ay, az;
				if (Math.Abs(sx) < 0.9999999) {
					ay = Math.Atan2(m02, m22);
					az = Math.Atan2(m10, m11);
				} else {
					// Gimbal lock: put the whole yaw/roll into y.
					ay = Math.Atan2(-m20, m00);
					az = 0;
				}
				return new Vector3(Wrap(ax), Wrap(ay), Wrap(az));
			}
		}

		static float Wrap(double radians) {
			double d = radians * (180.0 / Math.PI) % 360.0 + 0.0;
			if (d < 0) {
				d += 360.0;
			}
			float f = (float)d;
			return f >= 360f ? 0f : f;
		}

		// Normalized components in double; false for a (near) zero quaternion.
		static bool Unit(Quaternion q, out double x, out double y, out double z, out double w) {
			double n = Math.Sqrt((double)q.x * q.x + (double)q.y * q.y + (double)q.z * q.z + (double)q.w * q.w);
			if (n < 1e-12) {
				x = y = z = 0; w = 1;
				return false;
			}
			x = q.x / n; y = q.y / n; z = q.z / n; w = q.w / n;
			return true;
		}

		static Quaternion Normalized(Quaternion q) {
			double x, y, z, w;
			Unit(q, out x, out y, out z, out w);
			return new Quaternion((float)x, (float)y, (float)z, (float)w);
		}

		public static Quaternion Euler(float x, float y, float z) {
			double hx = x * (Math.PI / 360.0), hy = y * (Math.PI / 360.0), hz = z * (Math.PI / 360.0);
			double sx = Math.Sin(hx), cx = Math.Cos(hx);
			double sy = Math.Sin(hy), cy = Math.Cos(hy);
			double sz = Math.Sin(hz), cz = Math.Cos(hz);
			// qY * qX * qZ
			return new Quaternion(
				(float)(cy * sx * cz + sy * cx * sz),
				(float)(sy * cx * cz - cy * sx * sz),
				(float)(cy * cx * sz - sy * sx * cz),
				(float)(cy * cx * cz + sy * sx * sz));
		}
		public static Quaternion Euler(Vector3 euler) { return Euler(euler.x, euler.y, euler.z); }

		/// <summary>
		/// Private here, as are Angle, Dot and SlerpUnclamped below, while Unity's Quaternion
		/// exposes all four publicly, so game code cannot call them on this stub.
		/// </summary>
		static Quaternion AngleAxis(float angle, Vector3 axis) {
			double n = Math.Sqrt((double)axis.x * axis.x + (double)axis.y * axis.y + (double)axis.z * axis.z);
			if (n < 1e-12) {
				return identity;
			}
			double h = angle * (Math.PI / 360.0);
			double s = Math.Sin(h) / n;
			return new Quaternion((float)(axis.x * s), (float)(axis.y * s), (float)(axis.z * s), (float)Math.Cos(h));
		}

		/// <summary>
		/// Unity also has a one-argument LookRotation whose upwards defaults to Vector3.up, and it
		/// logs a message for a zero forward vector; this stub has neither.
		/// </summary>
		public static Quaternion LookRotation(Vector3 forward, Vector3 upwards) {
			Vector3 f = forward.normalized;
			if (f == Vector3.zero) {
				return identity;
			}
			Vector3 r = Vector3.Cross(upwards, f);
			if (r.sqrMagnitude < 1e-12f) {
				// Looking along the up vector: no defined roll, take the shortest turn from forward.
				return FromToRotation(Vector3.forward, f);
			}
			r = r.normalized;
			Vector3 u = Vector3.Cross(f, r);
			return FromBasis(r, u, f);
		}

		// Columns of the rotation matrix: images of right, up and forward.
		static Quaternion FromBasis(Vector3 X, Vector3 Y, Vector3 Z) {
			double m00 = X.x, m01 = Y.x, m02 = Z.x;
			double m10 = X.y, m11 = Y.y, m12 = Z.y;
			double m20 = X.z, m21 = Y.z, m22 = Z.z;
			double trace = m00 + m11 + m22, s, qx, qy, qz, qw;
			if (trace > 0) {
				s = Math.Sqrt(trace + 1.0) * 2;
				qw = s / 4; qx = (m21 - m12) / s; qy = (m02 - m20) / s; qz = (m10 - m01) / s;
			} else if (m00 > m11 && m00 > m22) {
				s = Math.Sqrt(1.0 + m00 - m11 - m22) * 2;
				qw = (m21 - m12) / s; qx = s / 4; qy = (m01 + m10) / s; qz = (m02 + m20) / s;
			} else if (m11 > m22) {
				s = Math.Sqrt(1.0 + m11 - m00 - m22) * 2;
				qw = (m02 - m20) / s; qx = (m01 + m10) / s; qy = s / 4; qz = (m12 + m21) / s;
			} else {
				s = Math.Sqrt(1.0 + m22 - m00 - m11) * 2;
				qw = (m10 - m01) / s; qx = (m02 + m20) / s; qy = (m12 + m21) / s; qz = s / 4;
			}
			return Normalized(new Quaternion((float)qx, (float)qy, (float)qz, (float)qw));
		}

		public static Quaternion FromToRotation(Vector3 fromDirection, Vector3 toDirection) {
			Vector3 a = fromDirection.normalized, b = toDirection.normalized;
			if (a == Vector3.zero || b == Vector3.zero) {
				return identity;
			}
			float d = Vector3.Dot(a, b);
			if (d >= 1f - 1e-6f) {
				return identity;
			}
			if (d <= -1f + 1e-6f) {
				// Opposite directions: half turn about any axis perpendicular to a.
				Vector3 axis = Vector3.Cross(Vector3.right, a);
				if (axis.sqrMagnitude < 1e-6f) {
					axis = Vector3.Cross(Vector3.up, a);
				}
				return AngleAxis(180f, axis);
			}
			Vector3 c = Vector3.Cross(a, b);
			return Normalized(new Quaternion(c.x, c.y, c.z, 1f + d));
		}

		public static Quaternion Inverse(Quaternion rotation) {
			float n = Dot(rotation, rotation);
			if (n < 1e-12f) {
				return identity;
			}
			return new Quaternion(-rotation.x / n, -rotation.y / n, -rotation.z / n, rotation.w / n);
		}

		static float Dot(Quaternion a, Quaternion b) { return a.x * b.x + a.y * b.y + a.z * b.z + a.w * b.w; }

		static float Angle(Quaternion a, Quaternion b) {
			float d = Dot(Normalized(a), Normalized(b));
			return (float)(Math.Acos(Math.Min(Math.Abs(d), 1f)) * 2.0 * (180.0 / Math.PI));
		}

		// Normalized linear interpolation along the shorter arc; t clamped to [0, 1].
		public static Quaternion Lerp(Quaternion from, Quaternion to, float t) {
			t = Mathf.Clamp01(t);
			float sign = Dot(from, to) < 0f ? -1f : 1f;
			return Normalized(new Quaternion(
				from.x + (sign * to.x - from.x) * t,
				from.y + (sign * to.y - from.y) * t,
				from.z + (sign * to.z - from.z) * t,
				from.w + (sign * to.w - from.w) * t));
		}

		static Quaternion SlerpUnclamped(Quaternion from, Quaternion to, float t) {
			double ax, ay, az, aw, bx, by, bz, bw;
			Unit(from, out ax, out ay, out az, out aw);
			Unit(to, out bx, out by, out bz, out bw);
			double d = ax * bx + ay * by + az * bz + aw * bw;
			if (d < 0) {
				d = -d; bx = -bx; by = -by; bz = -bz; bw = -bw;
			}
			double k0, k1;
			if (d > 0.9999995) {
				k0 = 1 - t; k1 = t;
			} else {
				double theta = Math.Acos(d), s = Math.Sin(theta);
				k0 = Math.Sin((1 - t) * theta) / s;
				k1 = Math.Sin(t * theta) / s;
			}
			return Normalized(new Quaternion((float)(k0 * ax + k1 * bx), (float)(k0 * ay + k1 * by),
				(float)(k0 * az + k1 * bz), (float)(k0 * aw + k1 * bw)));
		}

		// Turns from toward to by at most maxDegreesDelta degrees; lands exactly on to when within reach.
		public static Quaternion RotateTowards(Quaternion from, Quaternion to, float maxDegreesDelta) {
			float angle = Angle(from, to);
			if (angle == 0f) {
				return to;
			}
			float t = Math.Min(1f, maxDegreesDelta / angle);
			return t >= 1f ? to : SlerpUnclamped(from, to, t);
		}

		public static Quaternion operator *(Quaternion a, Quaternion b) {
			return new Quaternion(
				a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y,
				a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
				a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x,
				a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
		}

		// Rotates the point; the quaternion is normalized first, and a zero quaternion acts as identity.
		public static Vector3 operator *(Quaternion rotation, Vector3 point) {
			// Unity uses the components as given, so there a non-unit quaternion also scales the
			// point; here only the quaternion's direction counts.
			double qx, qy, qz, qw;
			if (!Unit(rotation, out qx, out qy, out qz, out qw)) {
				return point;
			}
			double px = point.x, py = point.y, pz = point.z;
			// v' = v + 2w(u x v) + 2u x (u x v)
			double tx = 2 * (qy * pz - qz * py);
			double ty = 2 * (qz * px - qx * pz);
			double tz = 2 * (qx * py - qy * px);
			return new Vector3(
				(float)(px + qw * tx + (qy * tz - qz * ty)),
				(float)(py + qw * ty + (qz * tx - qx * tz)),
				(float)(pz + qw * tz + (qx * ty - qy * tx)));
		}
	}
}
