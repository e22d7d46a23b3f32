/*
 * When fired, switches the camera state machine to the configured state.
 */
using UnityEngine;

public class EventTriggerForTransitionCamState : EventTriggerGeneric {
	public CamStateManager.StateName newState;
	
    protected override void Fire() {
		CamStateManager.Instance.TransitionToState(newState);
    }
}
