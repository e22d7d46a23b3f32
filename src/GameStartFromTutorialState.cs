/*
 * Starts a new game at the tutorial. Enabling resets game state, sets the distance to the tutorial
 * value and clears the tutorial message. Disabling builds the tutorial level segments and starts
 * play.
 */
using UnityEngine;

public class GameStartFromTutorialState : MonoBehaviour
{
	public PlayerStateManager _playerStateMgr;
	
	/// <summary>
	/// Mesh set indices 0 and 1 are built as the first segments of the tutorial.
	/// </summary>
	private int[] indicesOfGameTutorialLevels = new int[2] {0,1};
	
	private void OnEnable()
	{
		GameManager.Instance.ResetGameVariablesToNewInfinityModeGame();
		
		ResetGameVariablesToTutorialStart();
		
		TutorialMessageRENLABEX.Instance.ResetCurrentTutorialMessage();
	}
	
	private void OnDisable()
	{
		ResetLevelVariablesToTutorialStart();
	}
	
	private void ResetGameVariablesToTutorialStart()
	{
		// set distanceRENLABEX
		DistanceRENLABEX.Instance.SetDistanceTravelledThisGameToTutorialValue();
		
		// reset lanes shifted
		GameManager.Instance.ResetLaneShiftCount();
		GameManager.Instance.ResetGrazeCount();
}

	private void ResetLevelVariablesToTutorialStart()
	{
		// populate level pool
		LevelManager.Instance.GenerateLevelSegments(indicesOfGameTutorialLevels);
		
		// player layoutting
		LevelStateManager.Instance.TransitionToState(LevelStateManager.StateName.Playing);
	}
}
