/*
 * Turns emission of the attached particle system on while the car is grounded and its local yaw
 * lies between MinCarRotationForFX and MaxCarRotationForFX, and turns it off otherwise. Enabling
 * or disabling the component also switches emission off.
 */
using UnityEngine;

public class DriftSmokeFX : MonoBehaviour {
	
	public Transform _playerTrans;
	public GroundSensor _groundSensor;
	public float MinCarRotationForFX = 20.0f;
    public float MaxCarRotationForFX = 340.0f;
	
	void Awake() 
	{
		if (particleSystem == null) 
		{
			Debug.Log("error - GO doesn't have a particle system attached.");
        }
	}
	
	void OnEnable()
	{
		if (particleSystem != null) 
		{
			particleSystem.enableEmission = false;
        }
	}
	
	void OnDisable()
	{
		if (particleSystem != null) 
		{
			particleSystem.enableEmission = false;
        }
	}
	
	void Update ()
	{
		AdjustFX();
	}
	
	void AdjustFX()
	{
		if (particleSystem == null) return;
		
		// With the defaults 20 and 340, yaw counts once it is turned 20 degrees or more either way
		// from 0: yaws of 25 and 330 emit, while 10 and 350 do not.
		if (_groundSensor.IsTouchingGround
			&& _playerTrans.localEulerAngles.y >= MinCarRotationForFX && _playerTrans.localEulerAngles.y <= MaxCarRotationForFX)
		{
            particleSystem.enableEmission = true;
		}
		else 
		{
			particleSystem.enableEmission = false;
		}
	}
	
}
