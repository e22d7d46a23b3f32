/*
 * On enable, stops the two sounds looked up by these keys, then quits the application.
 */
using UnityEngine;

public class AppQuittingState : MonoBehaviour {
	public string SharepointKeyBGM1 = "BGM1";
	public string SharepointKeyDeathSmoke = "DeathSmoke";
	
	void OnEnable() {
		QuitTheApp();
	}
	
	private void QuitTheApp() {
		SFXSharepoint.Instance.Get(SharepointKeyBGM1).Stop();
		SFXSharepoint.Instance.Get(SharepointKeyDeathSmoke).Stop();
		Application.Quit();
	}
}
