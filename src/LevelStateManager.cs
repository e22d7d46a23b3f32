/*
 * Singleton wrapper over the generic state manager that names the level's states and passes each
 * name to the base transition as an integer.
 */
using UnityEngine;

public class LevelStateManager : StateManagerGeneric {
	public static LevelStateManager Instance;
	
	void Awake () {
		Instance = this;

		Initialize();
	}
	
	/// <summary>
	/// Order matters: each name's integer value (0, 1, 2) is what the base class receives.
	/// </summary>
	public enum StateName {
		Initializaing,
		Playing,
		Standby,		
	}
	public void TransitionToState(StateName newState) {
		base.TransitionToState((int)newState);
	}
}
