/*
 * Applies the saved car colour and sound options once at Start, then moves to the main menu one
 * MyTime second after each enable.
 */
using UnityEngine;

public class AppLaunchingState : MonoBehaviour {
	public CarMeshManager _carMeshMgr;
	
	private float endDisplay;
	private readonly float displayRate = 1.0f;
	
	void Start() {
		_carMeshMgr.SelectMesh(AchievementManager.Instance.GetOptionLevel(AchievementManager.Option.CarColor));
		SoundSettingsRENLABEX.Instance.ApplyEnableSounds();
	}
	
	void OnEnable() {
		// The deadline is reset on every enable, so re-entering this state waits the full second
		// again.
		endDisplay = MyTime.CurrentTime + displayRate;
	}
	
	void Update() {
		if (MyTime.CurrentTime >= endDisplay) {
			TransitionToNextState();
		}
	}
	
	public void TransitionToNextState() {
		AppStateManager.Instance.TransitionToState(AppStateManager.StateName.MainMenu);
	}
}
