using UnityEngine;

/// <summary>
/// This is script you attach to the same gameobject you intend to
/// cause activation of other gameobjects.  For example, you might have a basic,
/// empty gameobject called "GameOverAnimation7".  The gameobject "GameOverAnimation7"
/// would have a child gameobject called "AnimationSetup", which in turn would have as siblings
/// gameobjects named "SmokeParticleSystem", "FirestarterParticleSystem", "ScoreBoard", and  "ActionButtons".
/// "SmokeParticleSystem", "FirestarterParticleSystem", "ScoreBoard", and  "ActionButtons" would all be set to
/// deactivated in the hierarchy, but each could be considered a distinct animation aspect of the game over sequence.
/// The "GameOverAnimation7" would also have a Tween Function driven animation that activates 2 seconds out from
/// the beginning of the game over sequence.  That tween animation is attached to the GameOverAnimation7 gameobject.
/// If you attach this script to GameOverAnimation7, you can plug in the "SmokeParticleSystem", "FirestarterParticleSystem", "ScoreBoard",
/// and  "ActionButtons" game objects into the inspector slots labeled "Target Game Objects For Activation".  If you
/// then select "Activate" for "Action On Enable" in the Inspector, then 2 seconds after the game over sequence
/// begins, the smoke, firestarter, scoreboard, and actionbuttons gameobjects will be activated and display on screen.
/// </summary>
public class EnableTriggerForGOSetActive : MonoBehaviour {
	
	/// <summary>
	/// Every slot needs a GameObject; an empty slot throws a null reference when Activate or
	/// Deactivate runs.
	/// </summary>
	public GameObject[] _gameObjectsForActivation;
	/// <summary>
	/// None is the first value, so a newly added component does nothing until an action is chosen.
	/// </summary>
	public enum Action{
		None,
		Activate,
		Deactivate
	}
	public Action ActionOnEnable;
	public Action ActionOnDisable;
	public Action ActionForManualCall;
	
	/// <summary>
	/// OnEnable also runs when the object first loads active, so ActionOnEnable fires at scene
	/// start as well.
	/// </summary>
	void OnEnable(){
		SetActivation(ActionOnEnable);
	}
	/// <summary>
	/// OnDisable also runs when the object is destroyed or the scene unloads, so ActionOnDisable
	/// can fire during teardown.
	/// </summary>
	void OnDisable(){
		SetActivation(ActionOnDisable);
	}
	/// <summary>
	/// Lets another script or a UI event apply a third action without toggling this object.
	/// </summary>
	public void ManualCall(){
		SetActivation(ActionForManualCall);
	}
	private void SetActivation(Action action){
		switch(action){
		case Action.Activate:
			foreach(GameObject go in _gameObjectsForActivation){
				go.SetActive(true);
			}
			break;
		case Action.Deactivate:
			foreach(GameObject go in _gameObjectsForActivation){
				go.SetActive(false);
			}
			break;
		}
	}
}
