using UnityEngine;

public class CamStateManager : StateManagerGeneric {
	// create the enum for possible states
	public enum StateName {
		OpeningShot,
		ThirdPerson,
		Overwatch,
		Standby,
		DeathShake
	}
	
	public static CamStateManager Instance;
	
	void Awake() {
		Instance = this;
	}
	// overloads the generic transition method so that it allows the enum type as param
	public void TransitionToState(StateName newState) {
		base.TransitionToState((int) newState);
	}
}
