// Stand-in for UnityEngine's Random: Unity's static random helpers, backed by one System.Random.
using System;

namespace UnityEngine {
	public static class Random {
		static readonly object sync = new object();
		static int currentSeed = Environment.TickCount;
		static System.Random rng = new System.Random(currentSeed);

		// Setting the seed restarts the sequence, so equal seeds give equal sequences.
		public static int seed {
			get { return currentSeed; }
			set { lock (sync) { currentSeed = value; rng = new System.Random(value); } }
		}

		// Uniform in [0, 1], both ends included.
		public static float value {
			get { lock (sync) { return rng.Next(0, (1 << 24) + 1) / (float)(1 << 24); } }
		}

		// Float range includes max.
		public static float Range(float min, float max) { return min + (max - min) * value; }

		// Int range excludes max; returns min when max <= min.
		public static int Range(int min, int max) {
			if (max <= min) {
				return min;
			}
			lock (sync) { return (int)(min + (long)(rng.NextDouble() * ((long)max - min))); }
		}

		public static Vector3 insideUnitSphere {
			get {
				lock (sync) {
					while (true) {
						Vector3 p = new Vector3((float)(rng.NextDouble() * 2 - 1), (float)(rng.NextDouble() * 2 - 1), (float)(rng.NextDouble() * 2 - 1));
						if (p.sqrMagnitude <= 1f) {
							return p;
						}
					}
				}
			}
		}

		public static Vector3 onUnitSphere {
			get {
				while (true) {
					Vector3 p = insideUnitSphere;
					float m = p.magnitude;
					if (m > 1e-4f) {
						return p / m;
					}
				}
			}
		}
	}
}
