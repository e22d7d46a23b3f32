using UnityEngine;

/// <summary>
/// this class keeps a gameobject from revolving beyond limits the user sets up from 
/// around it's X,Y,Z axis of rotation
/// </summary>
public class GOLimitRotation : MonoBehaviour {
	/// <summary>
	/// gameobject to point at the use wants to limit rotation for 
	/// </summary>
	public Transform GOBody;
	/// <summary>
	/// upper limit for individual axis set modestly high
	/// </summary>
	public Vector3 LimitHigh = new Vector3(20,20,20);
	/// <summary>
	///  lower limit for each axis, set modestly low by default
	/// </summary>
	public Vector3 LimitLow = new Vector3(340,340,340);

	/// <summary>
	/// Runs in LateUpdate so the clamp applies after Update code and animation have rotated the
	/// object this frame.
	/// </summary>
	public void LateUpdate ()
	{
		LimitRotate ();
	}
	/// <summary>
	/// this function pins angles around the axis 
	/// </summary>
	private void LimitRotate ()
	{
		//copy the localEular Angles (rotations)
		Vector3 GOBodyAngles = GOBody.localEulerAngles;
		//in the x direction
		if(GOBody.localEulerAngles.x > LimitHigh.x){
			//check for negative x rot.  (Euler angles never dip below 0.
			//unity converts them to positive, so when x is negative, it 
			//winds up translated into a "backwards" (actually the freck
			//state) revolve of about 345-360 degrees.
			if(GOBody.localEulerAngles.x <= 180.0f){
				// Example with defaults: 35 is above 20 and under 180, so it becomes 20.
				GOBodyAngles.x = LimitHigh.x;
			}
		}
		if(GOBody.localEulerAngles.x < LimitLow.x){
			if(GOBody.localEulerAngles.x > 180.0f){
				// Example with defaults: 300 (a tilt of -60) is under 340 and over 180, so it
				// becomes 340.
				GOBodyAngles.x = LimitLow.x;
			}
		}
		
		//Y
		if(GOBody.localEulerAngles.y > LimitHigh.y){
			if(GOBody.localEulerAngles.y <= 180.0f){
				GOBodyAngles.y = LimitHigh.y;
			}
		}
		if(GOBody.localEulerAngles.y < LimitLow.y){
			if(GOBody.localEulerAngles.y > 180.0f){
				GOBodyAngles.y = LimitLow.y;
			}
		}
		
		//Z
		if(GOBody.localEulerAngles.z > LimitHigh.z){
			if(GOBody.localEulerAngles.z <= 180.0f){
				GOBodyAngles.z = LimitHigh.z;
			}
		}
		if(GOBody.localEulerAngles.z < LimitLow.z){
			if(GOBody.localEulerAngles.z > 180.0f){
				GOBodyAngles.z = LimitLow.z;
			}
		}
		//send the clamped angles back to the Euler angles:
		GOBody.localEulerAngles = GOBodyAngles;
	}
}
