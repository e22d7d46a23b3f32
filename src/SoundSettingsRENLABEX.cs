using UnityEngine;

public class SoundSettingsRENLABEX : MonoBehaviour {
	public static SoundSettingsRENLABEX Instance;
	
	private string SharepointKeyBGM1 = "BGM1";
	
	public void Awake() {
		Instance = this;
	}
	
	public void ApplyEnableSounds() {
		AudioListener camaudiosource = MainCamera.Instance.GetComponent<AudioListener>();
	
		if (!camaudiosource) {
			Debug.Log("failed to get AudioListener component of camera");
			return;
		}
		
		if (AchievementManager.Instance.GetOptionLevel(AchievementManager.Option.EnableSounds) == 2) {
			camaudiosource.enabled = true;
			SFXSharepoint.Instance.Get(SharepointKeyBGM1).Play();
			return;
		}
		else if (AchievementManager.Instance.GetOptionLevel(AchievementManager.Option.EnableSounds) == 1) {
			camaudiosource.enabled = true;
			SFXSharepoint.Instance.Get(SharepointKeyBGM1).Stop();
			return;
		}
		
		camaudiosource.enabled = false;
		SFXSharepoint.Instance.Get(SharepointKeyBGM1).Stop();
	}
}
