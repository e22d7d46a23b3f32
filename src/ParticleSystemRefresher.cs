/*
 * Mirrors this component's enabled state onto another object that uses the legacy particle
 * emitter. Enabling activates that object and starts emission; disabling stops emission, clears
 * the live particles and deactivates it.
 */
using UnityEngine;

public class ParticleSystemRefresher : MonoBehaviour {
	
	public GameObject ParticleSystemGO;
	
	void OnEnable()
	{
		ActivateParticleSystem(true);
	}
	
	void OnDisable()
	{
		ActivateParticleSystem(false);
	}
	
	void ActivateParticleSystem(bool activate)
	{
		if (activate) 
		{
			ParticleSystemGO.SetActive(true);
			ParticleSystemGO.particleEmitter.emit = true;
		}
		else 
		{
			ParticleSystemGO.particleEmitter.emit = false;
			ParticleSystemGO.particleEmitter.ClearParticles();
			ParticleSystemGO.SetActive(false);
		}
	}
}
