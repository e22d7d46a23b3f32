using UnityEngine;

/// <summary>
/// This gameobject contains an event manager "EventTriggerGeneric" abstract class "EventTriggerForGOSetActive"
/// which is similar enough to ohter event triggers to warrrant thier all being derived from the same abstract class,
/// however it is specialized enough to require a disctinct implementation of the 
/// class "EventTriggerGeneric". It would be inconvenient to create a separate 
/// event trigger gameobject
/// for each of the possible / needed actions it could ever be called to provide.
/// For that reason, the original abstract class
/// spec called for a function slot called Fire(), which becomes overridden
/// here in the derived class to serve this specific gameobject's need to set
/// the active state for a host of possible gameobjects.  Drop this script
/// on an empty gameobject, pick a gameobject in the inspector panel, then
/// pick an event trigger from the possible list in the event trigger list,
/// and you'll run to the editor panel to pick a bool
/// choice to enable this particular 
/// gameobject to respond to events.  pick the enablement event trigger(s)
/// and select which gameobjects will get the on/off
/// value you have selected.  The "Enable" check box
/// is used to decide whether, for instance, the event triggered should activate
/// (turn on) the plugged in "targetGO" gameobject
/// </summary>
public class EventTriggerForGOSetActive : EventTriggerGeneric {
	/// <summary>
	/// Every slot needs a GameObject, or Fire throws at the first empty slot.
	/// </summary>
	public GameObject[] targetGO;
	/// <summary>
	/// One shared value for all targets; false deactivates each one of them.
	/// </summary>
	public bool enable;
	/// <summary>
	/// Called by the base class when the selected EventManager event is raised while this component
	/// is enabled.
	/// </summary>
	protected override void Fire()
	{
		foreach (GameObject go in targetGO) {
			// If this object is among the targets, turning it off unregisters it through OnDisable
			// during the loop.
			go.SetActive(enable);	
		}
	}
}
