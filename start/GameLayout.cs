using UnityEngine;

/// <summary>
/// Creates and wires the game's objects as the editor's scene would.
/// </summary>
public static class GameLayout {
	public static void Build(BuildControlValues.TargetPlatform platform) {
		GameObject build = new GameObject("Build");
		build.AddComponent<BuildControlValues>().ReleasePlatform = platform;
	}
}
