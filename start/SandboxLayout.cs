using UnityEngine;

/// <summary>
/// Creates the objects for the test scripts of src/.
/// </summary>
public static class SandboxLayout {
	public static void Build() {
	}
}
