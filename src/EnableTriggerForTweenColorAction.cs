using UnityEngine;

/// <summary>
/// This is the same gameobject used to drive your Tween Color functions.
/// It allows you to call Play or Reset of Tween Color in response to enablement.
/// you are required, however, to populate this script's slot for the tween
/// color script component.  However, you never need to polate the ActionOnEnable
/// or ActionOnDisable slots
/// </summary>
public class EnableTriggerForTweenColorAction : MonoBehaviour {
	/// <summary>
	/// the tweenColor driver script.  you can have multiple driver scripts on the same 
	/// gameobject so creating a persistent tween script that is attached to a tween gameobject
	/// allows you to keep your driver scripts id the same from project to project
	/// (if you call tween functions using a static call to driver function, and then
	/// assign a driver function such as this one to each driving gameobject, that driving
	/// gameobject is known as a "Tween Function Trigger Gameobject"
	/// </summary>
	public TweenColor tweenColorScript;
	/// <summary>
	/// Defaults to None, so leaving the slots unset does nothing and needs no tween script.
	/// </summary>
	public enum Action{
		None,
		Play,
		Reset,
		ResetThenPlay
	}
	public Action ActionOnEnable;
	public Action ActionOnDisable;
	
	void OnEnable(){
		PerformAction(ActionOnEnable);
	}
	void OnDisable(){
		PerformAction(ActionOnDisable);
	}
	/// <summary>
	/// Play and Reset both need tweenColorScript to be assigned; None never touches it.
	/// </summary>
	private void PerformAction(Action action){
		switch(action){
		case Action.Play:
			tweenColorScript.Play(true);
			break;
		case Action.Reset:
			tweenColorScript.Reset();
			break;
		case Action.ResetThenPlay:
			// Reset comes before Play so that each enable starts the colour tween from its
			// beginning.
			tweenColorScript.Reset();
			tweenColorScript.Play(true);
			break;
		}
	}
}
