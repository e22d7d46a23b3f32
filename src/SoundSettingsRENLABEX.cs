/*
 * Applies the EnableSounds option to the main camera's AudioListener and the background music
 * found under the "BGM1" key. It is called at launch and after each sound option change.
 */
using UnityEngine;

public class SoundSettingsRENLABEX : MonoBehaviour {
	public static SoundSettingsRENLABEX Instance;
	
	private string SharepointKeyBGM1 = "BGM1";
	
	public void Awake() {
		Instance = this;
	}
	
	public void ApplyEnableSounds() {
		AudioListener cameraAudioListener = MainCamera.Instance.GetComponent<AudioListener>();
	
		// Without the listener, nothing is changed, including the music.
		if (!cameraAudioListener) {
			Debug.Log("failed to get AudioListener component of camera");
			return;
		}
		
		// Level 2 enables the listener and plays the music, level 1 enables the listener but stops
		// the music, and any other level disables both.
		if (AchievementManager.Instance.GetOptionLevel(AchievementManager.Option.EnableSounds) == 2) {
			cameraAudioListener.enabled = true;
			SFXSharepoint.Instance.Get(SharepointKeyBGM1).Play();
			return;
		}
		else if (AchievementManager.Instance.GetOptionLevel(AchievementManager.Option.EnableSounds) == 1) {
			cameraAudioListener.enabled = true;
			SFXSharepoint.Instance.Get(SharepointKeyBGM1).Stop();
			return;
		}
		
		cameraAudioListener.enabled = false;
		SFXSharepoint.Instance.Get(SharepointKeyBGM1).Stop();
	}
}
