/*
 * Starts the audio source on enable and stops it on disable. Each frame its volume rises at
 * VolumeRise per second up to VolumeMax while the car is grounded with yaw between the two limits,
 * and otherwise falls at VolumeDecay per second down to 0.
 */
using UnityEngine;

public class SFXDriftNoise : MonoBehaviour {
	
	public Transform _playerTrans;
    public GroundSensor _groundSensor;
    public float VolumeMax = 0.2f;
    public float VolumeRise = 0.75f;
    public float VolumeDecay = 0.4f;
    public float minCarRotationForDriftNoise = 20.0f;
    public float maxCarRotationForDriftNoise = 340.0f;
	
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
		if (_groundSensor.IsTouchingGround)
		{
			if (_playerTrans.localEulerAngles.y >= minCarRotationForDriftNoise && _playerTrans.localEulerAngles.y <= maxCarRotationForDriftNoise)
			{
				// At 0.75 per second with 0.1-second frames, the volume climbs 0.075 per frame, so
				// from 0 it reaches the 0.2 cap on the third frame.
				audio.volume += VolumeRise * MyTime.DeltaTime;
				if (audio.volume > VolumeMax)
				{
					audio.volume = VolumeMax;
				}
			}
			else  
			{
				audio.volume -= VolumeDecay * MyTime.DeltaTime;
				if (audio.volume < 0.0f)
				{
					audio.volume = 0.0f;
				}
			}
		}
		else 
		{
            audio.volume -= VolumeDecay * MyTime.DeltaTime;
            if (audio.volume < 0.0f)
			{
				audio.volume = 0.0f;
			}
		}		
	}

}
