using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Holds the level-segment blueprints of each mesh set and hands out copies of them, reusing the
/// segments returned to its pool.
/// </summary>
public class InfinityLevelFactory : MonoBehaviour {
	/// <summary>
	/// The blueprints of each mesh set, by set index.
	/// </summary>
	public List<GameObject[]> MeshSets = new List<GameObject[]>();
	
	private int currentListIndex;
	private List<ObjectFactory> factories = new List<ObjectFactory>();
	private List<List<GameObject>> pools = new List<List<GameObject>>();
	private Dictionary<GameObject, int> setOfObject = new Dictionary<GameObject, int>();

	void Awake () {
		foreach (GameObject[] meshSet in MeshSets) {
			factories.Add(new ObjectFactory(new List<GameObject>(meshSet)));
			pools.Add(new List<GameObject>());
		}
	}
	
	public GameObject RetrieveRandomObject () {
		return RetrieveRandomObjectBasedOnIndex(currentListIndex);
	}
	
	/// <summary>
	/// A segment of the set, taken from the pool where one was returned, else a copy of one of the
	/// set's blueprints; an index past the last set takes the last set.
	/// </summary>
	public GameObject RetrieveRandomObjectBasedOnIndex (int index) {
		if (factories.Count == 0) {
			Debug.Log(name + " warning: factory holds no mesh sets.");
			return null;
		}
		if (index > factories.Count - 1) {
			index = factories.Count - 1;
		}
		List<GameObject> pool = pools[index];
		if (pool.Count > 0) {
			GameObject pooled = pool[0];
			pool.RemoveAt(0);
			return pooled;
		}
		GameObject obj = factories[index].CreateRandomObject();
		if (obj) {
			setOfObject[obj] = index;
		}
		return obj;
	}
	
	public void SetListIndex (int index) {
		currentListIndex = index;
	}
	
	public void ResetListIndex () {
		currentListIndex = 0;
	}
	
	/// <summary>
	/// Deactivates the object, and keeps it for its set when this factory made it.
	/// </summary>
	public void ReturnObjectToPool (GameObject obj) {
		if (!obj) {
			return;
		}
		obj.SetActive(false);
		int index;
		if (setOfObject.TryGetValue(obj, out index) && !pools[index].Contains(obj)) {
			pools[index].Add(obj);
		}
	}
}
