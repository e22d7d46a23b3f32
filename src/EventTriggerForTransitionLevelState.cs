/*
 * When fired, asks the level state manager to switch to whichever state is set in newState.
 */
using UnityEngine;

public class EventTriggerForTransitionLevelState : EventTriggerGeneric {
	public LevelStateManager.StateName newState;
	
	protected override void Fire () {
		LevelStateManager.Instance.TransitionToState(newState);
	}
}
