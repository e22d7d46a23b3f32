/*
 * Keeps a fixed-size list of level segment objects drawn from a pooled factory and lays them out
 * end to end along z. GenerateLevelSegments returns each current segment to the pool, replaces it
 * with a fresh one parked at the emergence z, then spaces all of them 240 units apart starting at
 * 230. Generation only replaces entries, so the list's size set before play stays the same. Other
 * code reads and scrolls this same list through the static Instance.
 */
using System.Collections.Generic;
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static LevelManager Instance;
	
	public InfinityLevelFactory _infinityLvlFactory;
	
	/// <summary>
	/// Distance between consecutive segment starts in the sequential layout.
	/// </summary>
	private readonly float levelSegmentLength = 240f;
	
	public List<GameObject> listOfLevelSegments = new List<GameObject>();
	public readonly float VanishingPositionOfLevelSegment = -10f;
	/// <summary>
	/// Z at which new segments are parked and where scrolled-off segments are brought back in.
	/// </summary>
	public float EmergencePositionOfLevelSegment = 470f;
	public readonly float BaseStartingPositionOfLevelSegment = 230f;

	public void Awake () {
		Instance = this;
		// Only logs; a null entry or an empty list is not repaired here.
		CheckLevelSegmentList();
	}
	
	public void GenerateLevelSegments () {
		GenerateRandomLevelSegments(null, true);
		LayoutLevelSegmentsSequentially();
	}
	public void GenerateLevelSegments (int[] indexList) {
		GenerateRandomLevelSegments(indexList, false);
		LayoutLevelSegmentsSequentially();
	}
	
	// returns false if failed to get a level segment
	private bool GenerateRandomLevelSegments (int[] indexList, bool useCurrentIndex) {
		// The automatic overload passes null with useCurrentIndex true, while the index overload
		// needs a list, so a null list without useCurrentIndex is refused.
		if (indexList == null && !useCurrentIndex) {
			Debug.Log("GenerateRandomLevelSegments: can't have indexList=null and useCurrentIndex=false");
			return false;
		}
		
		for (int i = 0; i < listOfLevelSegments.Count; i++) {
			// Each old entry goes back to the pool before its slot is refilled.
			_infinityLvlFactory.ReturnObjectToPool(listOfLevelSegments[i]);
			if (useCurrentIndex) {
				// next level segments are chosen based on previous signature
				 listOfLevelSegments[i] = GetNewLevelSegmentBasedOnCurrentIndex();
			} else {
				// next level segments are chosen from the argument specified
				int thisIndex = i < indexList.Length ? i : indexList.Length - 1;
				listOfLevelSegments[i] = GetNewLevelSegmentBasedOnSpecifiedIndex(indexList[thisIndex]);
			}
			// A null from the factory ends the loop and returns false, leaving this slot null and
			// the later slots not yet refilled.
			if (!listOfLevelSegments[i]) {
				return false;
			}
			// Parks the new segment at the emergence z until the layout step moves it.
			MoveToEmergencePosition(listOfLevelSegments[i].transform);
		}
		return true;
	}

	public void LayoutLevelSegmentsSequentially() {
		int i = 0;
		foreach (GameObject lvlSegment in listOfLevelSegments) {
			i++;
			// Slot k, counting from 0, goes to z = 230 + 240k, so three slots sit at 230, 470 and
			// 710.
			lvlSegment.transform.position = new Vector3(
				0f, 0f, BaseStartingPositionOfLevelSegment + (levelSegmentLength * (i - 1))
			);
		}
	}

	void MoveToEmergencePosition(Transform lvlSegmentTrans) {
		lvlSegmentTrans.position = 
			new Vector3(0f, 0f, EmergencePositionOfLevelSegment);
	}

	GameObject GetNewLevelSegmentBasedOnSpecifiedIndex(int indexToUse) {
		// The factory chooses a random segment tied to the given index.
		GameObject obj = _infinityLvlFactory.RetrieveRandomObjectBasedOnIndex(indexToUse);
		if (!obj) {
			Debug.Log("failed to get random object from factory");
			return null;
		}
		return PrepLevelSegment(obj);
	}

	GameObject GetNewLevelSegmentBasedOnCurrentIndex() {
		GameObject obj = _infinityLvlFactory.RetrieveRandomObject();
		if (!obj) {
			Debug.Log("failed to get random object from factory");
			return null;
		}
		return PrepLevelSegment(obj);
	}
	
	/// <summary>
	/// Activates and sets object to 0,0,0
	/// </summary>
	/// <returns>The new level segment.</returns>
	/// <param name="reusableLevelSegmentMesh">Segment to prep.</param>
	GameObject PrepLevelSegment(GameObject reusableLevelSegmentMesh) {
		reusableLevelSegmentMesh.SetActive(true);
		reusableLevelSegmentMesh.transform.position = Vector3.zero;
		return reusableLevelSegmentMesh;
	}
	
	public float GetLevelSegmentLength() {
		return levelSegmentLength;
	}
	
	/// <summary>
	/// immediately logs every null object in the specified list
	/// </summary>
	void CheckLevelSegmentList () {
		foreach (GameObject lvlSegment in listOfLevelSegments) {
			if (!lvlSegment) {
				Debug.Log (name + " warning: a level segment reference is null.");
			}
		}
		// An empty list is only reported; generation and layout then do nothing.
		if (listOfLevelSegments.Count == 0) {
			Debug.Log (name + " warning: level segment list is zero.");
		}
	}
}
