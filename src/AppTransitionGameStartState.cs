using UnityEngine;

public class AppTransitionGameStartState : MonoBehaviour {
	/// <summary>
	/// Entering this state runs no code of its own.
	/// </summary>
	void OnEnable() {
	}
}
