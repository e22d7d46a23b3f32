using UnityEngine;

/// <summary>
/// This is the same gameobject you use to put in the time set pause int the controller rig.  for instance, you might
/// have a buff power up in a game that slows time when it runs out.  While the buff powerup is active, you can attach
/// this script to the same gameobject as the trigger.  Then you just set this script so that it passes a pause to the time controller
/// when it gets enabled.
/// </summary>
public class EnableTriggerForTimePause : MonoBehaviour {
	/// <summary>
	/// Defaults to None, so nothing is paused until an action is chosen.
	/// </summary>
	public enum Action{
		None,
		Pause,
		UnPause
	}
	public Action ActionOnEnable;
	public Action ActionOnDisable;
	
	/// <summary>
	/// Pause state lives in MyTime, so it stays as set after this object turns off unless
	/// ActionOnDisable sets it back.
	/// </summary>
	void OnEnable(){
		SetPauseState(ActionOnEnable);
	}
	void OnDisable(){
		SetPauseState(ActionOnDisable);
	}
	private void SetPauseState(Action action){
		switch(action){
		case Action.Pause:
			// Passes the requested pause state to MyTime.
			MyTime.SetPaused(true);
			break;
		case Action.UnPause:
			MyTime.SetPaused(false);
			break;
		}
	}
}
