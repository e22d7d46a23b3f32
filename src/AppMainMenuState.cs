/*
 * Polls button flags in the shared data store each frame and turns the first one found into a
 * command. ProcessInput then starts an app state transition or resets saved progress. A flag is
 * cleared as it is read, so each press acts once. On enable, the camera's speed factor is set so
 * the menu uses the wide field of view.
 */
using UnityEngine;

public class AppMainMenuState : MonoBehaviour {
	public CamFOVSpeedAdjustmentScript _camFOVAdjust;
	private enum InputCommand {
		Play,
		Tutorial,
		Shop,
		Challenge,
		Achievements,
		Options,
		DebugInitialize,
		Quit,
		None
	}
	
	/// <summary>
	/// These strings must match keys listed in DataSharepoint's bool key array; otherwise GetBool
	/// logs and returns false, and the button never fires.
	/// </summary>
	private string playButtonDataKey = "play";
	private string tutorialButtonDataKey = "tutorial";
	private string shopButtonDataKey = "shop";
	private string achieveButtonDataKey = "achieve";
	private string optionsButtonDataKey = "options";
	private string quitButtonDataKey = "quit";
	private string resetDataButtonDataKey = "resetData";
	
	void OnEnable() {
		// With the camera script's default fields (15 and 35), a speed of 50 is past the top of
		// the range, so the field of view eases toward its maximum.
		_camFOVAdjust.SetSpeedFactor(50f);
	}
	
	void Update() {
		ProcessInput(GetInput());
	}
	
	/// <summary>
	/// The checks run in a fixed order and only one command is returned per frame; other raised
	/// flags stay set and are handled on later frames.
	/// </summary>
	private InputCommand GetInput() {
		if (DataSharepoint.Instance.GetBool(playButtonDataKey)) {
			DataSharepoint.Instance.SetBool(playButtonDataKey, false);
			// Play is routed to the tutorial until TutorialCompleted is non-zero.
			if (AchievementManager.Instance.TutorialCompleted != 0) {
				return InputCommand.Play;
			}
			return InputCommand.Tutorial;
		}
		else if (DataSharepoint.Instance.GetBool(tutorialButtonDataKey)) {
			DataSharepoint.Instance.SetBool(tutorialButtonDataKey, false);
			return InputCommand.Tutorial;
		}
		else if (DataSharepoint.Instance.GetBool(shopButtonDataKey)) {
			DataSharepoint.Instance.SetBool(shopButtonDataKey, false);
			return InputCommand.Shop;
		}
		else if (DataSharepoint.Instance.GetBool(achieveButtonDataKey)) {
			DataSharepoint.Instance.SetBool(achieveButtonDataKey, false);
			return InputCommand.Achievements;
		}
		else if (DataSharepoint.Instance.GetBool(optionsButtonDataKey)) {
			DataSharepoint.Instance.SetBool(optionsButtonDataKey, false);
			return InputCommand.Options;
		}
		else if (DataSharepoint.Instance.GetBool(quitButtonDataKey)) {
			DataSharepoint.Instance.SetBool(quitButtonDataKey, false);
			return InputCommand.Quit;
		}
		
		else if (DataSharepoint.Instance.GetBool(resetDataButtonDataKey)) {
			DataSharepoint.Instance.SetBool(resetDataButtonDataKey, false);
			return InputCommand.DebugInitialize;
		}
		
		return InputCommand.None;
	}
	
	private void ProcessInput(InputCommand command) {
		switch (command) {
			case InputCommand.Play:
				Debug.Log("play command recognized.");
				AppStateManager.Instance.TransitionToState(AppStateManager.StateName.TransitionToGameStart);
			break;
			case InputCommand.Tutorial:
				Debug.Log("play-from-tutorial command recognized.");
				AppStateManager.Instance.TransitionToState(AppStateManager.StateName.TransitionToTutorial);
			break;
			
			case InputCommand.Quit:
				AppStateManager.Instance.TransitionToState(AppStateManager.StateName.Quitting);
			break;
			
			case InputCommand.Options:
				AppStateManager.Instance.TransitionToState(AppStateManager.StateName.OptionsScreen);
			break;
			
			case InputCommand.Challenge:
				Debug.Log("challenge mode coming soon.");
			break;
			
			case InputCommand.Shop:
				AppStateManager.Instance.TransitionToState(AppStateManager.StateName.ShopScreen);
			break;
			
			case InputCommand.Achievements:
				AppStateManager.Instance.TransitionToState(AppStateManager.StateName.AchievementScreen);
			break;
			
			case InputCommand.DebugInitialize:
				Debug.Log("debug: initialize playerPrefs.");
				// Prefs are reinitialised and then loaded back, so the in-memory achievement state
				// matches the reset values.
				AchievementManager.Instance.InitializePlayerPrefs();
				AchievementManager.Instance.LoadPlayerPrefs();
			break;
			
		}
	}
}
