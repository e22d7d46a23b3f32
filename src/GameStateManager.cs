/*
 * Singleton game-state machine: Awake sets Instance and then calls Initialize, and each transition
 * passes the StateName's int value to the base class.
 */
using UnityEngine;

public class GameStateManager : StateManagerGeneric
{
	public static GameStateManager Instance;
	
	public enum StateName
	{
		
		GameOver,
		Paused,
		PausedForTutorial,
		Play,
		RestartFromCheckpoint,
		Standby,
		StartFromBeginning,
		StartFromTutorial
		
	}
	
	private void Awake()
	{
		Instance = this;
		this.Initialize();
	}

	public void TransitionToState(StateName newState)
	{
		base.TransitionToState((int)newState);
	}
	
}
