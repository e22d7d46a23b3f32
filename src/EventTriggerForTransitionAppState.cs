/*
 * When the inherited trigger fires, moves the app to the state chosen in newState.
 */
using UnityEngine;

public class EventTriggerForTransitionAppState : EventTriggerGeneric {

	public AppStateManager.StateName newState;

	public EventTriggerForTransitionAppState() : base() {}
	
	protected override void Fire() {		
		AppStateManager.Instance.TransitionToState(newState);
	}
}
