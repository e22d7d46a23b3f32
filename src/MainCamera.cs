/*
 * Exposes the most recently awoken instance through a static field.
 */
using UnityEngine;

public class MainCamera : MonoBehaviour {
	public static MainCamera Instance;
	
	void Awake() {
		Instance = this;
	}
}
