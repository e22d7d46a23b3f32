/*
 * Reads input while the game is paused and raises an EventManager event to resume, restart or
 * return to the menu. Leaving the run, by restarting or quitting, first adds this game's points to
 * the app total and checks achievements; resuming does neither. On-screen button flags in
 * DataSharepoint are cleared as they are read.
 */
using UnityEngine;

public class GamePausedState : MonoBehaviour
{
	// variables
	
	public PlayerStateManager _playerStateMgr;
	
	public string PausedContinueButtonDataKey = "pausedContinue";
	public string PausedRestartButtonDataKey = "pausedRestart";
	public string PausedQuitButtonDataKey = "pausedQuit";

	// data structures
	public enum InputCommand
	{
		RestartGameFromBeginning,
		ExitToMainMenu,
		ContinueCurrentGame,
		None,
	}
	
	public void Update()
	{
		ProcessInput(GetInput());
	}

	/// <summary>
	/// Priority is continue, then restart, then quit. Restart can be reached only through its
	/// button flag.
	/// </summary>
	private InputCommand GetInput()
	{
		if (DataSharepoint.Instance.GetBool(PausedContinueButtonDataKey) ||
			Input.GetKeyDown(KeyCode.W) ||
			Input.GetKeyDown(KeyCode.UpArrow) ||
			Input.GetKeyDown(KeyCode.Return) ||
			Input.GetKeyDown(KeyCode.KeypadEnter) )
		{
			DataSharepoint.Instance.SetBool(PausedContinueButtonDataKey, false);
			return InputCommand.ContinueCurrentGame;
		}
		
		else if (DataSharepoint.Instance.GetBool(PausedRestartButtonDataKey))
		{
			DataSharepoint.Instance.SetBool(PausedRestartButtonDataKey, false);
			return InputCommand.RestartGameFromBeginning;
		}
		
		else if (DataSharepoint.Instance.GetBool(PausedQuitButtonDataKey) ||
			Input.GetKeyDown(KeyCode.S) ||
			Input.GetKeyDown(KeyCode.DownArrow) ||
			Input.GetKeyDown(KeyCode.Escape) )
		{
			DataSharepoint.Instance.SetBool(PausedQuitButtonDataKey, false);
			return InputCommand.ExitToMainMenu;
		}
		
		return InputCommand.None;
	}
	
	private void ProcessInput(InputCommand command)
	{
		switch(command)
		{
			case InputCommand.ContinueCurrentGame:
			
				EventManager.InvokeGamePlayFromPaused();
				
				break;
			
			case InputCommand.ExitToMainMenu:
			
				// Banks this game's points and awards achievements before raising the event, as
				// GameOverState does when it is enabled.
				SessionPointsToAppPointsRENLABEX.Instance.AccumulateSessionPointsToMainAppPoints();
				AwardAchievements();
			
				EventManager.InvokeGameExitToMainMenu();
			
				break;
				
			case InputCommand.RestartGameFromBeginning:
			
				SessionPointsToAppPointsRENLABEX.Instance.AccumulateSessionPointsToMainAppPoints();
				AwardAchievements();
				
				EventManager.InvokeGameStartFromBeginning();
				
				break;
		}
		
	}
	
	/// <summary>
	/// Runs the same four achievement checks as GameOverState, but ignores the results and shares
	/// no flag. Only the full paid release checks them.
	/// </summary>
	private void AwardAchievements()
	{
		if (BuildControlValues.Instance.ReleaseVersion == BuildControlValues.ReleaseVersionType.FullPaid)
		{
			AchievementCheckRENLABEX.Instance.AwardAchievements(AchievementCheckRENLABEX.Achievements.InterstateHauler);
			AchievementCheckRENLABEX.Instance.AwardAchievements(AchievementCheckRENLABEX.Achievements.LoneRoadSurvivor);
			AchievementCheckRENLABEX.Instance.AwardAchievements(AchievementCheckRENLABEX.Achievements.GetawayDriver);
			AchievementCheckRENLABEX.Instance.AwardAchievements(AchievementCheckRENLABEX.Achievements.KingOfTheRoad);
		}
	}

}
