/*
 * Names the app-wide states for the inherited state machine; Awake publishes the singleton and
 * calls Initialize, and transitions pass the enum's integer value.
 */
using UnityEngine;

public class AppStateManager : StateManagerGeneric {

	public static AppStateManager Instance;

	public enum StateName{
		AchievementScreen,
		Launching,
		MainMenu,
		OptionsScreen,
		PlayFromGameStart,
		PlayFromTutorial,
		Quitting,
		ShopScreen,
		TransitionToGameStart,
		TransitionToTutorial
	}

	void Awake(){
		Instance = this;
		Initialize();
	}

	public void TransitionToState(StateName newState){
		TransitionToState((int)newState);
	}
}
