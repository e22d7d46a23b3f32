using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// One test's world: its own PlayerPrefs file, the engine's log captured, a layout loaded and
/// driven by typed commands, everything unloaded at the end.
/// </summary>
public sealed class Harness : IDisposable {
	public readonly string PrefsPath = Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid().ToString("N") + ".txt");
	readonly StringWriter log = new StringWriter();
	readonly TextWriter console = Console.Out;

	public Harness() {
		Engine.Unload();
		Environment.SetEnvironmentVariable("PLAYERPREFS", PrefsPath);
		Console.SetOut(log);
	}

	/// <summary>Everything printed so far: Debug.Log lines and command output.</summary>
	public string Log { get { return log.ToString(); } }

	public Harness Game(BuildControlValues.TargetPlatform platform = BuildControlValues.TargetPlatform.PC) {
		Engine.Load(() => GameLayout.Build(platform));
		return this;
	}

	/// <summary>Loads the game and runs its first frame, so every Start has run.</summary>
	public Harness Started(BuildControlValues.TargetPlatform platform = BuildControlValues.TargetPlatform.PC) {
		Game(platform);
		Engine.RunFrame();
		return this;
	}

	public Harness Sandbox() {
		Engine.Load(SandboxLayout.Build);
		return this;
	}

	public Harness Load(Action build) {
		Engine.Load(build);
		return this;
	}

	/// <summary>Runs typed commands, one a line, and returns what they printed.</summary>
	public string Run(params string[] lines) {
		StringWriter output = new StringWriter();
		foreach (string line in lines) {
			Commands.Run(line, output);
		}
		log.Write(output.ToString());
		return output.ToString();
	}

	/// <summary>Unloads and loads the game again, with the same PlayerPrefs file.</summary>
	public Harness Restart(BuildControlValues.TargetPlatform platform = BuildControlValues.TargetPlatform.PC) {
		Engine.Unload();
		return Game(platform);
	}

	public void Dispose() {
		Engine.Unload();
		Console.SetOut(console);
		Environment.SetEnvironmentVariable("PLAYERPREFS", null);
		File.Delete(PrefsPath);
	}
}
