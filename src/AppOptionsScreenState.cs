/*
 * Each frame reads the options screen's button flags or Escape and turns the first one found into
 * a command. Sound cycling reapplies the audio settings. Colour cycling is capped by the purchased
 * colour upgrade and updates the car mesh. Leaving saves prefs before returning to the main menu.
 */
using UnityEngine;

public class AppOptionsScreenState : MonoBehaviour {
	public CarMeshManager _carMeshMgr;
	
	private enum InputCommand {
		Back,
		CycleSound,
		CycleColors,
		CycleAds,
		None
	}
	
	private string optionSoundsButtonDataKey = "optionSounds";
	private string optionCarColorsButtonDataKey = "optionCarColors";
	private string optionDisableAdsButtonDataKey = "optionDisableAds";
	private string optionBackButtonDataKey = "optionBack";
	
	void Update() {
		ProcessInput(GetInput());
	}
	
	private InputCommand GetInput() {
		if (DataSharepoint.Instance.GetBool(optionSoundsButtonDataKey)) {
			DataSharepoint.Instance.SetBool(optionSoundsButtonDataKey, false);
			return InputCommand.CycleSound;
		}
		
		if (DataSharepoint.Instance.GetBool(optionCarColorsButtonDataKey)) {
			DataSharepoint.Instance.SetBool(optionCarColorsButtonDataKey, false);
			return InputCommand.CycleColors;
		}
		
		// Escape alone clears an already false flag, which is harmless.
		if (DataSharepoint.Instance.GetBool(optionBackButtonDataKey) || Input.GetKeyDown(KeyCode.Escape)) {
			DataSharepoint.Instance.SetBool(optionBackButtonDataKey, false);
			return InputCommand.Back;
		}
		
		return InputCommand.None;
	}
	
	private void ProcessInput(InputCommand command) {
		switch (command) {
		case InputCommand.Back:
			// Prefs are saved before the transition, so cycled options persist.
			AchievementManager.Instance.SavePlayerPrefs();
			AppStateManager.Instance.TransitionToState(AppStateManager.StateName.MainMenu);
			break;
		case InputCommand.CycleSound:
			AchievementManager.Instance.CycleOptionUp(AchievementManager.Option.EnableSounds);
			SoundSettingsRENLABEX.Instance.ApplyEnableSounds();
			break;
		case InputCommand.CycleColors:
			// Maps the CarColors upgrade level to the ceiling passed to CycleOptionUp: level 2
			// gives 3, level 3 gives 5, and any other level, such as 0 or 1, gives 1.
			int curOption = AchievementManager.Instance.GetUpgradeLevel(AchievementManager.Upgrade.CarColors);
			int ceiling = 1;
			switch (curOption) {
				case 2: ceiling = 3; break;
				case 3: ceiling = 5; break;
			}
			AchievementManager.Instance.CycleOptionUp(AchievementManager.Option.CarColor, ceiling);
			// The mesh is reselected from the stored option, so the new colour shows at once.
			_carMeshMgr.SelectMesh(AchievementManager.Instance.GetOptionLevel(AchievementManager.Option.CarColor));
			break;
		}
	}
}
