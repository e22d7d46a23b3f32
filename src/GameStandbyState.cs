/*
 * Puts the level into standby on first start and again on every later enable.
 */
using UnityEngine;

public class GameStandbyState : MonoBehaviour
{
	private void Start()
	{
		LevelStateManager.Instance.TransitionToState(LevelStateManager.StateName.Standby);
	}
	
	private void OnEnable()
	{
		LevelStateManager.Instance.TransitionToState(LevelStateManager.StateName.Standby);
	}
}
