// Stand-in for UnityEngine.Input and KeyCode: key and mouse state fed by the start's typed
// commands (Press, Hold, MoveMouse) instead of a keyboard.
using System.Collections.Generic;

namespace UnityEngine {
	public enum KeyCode {
		None, A, D, E, F, O, P, Q, S, W, X, Z,
		UpArrow, DownArrow, LeftArrow, RightArrow,
		Return, KeypadEnter, Escape, Mouse0
	}

	public static class Input {
		static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();
		static readonly Dictionary<KeyCode, float> heldUntil = new Dictionary<KeyCode, float>();
		public static Vector3 mousePosition { get; private set; }

		public static bool GetKeyDown(KeyCode key) {
			return down.Contains(key);
		}

		public static bool GetKey(KeyCode key) {
			return down.Contains(key) || (heldUntil.TryGetValue(key, out float until) && Time.realtimeSinceStartup <= until + 0.0001f);
		}

		/// <summary>The key goes down for the next frame.</summary>
		public static void Press(KeyCode key) {
			down.Add(key);
		}

		/// <summary>The key goes down for the next frame and stays held for so many seconds.</summary>
		public static void Hold(KeyCode key, float seconds) {
			down.Add(key);
			heldUntil[key] = Time.realtimeSinceStartup + seconds;
		}

		public static void MoveMouse(float x, float y) {
			mousePosition = new Vector3(x, y, 0f);
		}

		internal static void EndFrame() {
			down.Clear();
		}

		internal static void Reset() {
			down.Clear();
			heldUntil.Clear();
			mousePosition = Vector3.zero;
		}
	}
}
