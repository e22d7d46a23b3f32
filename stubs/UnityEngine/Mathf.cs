// Stand-in for UnityEngine's Mathf: the float helpers the scripts call.
using System;

namespace UnityEngine {
	public static class Mathf {
		public const float PI = 3.14159274f;
		public const float Deg2Rad = 0.0174532924f;

		public static float Cos(float f) { return (float)Math.Cos(f); }
		public static float Tan(float f) { return (float)Math.Tan(f); }
		public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
		public static float Abs(float f) { return Math.Abs(f); }
		public static float Min(float a, float b) { return a < b ? a : b; }
		public static float Max(float a, float b) { return a > b ? a : b; }
		public static int CeilToInt(float f) { return (int)Math.Ceiling(f); }
		public static int FloorToInt(float f) { return (int)Math.Floor(f); }

		public static float Clamp(float value, float min, float max) {
			if (value < min) {
				value = min;
			} else if (value > max) {
				value = max;
			}
			return value;
		}
		public static float Clamp01(float value) { return Clamp(value, 0f, 1f); }

		public static float Lerp(float from, float to, float t) { return from + (to - from) * Clamp01(t); }
		/// <summary>Lerp the short way round: the difference is taken within -180 to 180 degrees.</summary>
		public static float LerpAngle(float from, float to, float t) {
			// A difference of exactly -180 stays -180 here and turns the negative way, where
			// Unity's LerpAngle wraps it to 180 and turns the positive way.
			float difference = (to - from) % 360f;
			if (difference > 180f) {
				difference -= 360f;
			} else if (difference < -180f) {
				difference += 360f;
			}
			return from + difference * Clamp01(t);
		}
	}
}
