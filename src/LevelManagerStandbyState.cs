/*
 * Each time this state's component is enabled, resets the level factory's list index.
 */
using UnityEngine;

public class LevelManagerStandbyState : MonoBehaviour {
	public InfinityLevelFactory _infinityLvlFactory;
	
	void OnEnable () {
		_infinityLvlFactory.ResetListIndex();
	}
}
