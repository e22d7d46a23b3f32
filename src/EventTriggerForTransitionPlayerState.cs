/*
 * Fire asks the static player state manager instance to switch to newState.
 */
using UnityEngine;

public class EventTriggerForTransitionPlayerState : EventTriggerGeneric {
	
	public PlayerStateManager.StateName newState;

    protected override void Fire()
	{			
		PlayerStateManager.Instance.TransitionToState(newState);
	}
}
