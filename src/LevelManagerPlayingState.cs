/*
 * On each physics step, moves every segment in the shared level list toward negative z at the
 * game's scroll velocity. Any segment that passes the vanishing z is recycled. Its slot gets a
 * fresh pooled segment, parented under the level manager and placed at the emergence z less
 * however far the old one overshot, so the spacing between segments is kept.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManagerPlayingState : MonoBehaviour {
	
	public Transform _lvlMgrTrans;
	
	public InfinityLevelFactory _infinityLvlFactory;
	
	void FixedUpdate () {
		ScrollLevelSegments();
	}

	void ScrollLevelSegments () {
		// MyTime.DeltaTime is zero while paused, so the segments hold still.
		float deltaTime = MyTime.DeltaTime;
		
		List<GameObject> listOfLevelSegments = LevelManager.Instance.listOfLevelSegments;
		
		for (int i = 0; i < listOfLevelSegments.Count; i++) {
			Transform levelSegmentTrans = listOfLevelSegments[i].transform;
			levelSegmentTrans.Translate(0, 0, (GameManager.Instance.ScrollVelocity * deltaTime) * -1.0f);

			if (levelSegmentTrans.position.z <= LevelManager.Instance.VanishingPositionOfLevelSegment) {
				// grab distance for when we back teleport back
				float positionOffset = LevelManager.Instance.VanishingPositionOfLevelSegment - levelSegmentTrans.position.z;
				_infinityLvlFactory.ReturnObjectToPool(listOfLevelSegments[i].gameObject);
				listOfLevelSegments[i] = GetNewLevelSegment();
				// The local transform variable must point at the new object before it is
				// reparented and moved.
				levelSegmentTrans = listOfLevelSegments[i].transform;
				// Reparented every time a segment is taken from the pool.
				levelSegmentTrans.parent = _lvlMgrTrans;
				
				MoveToEmergencePosition(levelSegmentTrans, positionOffset);
			}
		}
	}

	GameObject GetNewLevelSegment() {
		GameObject obj = _infinityLvlFactory.RetrieveRandomObject();
		if (!obj) {
			Debug.Log("failed to get random object from factory");
			return null;
		}
		obj.SetActive(true);
		obj.transform.position = Vector3.zero;
		return obj;
	}

	void MoveToEmergencePosition(Transform lvlSegmentTrans, float positionOffset) {
		lvlSegmentTrans.position = 
			new Vector3(0f, 0f, LevelManager.Instance.EmergencePositionOfLevelSegment);
		lvlSegmentTrans.Translate(new Vector3(0f, 0f, -1f * positionOffset));
	}
}
