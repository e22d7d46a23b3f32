using UnityEngine;

public class AppTransitionToTutorialState : MonoBehaviour {
	/// <summary>
	/// Entering this state runs no code of its own.
	/// </summary>
	void OnEnable() {
	}
}
