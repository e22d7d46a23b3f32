/*
 * Collects a segment's tagged children once in Awake, then restores them each time the segment
 * object is enabled. Point-adding and point-subtracting pylons are reactivated, and tutorial
 * triggers get their colliders switched back on.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Handles the consumables in the level segment.
/// </summary>
public class LevelSegmentScript : MonoBehaviour {
	
	string PointAddObstacleTag = "PointAddObstacle";
	string PointSubtractObstacleTag = "PointSubtractObstacle";
	string TutorialTriggerTag = "TutorialTrigger";
	
	List<GameObject> goodPylons = new List<GameObject>();
	List<GameObject> badPylons = new List<GameObject>();
	List<GameObject> tutorialTriggers = new List<GameObject>();
	
	/// <summary>
	/// Call on awake to find all children objects and add them to the tagged lists.
	/// </summary>
	void Awake () {
		GetChildConsumables();
	}
	void GetChildConsumables () {
		// The true argument includes inactive children, so objects already switched off are still
		// found; the segment's own transform is in the result too.
		Transform[] childObjects = GetComponentsInChildren<Transform>(true);
		foreach (Transform childTrans in childObjects) {
			// Each child lands in at most one list, checked in this tag order.
			if (childTrans.gameObject.tag == PointAddObstacleTag) {
				goodPylons.Add(childTrans.gameObject);
			} else if (childTrans.gameObject.tag == PointSubtractObstacleTag) {
				badPylons.Add(childTrans.gameObject);
			} else if (childTrans.gameObject.tag == TutorialTriggerTag) {
				tutorialTriggers.Add(childTrans.gameObject);
			}
		}
	}
	
	void OnEnable () {
		ResetConsumables();
	}
	public void ResetConsumables () {
		foreach (GameObject pylon in goodPylons) {
			// Awake runs before the first OnEnable, so the lists are already filled when this
			// first runs; only inactive pylons are switched on.
			if (!pylon.activeSelf) {
				pylon.SetActive(true);
			}
		}
		foreach (GameObject pylon in badPylons) {
			if (!pylon.activeSelf) {
				pylon.SetActive(true);
			}
		}
		foreach (GameObject trigger in tutorialTriggers) {
			// Triggers without a collider are skipped.
			if ((trigger.collider != null) && (!trigger.collider.enabled))
			trigger.collider.enabled = true;
		}
	}
}
