/*
 * Asks the player state manager to switch to newState when this component is enabled, when it is
 * disabled, or both, as the two flags choose.
 */
using UnityEngine;

public class EnableTriggerForTransitionPlayerState : MonoBehaviour {
	
	public PlayerStateManager.StateName newState;
	public bool TransitionOnEnable;
	public bool TransitionOnDisable;

	void OnEnable()
	{
		if (TransitionOnEnable)
            Fire();
	}
	
	void OnDisable()
	{
		if (TransitionOnDisable)
            Fire();
	}
	
	void Fire()
	{			
		PlayerStateManager.Instance.TransitionToState(newState);
	}
}
