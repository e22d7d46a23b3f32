/*
 * Runs while the game-over screen is active. Each time it is enabled, it puts the level into
 * standby, adds this game's points to the app total, checks achievements, picks a new tip and
 * clears the tutorial message. It shows the retry button only when extra lives remain. Each frame
 * it turns a shared button flag or a key press into one command and raises the matching
 * EventManager event. Button flags are cleared as they are read, so one press yields one command.
 */
using UnityEngine;

public class GameOverState : MonoBehaviour
{
	public GameObject transitionScreenToContinueGame;
	public GameObject transitionScreenToNewGame;
	
	public GameObject RetryButton;
	
	public string GameOverContinueButtonDataKey = "gameOverContinue";
	public string GameOverRestartButtonDataKey = "gameOverRestart";
	public string GameOverQuitButtonDataKey = "gameOverQuit";
	
	/// <summary>
	/// Set to 1 when at least one achievement was awarded on this game over. Start registers it
	/// with DataSharepoint under achievementEarnedSharepointDataKey.
	/// </summary>
	private ReferableInt achievementEarnedThisLife = new ReferableInt(0);
	public string achievementEarnedSharepointDataKey = "achievementEarnedThisLife";
	
	public enum InputCommand
	{
		
		ContinueGame,
		RestartGame,
		ExitToMainMenu,
		None,
		
	}
	
	private void Start()
	{
		LinkSharepointData();
	}
	
	private void OnEnable()
	{
		LevelStateManager.Instance.TransitionToState(LevelStateManager.StateName.Standby);
		
		SessionPointsToAppPointsRENLABEX.Instance.AccumulateSessionPointsToMainAppPoints();
		
		AwardAchievement();
		
		TipManager.Instance.RandomizeCurrentTip();
		
		TutorialMessageRENLABEX.Instance.ResetCurrentTutorialMessage();
		
		if (GameManager.Instance.ExtraLivesRemainingThisSession.Data > 0)
		{
			RetryButton.SetActive(true);
		}
		else
		{
			RetryButton.SetActive(false);
		}
	}
	
	/// <summary>
	/// Resets the flag first so it describes only this game over. All four checks run even after
	/// one succeeds, so every earned achievement is awarded. In any other release version nothing
	/// is checked and the flag stays 0.
	/// </summary>
	private void AwardAchievement()
	{
		achievementEarnedThisLife.Data = 0;
		
		if (BuildControlValues.Instance.ReleaseVersion == BuildControlValues.ReleaseVersionType.FullPaid)
		{
			if (AchievementCheckRENLABEX.Instance.AwardAchievements(AchievementCheckRENLABEX.Achievements.InterstateHauler))
			{
				achievementEarnedThisLife.Data = 1;
			}
			
			if (AchievementCheckRENLABEX.Instance.AwardAchievements(AchievementCheckRENLABEX.Achievements.LoneRoadSurvivor))
			{
				achievementEarnedThisLife.Data = 1;
			}
			
			if (AchievementCheckRENLABEX.Instance.AwardAchievements(AchievementCheckRENLABEX.Achievements.GetawayDriver))
			{
				achievementEarnedThisLife.Data = 1;
			}
			
			if (AchievementCheckRENLABEX.Instance.AwardAchievements(AchievementCheckRENLABEX.Achievements.KingOfTheRoad))
			{
				achievementEarnedThisLife.Data = 1;
			}
		}
	}
	
	public void Update()
	{
		ProcessInput(GetInput());
	}
	
	/// <summary>
	/// Checked in priority order: continue, then restart, then quit. Only the first match is
	/// returned each frame, and restart has no keyboard shortcut.
	/// </summary>
	private InputCommand GetInput()
	{
		if ( DataSharepoint.Instance.GetBool(GameOverContinueButtonDataKey) ||
			 Input.GetKeyDown(KeyCode.W) ||
			 Input.GetKeyDown(KeyCode.UpArrow) ||
			 Input.GetKeyDown(KeyCode.Return) ||
			 Input.GetKeyDown(KeyCode.KeypadEnter) )
		{
			// The flag is cleared even when a key, not the button, triggered the command.
			DataSharepoint.Instance.SetBool(GameOverContinueButtonDataKey, false);
			return InputCommand.ContinueGame;
		}
		
		else if (DataSharepoint.Instance.GetBool(GameOverRestartButtonDataKey))
		{
			DataSharepoint.Instance.SetBool(GameOverRestartButtonDataKey, false);
			return InputCommand.RestartGame;
		}
		
		else if ( DataSharepoint.Instance.GetBool(GameOverQuitButtonDataKey) ||
			 Input.GetKeyDown(KeyCode.S) ||
			 Input.GetKeyDown(KeyCode.DownArrow) ||
			 Input.GetKeyDown(KeyCode.Escape) )
		{
			DataSharepoint.Instance.SetBool(GameOverQuitButtonDataKey, false);
			return InputCommand.ExitToMainMenu;
		}
		
		return InputCommand.None;
	}
	
	private void ProcessInput(InputCommand command)
	{
		switch (command)
		{

			case GameOverState.InputCommand.ExitToMainMenu:
			
				EventManager.InvokeGameExitToMainMenu();
				
			break;
		
			// Continue resumes from a checkpoint only while extra lives remain. Otherwise it
			// starts a new game, the same as Restart.
			case GameOverState.InputCommand.ContinueGame:
				
				if (GameManager.Instance.ExtraLivesRemainingThisSession.Data > 0)
				{
					EventManager.InvokeGameRestartFromCheckpoint();
				}
				else
				{
					EventManager.InvokeGameStartFromBeginning();
				}
				
			break;
			
			case GameOverState.InputCommand.RestartGame:
				
				EventManager.InvokeGameStartFromBeginning();
				
			break;
		}
		
	}

	private void LinkSharepointData()
	{
		DataSharepoint.Instance.SetReferableInt(achievementEarnedSharepointDataKey, achievementEarnedThisLife);
	}
	
}
