/*
 * Base for components that subscribe a Fire callback to one static EventManager event chosen in
 * the inspector, so subclasses only override Fire to say what happens when that event is raised.
 * OnEnable adds Fire to the chosen event and OnDisable removes it, so a component hears events
 * only while enabled and the static event keeps no reference to it once disabled. Both switches
 * map each TypesOfEvent value to the event of the same name and have to be kept in step: a case
 * added to one but not the other leaves a subscription behind or never makes one.
 */
using UnityEngine;

/// <summary>
/// This is an abstract class that serves as the framework for 
/// Event Trigger gameobjects.
/// Each event trigger gameobject derives from this class
/// to get standared behavior such as registration,
/// unregistration with the Event Manager.
/// it also calls the fire method at the right time. 
/// </summary>
/// 
public abstract class EventTriggerGeneric : MonoBehaviour {
	/// <summary>
	/// Read at both enable and disable, so it should stay the same while the component is enabled;
	/// otherwise OnDisable removes Fire from a different event than the one it was added to.
	/// </summary>
	public EventManager.TypesOfEvent EventToListenFor;
	/// <summary>
	/// Subscribing here rather than in Start means the object subscribes again each time it is
	/// re-enabled after a disable.
	/// </summary>
	private void OnEnable(){
		RegisterToEventManager();
	}
	private void OnDisable () {
		UnregisterFromEventManager();		
	}
	/// <summary>
	/// Subclasses override this and the base version only logs; because Fire is virtual, the
	/// delegate built from it here calls the subclass override.
	/// </summary>
	protected virtual void Fire(){
		Debug.Log("abstact fire");
	}
	private void RegisterToEventManager(){
		switch(EventToListenFor){
		case EventManager.TypesOfEvent.LeftSideCollided:
			EventManager.LeftSideCollided += Fire;
			break;
		case EventManager.TypesOfEvent.RightSideCollided:
			EventManager.RightSideCollided += Fire;
			break;
		case EventManager.TypesOfEvent.LaneSwitchLeft:
			EventManager.LaneSwitchLeft +=Fire;
			break;
		case EventManager.TypesOfEvent.LaneSwitchRight:
			EventManager.LaneSwitchRight +=Fire;
			break;
		case EventManager.TypesOfEvent.PointGot:
			EventManager.PointGot +=Fire;
			break;
		case EventManager.TypesOfEvent.PointLost:
			EventManager.PointLost +=Fire;
			break;
		case EventManager.TypesOfEvent.PlayerDied:
			EventManager.PlayerDied +=Fire;
			break;
		case EventManager.TypesOfEvent.GamePlayFromBeginningOrTutorial:
			EventManager.GamePlayFromBeginningOrTutorial +=Fire;
			break;
		case EventManager.TypesOfEvent.GamePlayFromPaused:
			EventManager.GamePlayFromPaused +=Fire;
			break;
		case EventManager.TypesOfEvent.GameStartFromBeginning:
			EventManager.GameStartFromBeginning +=Fire;
			break;
		case EventManager.TypesOfEvent.GameStartFromTutorial:
			EventManager.GameStartFromTutorial +=Fire;
			break;
		case EventManager.TypesOfEvent.GameRestartFromCheckpoint:
			EventManager.GameRestartFromCheckpoint +=Fire;
			break;
		case EventManager.TypesOfEvent.GameOver:
			EventManager.GameOver +=Fire;
			break;
		case EventManager.TypesOfEvent.GamePaused:
			EventManager.GamePaused +=Fire;
			break;
		case EventManager.TypesOfEvent.GamePausedForTutorial:
			EventManager.GamePausedForTutorial +=Fire;
			break;
		case EventManager.TypesOfEvent.GameExitToMainMenu:
			EventManager.GameExitToMainMenu +=Fire;
			break;
		case EventManager.TypesOfEvent.ShopPurchaseFailed:
			EventManager.ShopPurchaseFailed +=Fire;
			break;
		case EventManager.TypesOfEvent.ShopPurchaseSucceeded:
			EventManager.ShopPurchaseSucceeded +=Fire;
			break;
		case EventManager.TypesOfEvent.PointValueUp:
			EventManager.PointValueUp +=Fire;
			break;
		case EventManager.TypesOfEvent.CheckpointReached:
			EventManager.CheckpointReached +=Fire;
			break;
		// Any TypesOfEvent value not listed above only logs, and no subscription is made.
		default:
			Debug.Log ("None selected during Event Registration");
			break;
		}
	}
	/// <summary>
	/// Each method-group conversion makes a new delegate, but removal matches by target and method,
	/// so each -= here undoes the matching += from registration.
	/// </summary>
	private void UnregisterFromEventManager(){
		switch(EventToListenFor){
		case EventManager.TypesOfEvent.LeftSideCollided:
			EventManager.LeftSideCollided -= Fire;
			break;
		case EventManager.TypesOfEvent.RightSideCollided:
			EventManager.RightSideCollided -= Fire;
			break;
		case EventManager.TypesOfEvent.LaneSwitchLeft:
			EventManager.LaneSwitchLeft -=Fire;
			break;
		case EventManager.TypesOfEvent.LaneSwitchRight:
			EventManager.LaneSwitchRight -=Fire;
			break;
		case EventManager.TypesOfEvent.PointGot:
			EventManager.PointGot -=Fire;
			break;
		case EventManager.TypesOfEvent.PointLost:
			EventManager.PointLost -=Fire;
			break;
		case EventManager.TypesOfEvent.PlayerDied:
			EventManager.PlayerDied -=Fire;
			break;
		case EventManager.TypesOfEvent.GamePlayFromBeginningOrTutorial:
			EventManager.GamePlayFromBeginningOrTutorial -=Fire;
			break;
		case EventManager.TypesOfEvent.GamePlayFromPaused:
			EventManager.GamePlayFromPaused -=Fire;
			break;
		case EventManager.TypesOfEvent.GameStartFromBeginning:
			EventManager.GameStartFromBeginning -=Fire;
			break;
		case EventManager.TypesOfEvent.GameStartFromTutorial:
			EventManager.GameStartFromTutorial -=Fire;
			break;
		case EventManager.TypesOfEvent.GameRestartFromCheckpoint:
			EventManager.GameRestartFromCheckpoint -=Fire;
			break;
		case EventManager.TypesOfEvent.GameOver:
			EventManager.GameOver -=Fire;
			break;
		case EventManager.TypesOfEvent.GamePaused:
			EventManager.GamePaused -=Fire;
			break;
		case EventManager.TypesOfEvent.GamePausedForTutorial:
			EventManager.GamePausedForTutorial -=Fire;
			break;
		case EventManager.TypesOfEvent.GameExitToMainMenu:
			EventManager.GameExitToMainMenu -=Fire;
			break;
		case EventManager.TypesOfEvent.ShopPurchaseFailed:
			EventManager.ShopPurchaseFailed -=Fire;
			break;
		case EventManager.TypesOfEvent.ShopPurchaseSucceeded:
			EventManager.ShopPurchaseSucceeded -=Fire;
			break;
		case EventManager.TypesOfEvent.PointValueUp:
			EventManager.PointValueUp -=Fire;
			break;
		case EventManager.TypesOfEvent.CheckpointReached:
			EventManager.CheckpointReached -=Fire;
			break;
		// Mirrors the registration default: an unlisted value logs and removes nothing.
		default:
			Debug.Log ("None selected during Event Unregistration");
			break;
		}		
	}	
}
