using UnityEngine;

public class BuildControlValues : MonoBehaviour {
	
	public static BuildControlValues Instance;

	//YOU MUST ARCHIVE THIS EVERYTIME A SET IS RELEASED
	public float BuildNumber = 0.16f; //release full versions for gj as whole numbers 2,3

	private ReferableFloat referableBuildNumber;
	public BuildAudience TargetUserOfThisBuild = BuildAudience.Personal;
	public TargetPlatform ReleasePlatform = TargetPlatform.WebPlayer;
	public ReleaseVersionType ReleaseVersion = ReleaseVersionType.FullPaid;

	public int ProxyIAPValue = 1;
	
	public enum ReleaseVersionType {
		Demo,
		FullPaid
	};
	
	public enum BuildAudience{
		Personal,
		SpecificUser,
		PublicBeta,
		PublicFinal,
		YouTube
	};

	public enum TargetPlatform{
		WebPlayer,
		Android,
		iOS,
		PC,
		WebOnlineForGameJolt,
		WebDownloadForGameJolt,
		PCStandaloneForGameJolt
	}

	void Awake(){
		Instance = this;

		// The shared copy is taken in Awake, so later changes to BuildNumber in the inspector do
		// not reach the sharepoint.
		referableBuildNumber = new ReferableFloat(BuildNumber);
	}

	void Start() {
		LinkToSharepoint();
	}
	
	private string SharepointKeyForBuildNumber = "BuildNumber";
	private void LinkToSharepoint() {
		DataSharepoint.Instance.SetReferableFloat(SharepointKeyForBuildNumber, referableBuildNumber); //no need for add, done in script executed AO in different gameobject
	}
}
