/*
 * Each frame turns either the shared "achievementBack" flag or the Escape key into a Back command,
 * which sends the app to the main menu.
 */
using UnityEngine;

public class AppAchievementScreenState : MonoBehaviour {
	private string achievementBackButtonDataKey = "achievementBack";
	
	private enum InputCommand {
		Back,
		None
	}
	
	void Update() {
		ProcessInput(GetInput());
	}
	
	private InputCommand GetInput() {
		// The flag is cleared as it is read, so one press causes one transition.
		if (DataSharepoint.Instance.GetBool(achievementBackButtonDataKey) || Input.GetKeyDown(KeyCode.Escape)) {
			DataSharepoint.Instance.SetBool(achievementBackButtonDataKey, false);
			return InputCommand.Back;
		}
		
		return InputCommand.None;
	}
	
	private void ProcessInput(InputCommand command) {
		switch (command) {
			case InputCommand.Back:
				AppStateManager.Instance.TransitionToState(AppStateManager.StateName.MainMenu);
			break;
		}
	}
}
