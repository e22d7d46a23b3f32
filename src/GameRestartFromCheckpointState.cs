/*
 * Restores a run from the last checkpoint. When enabled, it takes this game's points back out of
 * the app total, applies the checkpoint values, clears the life counters and combo, uses up an
 * extra life and stops camera shake. When disabled, it rebuilds the level segments around the
 * restored distance and puts the level into play.
 */
using UnityEngine;

public class GameRestartFromCheckpointState : MonoBehaviour
{
	public PlayerStateManager _playerStateMgr;
	public CamShakeScript _camShakeScript;
	
	private void OnEnable()
	{
		// Runs before the checkpoint data is applied, so it subtracts the points held at game
		// over.
		SessionPointsToAppPointsRENLABEX.Instance.SubtractSessionPointsFromMainAppPoints();
		
		SetGameVariablesToCheckpointValues();
	}

	private void OnDisable()
	{
		SetLevelVariablesToCheckpointValues();		
	}
	
	private void SetGameVariablesToCheckpointValues()
	{	
		// points, checkpoint, and distance are all part of the checkpoint renlabex
		CheckpointRENLABEX.Instance.UseCheckpointData();
		
		// reset distance travelled
		DistanceRENLABEX.Instance.ResetDistanceTravelledThisLife();
		
		// reset lanes shifted
		GameManager.Instance.ResetLaneShiftCount();
		GameManager.Instance.ResetGrazeCount();
		
		// reset combo data
		ComboRENLABEX.Instance.ResetCombo();
		
		// reset extra lives
		ExtraLivesRENLABEX.Instance.AttemptDecrementExtraLivesRemainingThisSession();
		
		// stop cam shake
		_camShakeScript.StopCameraShake();
	}
	
	private void SetLevelVariablesToCheckpointValues()
	{		
		// repopulate pool with proper sections and setup
		LevelManager.Instance.GenerateLevelSegments(CreateArrayForLevelSegmentGenerationAtLastCheckpoint(GameManager.Instance, LevelManager.Instance.GetLevelSegmentLength()));
		
		// player layoutting
		LevelStateManager.Instance.TransitionToState(LevelStateManager.StateName.Playing);
	}
	
	/// <summary>
	/// Builds three mesh set indices: one for the current segment and one for each of the next two,
	/// each step adding one segment length to the distance. Example: length 100 at distance 250
	/// gives the entries for segments 2, 3 and 4.
	/// </summary>
	private int[] CreateArrayForLevelSegmentGenerationAtLastCheckpoint(GameManager manager, float segmentLength)
	{
		int[] arrayToReturn = new int[3];
		
		arrayToReturn[0] = manager.GetLevelIndexToUseAtDistanceTravelledThisGame(manager.DistanceTravelledThisGame);
		arrayToReturn[1] = manager.GetLevelIndexToUseAtDistanceTravelledThisGame(manager.DistanceTravelledThisGame + segmentLength);
		arrayToReturn[2] = manager.GetLevelIndexToUseAtDistanceTravelledThisGame(manager.DistanceTravelledThisGame + segmentLength*2);
		
		return arrayToReturn;
	}
}
