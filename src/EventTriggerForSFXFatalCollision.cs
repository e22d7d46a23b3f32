/*
 * Fire plays the next sequenced sound, passing the scroll velocity as the volume argument and 0 as
 * the pitch argument.
 */
using UnityEngine;

public class EventTriggerForSFXFatalCollision : EventTriggerGeneric {
 
    public SFXSequencePlayer SfxScaledScript;

    protected override void Fire()
    {
        SfxScaledScript.Play(GameManager.Instance.ScrollVelocity, 0.0f);
    }	
}
