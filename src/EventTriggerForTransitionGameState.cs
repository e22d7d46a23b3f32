/*
 * Requests a GameStateManager transition to newState each time the trigger fires.
 */
using UnityEngine;

public class EventTriggerForTransitionGameState : EventTriggerGeneric
{
    public GameStateManager.StateName newState;

    protected override void Fire()
    {
        GameStateManager.Instance.TransitionToState(newState);
    }
}
