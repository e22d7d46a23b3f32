/*
 * Component whose OnEnable does nothing, so enabling it adds no behaviour.
 */
using UnityEngine;

public class AppPlayFromTutorialState : MonoBehaviour {
	void OnEnable() {
	}
}
