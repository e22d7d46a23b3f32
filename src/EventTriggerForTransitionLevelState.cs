using UnityEngine;

public class EventTriggerForTransitionLevelState : EventTriggerGeneric {
	public LevelStateManager.StateName newState;
	
	public EventTriggerForTransitionLevelState() {
	}
	
	protected override void Fire () {
		LevelStateManager.Instance.TransitionToState(newState);
	}
}
