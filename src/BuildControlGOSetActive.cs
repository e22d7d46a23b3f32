using UnityEngine;

/// <summary>
/// Build control G os set active.  Used to turn on/off game objects, as appropriate.
/// for instance, you would use this to enable stage cheat keys for developers, testers, etc
/// and also to prevent cheat keyboard shortcuts from being accessible to end users in release versions,
/// as well, you can register initial state for plugin game objects.  for instance,
/// Prime31's UI Makro plugin exposes a test app to let you mock-up your UI.  You can switch the Mock Up App
/// so that it is only active during a test on a device build, and then disable it for rellease, without
/// ever having to manually activate/deactivate the target game objects in the hierarchy.
/// </summary>
public class BuildControlGOSetActive : MonoBehaviour {

	/// <summary>
	/// An empty or unassigned array applies no rule; a match in any one of the three arrays
	/// deactivates the object.
	/// </summary>
	public BuildControlValues.BuildAudience[] DisableThisGOForBuildAudience;
	public BuildControlValues.TargetPlatform[] DisableThisGOForPlatform;
	public BuildControlValues.ReleaseVersionType[] DisableThisGOForReleaseVersionType;
	
	// Use this for initialization
	void Start () {
		// Start repeats the OnEnable pass because OnEnable runs before Start on the first enable.
		ApplyAudienceRules();
		ApplyPlatformRules();
		ApplyReleaseVersionTypeRules();
	}
	/// <summary>
	/// Runs again each time the object is reactivated, so the rules are enforced again after a
	/// manual reactivation.
	/// </summary>
	void OnEnable(){
		ApplyAudienceRules();
		ApplyPlatformRules();
		ApplyReleaseVersionTypeRules();
	}
	/// <summary>
	/// Applies the audience rules.
	/// Looks at the array of target audiences that you plugged into the Inspector, and then compares
	/// that to the current state of the BuildControl singleton.  If there is a match, then we 
	/// deactivate this gameobject.
	/// </summary>
	private void ApplyAudienceRules ()
	{
		//first ensure that int he case where you wish to apply no rules, the user
		//has not populated the array
		if(DisableThisGOForBuildAudience != null){
			//loop through the array of build audiences coming from the editor
			foreach (BuildControlValues.BuildAudience audience in DisableThisGOForBuildAudience) {
				//if you find a target in the passed arry that matches this build's value..
				if(BuildControlValues.Instance.TargetUserOfThisBuild == audience){
					//...disable this 
					gameObject.SetActive(false);
				}
			}
		}
	}
	private void ApplyPlatformRules(){
		if(DisableThisGOForPlatform != null){
			foreach (BuildControlValues.TargetPlatform platform in DisableThisGOForPlatform) {
				// Reads the BuildControlValues singleton, so Instance has to exist before this
				// object is enabled.
				if(BuildControlValues.Instance.ReleasePlatform == platform){
					// Deactivating here triggers OnDisable on this object; the loop carries on but
					// has nothing more to change.
					gameObject.SetActive(false);
				}
			}
		}
	}
	private void ApplyReleaseVersionTypeRules(){
		if(DisableThisGOForReleaseVersionType != null){
			foreach (BuildControlValues.ReleaseVersionType releaseVersion in DisableThisGOForReleaseVersionType) {
				if(BuildControlValues.Instance.ReleaseVersion == releaseVersion){
					gameObject.SetActive(false);
				}
			}
		}
	}
}
