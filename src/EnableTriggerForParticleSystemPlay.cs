/*
 * On enable and on disable, applies an inspector-chosen action to each listed particle system.
 */
using UnityEngine;
using System;

public class EnableTriggerForParticleSystemPlay : MonoBehaviour {
	public ParticleSystem[] TargetParticleSystems;
	public enum Action{
		Play,
		Pause,
		Stop,
		Clear,
		None
	}
	public Action ActionOnEnable;
	public Action ActionOnDisable;
	
	void OnEnable(){
		SetPauseState(ActionOnEnable);
	}
	void OnDisable(){
		SetPauseState(ActionOnDisable);
	}
	/// <summary>
	/// Also callable directly; None matches no case, so each system is left unchanged.
	/// </summary>
	public void SetPauseState(Action action){
		foreach(ParticleSystem ps in TargetParticleSystems){
			switch(action){
			case Action.Play:
				ps.Play();
				break;
			case Action.Pause:
				ps.Pause();
				break;
			case Action.Stop:
				ps.Stop();
				break;
			case Action.Clear:
				ps.Clear();
				break;
			}
		}
	}
}
