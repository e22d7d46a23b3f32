/*
 * When the base trigger fires, starts a shake at the configured intensity.
 */
using UnityEngine;

public class EventTriggerForCamShake : EventTriggerGeneric {
	public CamShakeScript _camShakeScript;
	public CamShakeScript.ShakeIntensity shakeIntensity;
	
    protected override void Fire() {
		_camShakeScript.StartCameraShake(shakeIntensity);
    }
}
