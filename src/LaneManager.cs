/*
 * Holds the player's current lane index as a singleton. Lane positions and facing points come from
 * two parallel lists of transforms indexed by that lane. The lane marker is kept aimed at the
 * facing of the selected lane.
 */
using System.Collections.Generic;
using UnityEngine;

public class LaneManager : MonoBehaviour {
    public static LaneManager Instance;

    public LaneMarker _laneMarker;

    public List<Transform> LanePositions = new List<Transform>();
    public List<Transform> LaneFacings = new List<Transform>();
    public int InitLane = 3;
    public int CurrentLane;

    void Awake () {
        Instance = this;
    }

    /// <summary>
    /// True while a lane with a higher index exists; with five positions, lanes 0 to 3 can move on
    /// and lane 4 cannot.
    /// </summary>
    public bool IsAbleToMoveToNextLane() {
        if (CurrentLane < LanePositions.Count - 1) {
            return true;
        } else {
            return false;
        }
    }
    
    public bool IsAbleToMoveToPreviousLane() {
        if (CurrentLane > 0) {
            return true;
        } else {
            return false;
        }
    }

    // ignores players y-axis
    public Vector3 GetCurrentLanePos() {
        // Both lane getters take x and z from the lane transform but y from this manager's own
        // transform.
        Vector3 position = LanePositions[CurrentLane].position;
        position.y = this.transform.position.y;
        return position;
    }
    public Vector3 GetCurrentLaneFace() {
        Vector3 position = LaneFacings[CurrentLane].position;
        position.y = this.transform.position.y;
        return position;
    }

    public void ResetLane() {
        // InitLane must be a valid index into LaneFacings, since the marker update indexes that
        // list with it right away.
        CurrentLane = InitLane;
        SetLaneMarkerToTrackSelectedLane();
    }

    public void SetLaneMarkerToTrackSelectedLane() {
        _laneMarker.SetLaneTracked(LaneFacings[CurrentLane]);
    }
}
