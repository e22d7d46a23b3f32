using UnityEngine;

/// <summary>
/// This gameobject contains an event manager "EventTriggerGeneric" abstract class "EventTriggerForParticleSystemPlay"
/// which is similar enough to ohter event triggers to warrrant thier all being derived from the same abstract class,
/// however it is specialized enough to require a disctinct implementation of the 
/// class "EventTriggerGeneric". It would be inconvenient to create a separate 
/// event trigger gameobject
/// for each of the possible / needed actions it could ever be called to provide.
/// For that reason, the original abstract class
/// spec called for a function slot called Fire(), which becomes overridden
/// here in the derived class to serve this specific gameobject's need to set
/// the play state for a host of possible particle systems.  Drop this script
/// on an empty gameobject, pick an particle system in the inspector panel, then
/// pick an event trigger from the possible list in the event trigger list,
/// and you'll run through the editor list to pick a bool from a list
/// of particle system choices to provide this particular 
/// gameobject with event response capability.  pick the enablement event trigger(s)
/// and select which particle systems will get the on 
/// value you have selected.  
/// </summary>
public class EventTriggerForParticleSystemPlay : EventTriggerGeneric {
	public ParticleSystem[] TargetParticleSystems;
	public enum ValidAction{
		Play,
		Pause,
		Stop,
		Clear
	}
	/// <summary>
	/// The actions run in list order, each one applied to every system before the next begins; an
	/// empty list does nothing.
	/// </summary>
	public ValidAction[] ActionList;
	
	protected override void Fire(){
		foreach(ValidAction action in ActionList){
			foreach(ParticleSystem ps in TargetParticleSystems){
				switch(action){
				case ValidAction.Play:
					ps.Play();
					break;
				case ValidAction.Pause:
					ps.Pause();
					break;
				case ValidAction.Stop:
					ps.Stop();
					// Stop before Clear leaves no particles; Clear before Stop can leave particles
					// already emitted in that frame.
					break;
				case ValidAction.Clear:
					ps.Clear();
					break;
				}
			}
		}
	}
}
