using UnityEngine;

/// <summary>
/// referable objects allow us to create typed pointer variables in 
/// inspectors, which get plugged into non-static slots.  The referred objet is then
/// also a non-static reference to an object that is a MonoBehaviour because
/// the inspector only provides us with these slots in non-static contexts.  This
/// is great because it allows scripted gameobjects to gain awareness of need for event publishing
/// and publish those events.  
/// to cache static information to event managers that happened in the past
/// which, given the state of transition that usually is going on between scenes
/// pretty much has to happen in order to create eventing structures and contracts
/// for use in properly arranged settings 
/// </summary>
public class ReferableString {
	/// <summary>
	/// Starts as an empty string rather than null, though the other constructor can still store
	/// null.
	/// </summary>
	public string Data=string.Empty;
	public ReferableString(){}
	public ReferableString(string initialValue){
		Data = initialValue;
	}
}
