/*
 * Drives one frame of play. It clears the tutorial scores as the tutorial ends and switches the
 * camera to third person past a fixed distance. It then advances the distance, saves checkpoints
 * and handles lane-change and pause input. Finally it updates speed, mesh set, combo decay, point
 * value and camera field of view. Speed, mesh set and point value are updated after the distance,
 * so they use this frame's value.
 */
using UnityEngine;

public class GamePlayingState : MonoBehaviour
{
	public CamFOVSpeedAdjustmentScript _camFOVadjust;

	private string gameplayOverlayPauseButtonDataKey = "gameplayOverlayPause";
	private string gameplayOverlayLeftButtonDataKey = "gameplayOverlayLeft";
	private string gameplayOverlayRightButtonDataKey = "gameplayOverlayRight";
	
	/// <summary>
	/// Once the distance this game reaches this value, the third-person camera state is requested
	/// again on every frame.
	/// </summary>
	private float distanceForCamShift = 6500f;

	// data structures
	private enum InputCommand
	{
		MoveLeft,
		MoveRight,
		Pause,
		None,
	}
	
	private void Update()
	{
		CheckIfStartOfMainGameAndResetVariables(GameManager.Instance.DistanceTravelledThisGame);
		
		if (GameManager.Instance.DistanceTravelledThisGame >= distanceForCamShift)
		{
			CamStateManager.Instance.TransitionToState(CamStateManager.StateName.ThirdPerson);
		}
		
		// compute distance travelled
		DistanceRENLABEX.Instance.ComputeDistranceTravelledSinceLastFrame();
		
		// save checkpoint data if needed
		CheckpointRENLABEX.Instance.SaveCheckpointData();
		
		// get input
		ProcessInput(GetInput());
		
		// process speed up
		GameManager.Instance.ProcessSpeedUp();
		
		// process level segment mesh set change
		GameManager.Instance.ProcessLevelSegmentMeshSetChange();
		
		// decay combo meter if needed
		ComboRENLABEX.Instance.DecayCombo();
		
		// process point value increase if needed
		PointValueRENLABEX.Instance.UpdatePointValue();
		
		// process field of view state
		_camFOVadjust.SetSpeedFactor(GameManager.Instance.ScrollVelocity);
		
	}
	
	private InputCommand GetInput()
	{
		// While MyTime.Paused is set, no input is read, so button flags stay set until it clears.
		if (MyTime.Paused)
		{
			return InputCommand.None;
		}
		
		else if (DataSharepoint.Instance.GetBool(gameplayOverlayPauseButtonDataKey) ||
			Input.GetKeyDown(KeyCode.W) ||
			Input.GetKeyDown(KeyCode.S) ||
			Input.GetKeyDown(KeyCode.UpArrow) ||
			Input.GetKeyDown(KeyCode.DownArrow) ||
			Input.GetKeyDown(KeyCode.Escape) ||
			Input.GetKeyDown(KeyCode.Return) ||
			Input.GetKeyDown(KeyCode.KeypadEnter) )
		{
			DataSharepoint.Instance.SetBool(gameplayOverlayPauseButtonDataKey, false);
			return InputCommand.Pause;
		}
		
		else if (DataSharepoint.Instance.GetBool(gameplayOverlayLeftButtonDataKey) ||
			Input.GetKeyDown(KeyCode.A) ||
			Input.GetKeyDown(KeyCode.LeftArrow))
		{
			DataSharepoint.Instance.SetBool(gameplayOverlayLeftButtonDataKey, false);
			
			return InputCommand.MoveLeft;
		}
		
		else if (DataSharepoint.Instance.GetBool(gameplayOverlayRightButtonDataKey) ||
			Input.GetKeyDown(KeyCode.D) ||
			Input.GetKeyDown(KeyCode.RightArrow))
		{
			DataSharepoint.Instance.SetBool(gameplayOverlayRightButtonDataKey, false);
			return InputCommand.MoveRight;
		}
		
		return InputCommand.None;
	}
	
	private void ProcessInput(InputCommand command)
	{
		switch(command)
		{
			case InputCommand.MoveLeft:
				
				// The lane shift is counted and the event raised only when LaneManager allows a
				// move in that direction, so a press toward the outer edge does nothing.
				if (LaneManager.Instance.IsAbleToMoveToPreviousLane())
				{
					GameManager.Instance.IncrementLaneShiftCount();
				
					EventManager.InvokeLaneSwitchLeft();
				}
			
				break;
			
			case InputCommand.MoveRight:
				
				if (LaneManager.Instance.IsAbleToMoveToNextLane())
				{
					GameManager.Instance.IncrementLaneShiftCount();
					
					EventManager.InvokeLaneSwitchRight();
				}
				
				break;
				
			case InputCommand.Pause:
			
				EventManager.InvokeGamePaused();
			
				break;
		}
		
	}
	
	/// <summary>
	/// Fires on every frame the distance lies in the open window 20 units below
	/// DistanceOfTutorialEnd, which is 699 to 719 with the default. The resets therefore repeat
	/// across those frames instead of happening once.
	/// </summary>
	private void CheckIfStartOfMainGameAndResetVariables(float distanceTravelled)
	{
		if (distanceTravelled < GameManager.Instance.DistanceOfTutorialEnd && distanceTravelled > GameManager.Instance.DistanceOfTutorialEnd - 20)
		{
			PointRENLABEX.Instance.ResetPointsThisGame(); // reset points, for main game
			
			DistanceRENLABEX.Instance.ResetDistanceTravelledThisLife(); // reset distance travelled, for main game
			
			GameManager.Instance.ResetLaneShiftCount(); // reset tutorial lane shift count
			
			GameManager.Instance.ResetGrazeCount(); // also, reset tutorial obstacle graze counts
		}
	}
}
