/*
 * Fire plays the next sequenced sound with a volume argument of 1 and the pitch argument looked up
 * for the current combo level.
 */
using UnityEngine;

public class EventTriggerForSFXPointGot : EventTriggerGeneric {
 
    public SFXSequencePlayer SfxScaledScript;

    protected override void Fire()
    {
        SfxScaledScript.Play(1.0f, GameManager.Instance.PointAddSFXPitchForComboLevel[GameManager.Instance.ComboLevel.Data]);
    }	
}
