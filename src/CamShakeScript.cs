/*
 * Shakes the attached transform each late update while a single value stays positive; that value
 * is both the amplitude and the remaining time. StartCameraShake sets it from a preset and
 * StopCameraShake zeroes it.
 */
using UnityEngine;

using System;		// used for enums

public class CamShakeScript : MonoBehaviour {

	public enum ShakeIntensity {
		Micro,
		Small,
		Medium,
		Large
	}

	/// <summary>
	/// Acts as both the shake size and the remaining seconds, counting down in real time.
	/// </summary>
	public float shakeIntensityAndDuration = 0f;
	public float shakeRotationScale = 0.2f;

	public float shakeIntensityMicro = 0.1f;
	public float shakeIntensitySmall = 0.2f;
	public float shakeIntensityMedium = 0.5f;
	public float shakeIntensityLarge = 1f;
	
	void LateUpdate() {
		if (shakeIntensityAndDuration > 0) {
			ApplyCamShake();
		}
	}

	public void StopCameraShake() {
		shakeIntensityAndDuration = 0;
	}	
	
	/// <summary>
	/// A new start overwrites any shake in progress rather than adding to it.
	/// </summary>
	public void StartCameraShake(ShakeIntensity intensity) {
		switch (intensity) {
			case ShakeIntensity.Micro: shakeIntensityAndDuration = shakeIntensityMicro; break;
			case ShakeIntensity.Small: shakeIntensityAndDuration = shakeIntensitySmall; break;
			case ShakeIntensity.Medium: shakeIntensityAndDuration = shakeIntensityMedium; break;
			case ShakeIntensity.Large: shakeIntensityAndDuration = shakeIntensityLarge; break;
		}
	}
	
	void ApplyCamShake() {
		// Position offsets add up from frame to frame and are not undone when the shake ends.
		transform.position += UnityEngine.Random.insideUnitSphere * shakeIntensityAndDuration;
		transform.rotation = new Quaternion(transform.rotation.x + UnityEngine.Random.Range(-shakeIntensityAndDuration, shakeIntensityAndDuration) * shakeRotationScale,
											transform.rotation.y + UnityEngine.Random.Range(-shakeIntensityAndDuration, shakeIntensityAndDuration) * shakeRotationScale,
											transform.rotation.z + UnityEngine.Random.Range(-shakeIntensityAndDuration, shakeIntensityAndDuration) * shakeRotationScale,
											transform.rotation.w + UnityEngine.Random.Range(-shakeIntensityAndDuration, shakeIntensityAndDuration) * shakeRotationScale);
		// Real delta time is used, so with Medium (0.5) the shake lasts about half a second with a
		// linearly shrinking amplitude.
		shakeIntensityAndDuration -= MyTime.RealDeltaTime;
	}
}
