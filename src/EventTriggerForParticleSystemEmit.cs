/*
 * Fire emits NumberOfParticlesToEmit particles at once from this object's particle system.
 */
using UnityEngine;

public class EventTriggerForParticleSystemEmit : EventTriggerGeneric {
	
	public int NumberOfParticlesToEmit = 300;

    protected override void Fire()
	{			
		particleSystem.Emit(NumberOfParticlesToEmit);
	}
}
