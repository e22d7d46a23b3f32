// Stand-in for UnityEngine's Random: Range and insideUnitSphere, backed by one System.Random.
namespace UnityEngine {
	public static class Random {
		static readonly System.Random rng = new System.Random();

		/// <summary>The float range includes max.</summary>
		public static float Range(float min, float max) { return min + (max - min) * (float)rng.NextDouble(); }

		/// <summary>The int range excludes max; min when max is not above min.</summary>
		public static int Range(int min, int max) { return max <= min ? min : rng.Next(min, max); }

		/// <summary>A uniform point inside the unit sphere.</summary>
		public static Vector3 insideUnitSphere {
			get {
				while (true) {
					Vector3 p = new Vector3((float)(rng.NextDouble() * 2 - 1), (float)(rng.NextDouble() * 2 - 1), (float)(rng.NextDouble() * 2 - 1));
					if (p.sqrMagnitude <= 1f) {
						return p;
					}
				}
			}
		}
	}
}
