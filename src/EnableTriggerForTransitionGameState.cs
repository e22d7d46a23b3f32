/*
 * Requests a GameStateManager transition to the chosen state when this object is enabled,
 * disabled, or both, depending on the two flags.
 */
using UnityEngine;

public class EnableTriggerForTransitionGameState : MonoBehaviour
{
    public GameStateManager.StateName newState;
    public bool TransitionOnEnable;
    public bool TransitionOnDisable;

    void OnEnable()
    {
        if (TransitionOnEnable)
        {
            Fire();
        }
    }

    void OnDisable()
    {
        if (TransitionOnDisable)
        {
            Fire();
        }
    }

    private void Fire()
    {
        GameStateManager.Instance.TransitionToState(newState);
    }
}
