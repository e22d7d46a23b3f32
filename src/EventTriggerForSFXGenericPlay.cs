/*
 * Fire plays the next sequenced sound without setting its volume or pitch.
 */
using UnityEngine;

public class EventTriggerForSFXGenericPlay : EventTriggerGeneric {

    public SFXSequencePlayer SfxScaledScript;

    protected override void Fire()
    {
        SfxScaledScript.Play();
    }
}
