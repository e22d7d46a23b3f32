/*
 * Fire emits a particle burst from this object's particle system, 300 by default or a given count.
 */
using UnityEngine;

public class ManualTriggerForParticleSystemEmit : MonoBehaviour {

	public int NumberOfParticlesToEmit = 300;
	public void Fire(){
		particleSystem.Emit(NumberOfParticlesToEmit);
	}
	public void Fire(int numberOfParticles){
		particleSystem.Emit (numberOfParticles);
	}
}
