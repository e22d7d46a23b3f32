using UnityEngine;

public class MyQuaternion {
	private MyQuaternion() {}
	
	
	/// <summary>
	/// Hack-A-Way
	/// RotateTo the Target at a step of speed deltaTime over Time.DeltaTime
	/// </summary>
	/// <returns>The lerp.</returns>
	/// <param name="obj">Object.</param>
	/// <param name="tgt">Target.</param>
	/// <param name="speed">Speed.</param>
	public static Quaternion RotateLerp (Transform obj, Vector3 tgt, float speed) {
		// Zero speed returns the current rotation without touching the transform.
		if (speed == 0) {
			return obj.rotation;
		}
		Quaternion currentRotation = obj.rotation;
		obj.LookAt(tgt);
		Quaternion lookRotation = obj.rotation;
		obj.rotation = currentRotation;
		return Quaternion.Lerp(currentRotation, lookRotation, speed);
	}
	
	
	/// <summary>
	/// Another version of RotateTo the Target at constant speed stepping towards the target
	/// </summary>
	/// <returns>The toward.</returns>
	/// <param name="obj">Object.</param>
	/// <param name="tgt">Target.</param>
	/// <param name="speed">Speed.</param>
	public static Quaternion RotateToward (Transform obj, Vector3 tgt, float speed) {
		if (speed == 0) {
			return obj.rotation;
		}
		Quaternion currentRotation = obj.rotation;
		obj.LookAt(tgt);
		Quaternion lookRotation = obj.rotation;
		obj.rotation = currentRotation;
		return Quaternion.RotateTowards(currentRotation, lookRotation, speed);
	}
}
