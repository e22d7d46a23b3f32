using System;
using System.IO;
using UnityEngine;

/// <summary>
/// The start: loads the game layout (or the sandbox) and plays it on typed commands from standard
/// input, one a line, until the input ends or the game quits.
/// </summary>
public static class Program {
	public static int Main(string[] args) {
		bool sandbox = false;
		BuildControlValues.TargetPlatform platform = BuildControlValues.TargetPlatform.PC;
		for (int i = 0; i < args.Length; i++) {
			if (args[i] == "sandbox") {
				sandbox = true;
			} else if (args[i] == "--platform" && i + 1 < args.Length && Enum.TryParse(args[i + 1], out platform)) {
				i++;
			} else {
				Console.Error.WriteLine("usage: start [sandbox] [--platform " + string.Join("|", Enum.GetNames(typeof(BuildControlValues.TargetPlatform))) + "]");
				return 2;
			}
		}
		if (sandbox) {
			Engine.Load(SandboxLayout.Build);
		} else {
			Engine.Load(() => GameLayout.Build(platform));
		}
		string line;
		while (!Engine.QuitRequested && (line = Console.ReadLine()) != null) {
			Commands.Run(line, Console.Out);
		}
		return 0;
	}
}
