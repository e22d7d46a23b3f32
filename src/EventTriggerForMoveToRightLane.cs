/*
 * Raises the selected lane index by one when fired, then points the lane marker at the new lane's
 * facing.
 */
using UnityEngine;

public class EventTriggerForMoveToRightLane : EventTriggerGeneric {
	
	public EventTriggerForMoveToRightLane() {
	}
	
	protected override void Fire () {
		LaneManager.Instance.CurrentLane++;
        LaneManager.Instance.SetLaneMarkerToTrackSelectedLane();
	}
}
