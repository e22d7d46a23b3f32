/*
 * Restarts the NGUI TweenColor from its start each time the trigger fires.
 */
using UnityEngine;

public class EventTriggerForNGUITweenColorPlay : EventTriggerGeneric
{
    public TweenColor tweenColorScript;

    protected override void Fire()
    {
        tweenColorScript.Reset();
        tweenColorScript.Play(true);
    }
}
