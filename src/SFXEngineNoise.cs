/*
 * Starts the engine sound on enable and stops it on disable. Each frame it sets the pitch from
 * MyScript.SFXScale, passing the scroll velocity with an argument range of 15 to 50 and an effect
 * range of 0.95 to 3.0, then lowers the pitch by 0.1 while the car is airborne.
 */
using UnityEngine;

public class SFXEngineNoise : MonoBehaviour {
	
	public GroundSensor _groundSensor;
	private readonly float PitchEffectMin = 0.95f;
	private readonly float PitchEffectMax = 3.0f;
	private readonly float PitchArgMin = 15.0f;
	private readonly float PitchArgMax = 50.0f;
	private readonly float PitchDownStepForMidAir = 0.1f;
	
	void OnEnable() 
	{
		audio.Play();
	}
	
	void OnDisable() 
	{
		audio.Stop();
	}
	
	void Update() 
	{
		AdjustSound();
	}

	void AdjustSound() 
	{
        audio.pitch = MyScript.SFXScale(GameManager.Instance.ScrollVelocity, PitchArgMin, PitchArgMax, PitchEffectMin, PitchEffectMax);
		
		if (_groundSensor.IsTouchingGround == false) 
		{
			audio.pitch -= PitchDownStepForMidAir;
		}
	}
}
