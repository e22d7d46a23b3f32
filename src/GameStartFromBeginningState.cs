/*
 * Starts a new game past the tutorial. On enable it resets game-wide state and sets the distance
 * to its beginning value; on disable it builds the opening level segments and starts play.
 */
using UnityEngine;

public class GameStartFromBeginningState : MonoBehaviour
{
	public PlayerStateManager _playerStateMgr;
	
	/// <summary>
	/// Mesh set indices for the first level segments built when the game starts.
	/// </summary>
	private int[] indicesOfGameBeginningLevels = new int[2] {3,4};
	
	private void OnEnable()
	{
		GameManager.Instance.ResetGameVariablesToNewInfinityModeGame();
		
		ResetGameVariablesToBeginningState();
	}
	
	private void OnDisable()
	{
		ResetLevelVariablesToBeginningState();
	}
	
	private void ResetGameVariablesToBeginningState()
	{
		// set distanceRENLABEX to beginning value
		DistanceRENLABEX.Instance.SetDistanceTravelledThisGameToBeginningValue();
		
		// reset lanes shifted
		GameManager.Instance.ResetLaneShiftCount();
		GameManager.Instance.ResetGrazeCount();
	}
	
	private void ResetLevelVariablesToBeginningState()
	{
		// populate level pool
		LevelManager.Instance.GenerateLevelSegments(indicesOfGameBeginningLevels);
		
		// player layoutting
		LevelStateManager.Instance.TransitionToState(LevelStateManager.StateName.Playing);
	}
}
