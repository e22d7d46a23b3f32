// Stand-in for UnityEngine's Time, Debug, Application, Screen and PlayerPrefs: simulated time,
// logging to standard output, quitting, a 960 x 600 screen, and saved values kept in a file.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine {
	public static class Time {
		public static float deltaTime { get; internal set; }
		public static float time { get; private set; }
		public static float realtimeSinceStartup { get; private set; }
		public static int frameCount { get; private set; }
		public static float timeScale = 1f;

		internal static void BeginFrame(float frameTime) {
			frameCount++;
			deltaTime = frameTime * timeScale;
			time += deltaTime;
			realtimeSinceStartup += frameTime;
		}

		internal static void Reset() {
			time = 0f;
			deltaTime = 0f;
			frameCount = 0;
			timeScale = 1f;
		}
	}

	public static class Debug {
		public static void Log(object message) {
			Console.WriteLine(message);
		}

		public static void DrawRay(Vector3 start, Vector3 dir, Color color, float duration) {
		}
	}

	public static class Application {
		/// <summary>Ends the run after the current frame; saved values are written first.</summary>
		public static void Quit() {
			PlayerPrefs.Save();
			Engine.Quit();
		}
	}

	public static class Screen {
		public static int width { get { return 960; } }
		public static int height { get { return 600; } }
	}

	/// <summary>Values are kept in playerprefs.txt in the working folder, or in the file that the
	/// environment variable PLAYERPREFS names; read at first use, written by Save.</summary>
	public static class PlayerPrefs {
		static Dictionary<string, string> values;

		static string FilePath {
			get { return Environment.GetEnvironmentVariable("PLAYERPREFS") ?? "playerprefs.txt"; }
		}

		static Dictionary<string, string> Values {
			get {
				if (values != null) return values;
				values = new Dictionary<string, string>();
				if (File.Exists(FilePath)) {
					foreach (string line in File.ReadAllLines(FilePath)) {
						int tab = line.IndexOf('\t');
						if (tab > 0) values[line.Substring(0, tab)] = line.Substring(tab + 1).Replace("\\n", "\n");
					}
				}
				return values;
			}
		}

		internal static void Reset() {
			values = null;
		}

		public static int GetInt(string key) {
			return Values.TryGetValue(key, out string value) && int.TryParse(value, NumberStyles.Integer, CultureInfo.InvariantCulture, out int result) ? result : 0;
		}

		public static float GetFloat(string key) {
			return Values.TryGetValue(key, out string value) && float.TryParse(value, NumberStyles.Float, CultureInfo.InvariantCulture, out float result) ? result : 0f;
		}

		public static string GetString(string key) {
			return Values.TryGetValue(key, out string value) ? value : string.Empty;
		}

		public static void SetInt(string key, int value) { Values[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetFloat(string key, float value) { Values[key] = value.ToString("R", CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Values[key] = value ?? string.Empty; }

		public static void Save() {
			List<string> lines = new List<string>();
			foreach (KeyValuePair<string, string> pair in Values) lines.Add(pair.Key + "\t" + pair.Value.Replace("\n", "\\n"));
			File.WriteAllLines(FilePath, lines);
		}
	}
}
