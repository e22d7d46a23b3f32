/*
 * Lowers the selected lane index by one when fired and points the lane marker at that lane's
 * facing.
 */
using UnityEngine;

public class EventTriggerForMoveToLeftLane : EventTriggerGeneric {
	
	public EventTriggerForMoveToLeftLane() {
	}
	
	protected override void Fire () {
		LaneManager.Instance.CurrentLane--;
        LaneManager.Instance.SetLaneMarkerToTrackSelectedLane();
	}
}
