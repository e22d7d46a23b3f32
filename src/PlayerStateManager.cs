/*
 * Stores the instance that ran Awake last as a static and casts the named states to ints for the
 * base manager: Initializing 0, Playing 1, Dead 2, Standby 3.
 */
using UnityEngine;

public class PlayerStateManager : StateManagerGeneric {

    public enum StateName { Initializing, Playing, Dead, Standby };
    public static PlayerStateManager Instance;
	
	void Awake() 
	{
		Instance = this;
	}

    public void TransitionToState(StateName newState)
    {
        base.TransitionToState((int)newState);
    }
}
