/*
 * On start, builds the first set of level segments and then moves the level state machine to
 * Standby.
 */
using UnityEngine;

public class LevelManagerInitializingState : MonoBehaviour {
	
	void Start () {
		LevelManager.Instance.GenerateLevelSegments();
		LevelStateManager.Instance.TransitionToState(LevelStateManager.StateName.Standby);
	}
}
