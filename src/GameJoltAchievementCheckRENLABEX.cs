/*
 * Forwards distance records, point records and achievement levels to GameJoltInterface, but only
 * when the build's release platform is one of the three GameJolt targets, checked once in Start.
 * Record submissions start as coroutines that wait one frame before calling GameJoltInterface.
 * Each achievement level from 1 to 4 maps to one of four trophy IDs for that achievement.
 */
using UnityEngine;
using System.Collections;

public class GameJoltAchievementCheckRENLABEX : MonoBehaviour {
	public static GameJoltAchievementCheckRENLABEX Instance = null;

	/// <summary>
	/// The names mirror AchievementManager.Achievement; each value picks the trophy ID array passed
	/// to AwardAchievement.
	/// </summary>
	public enum Achievements {
		InterstateHauler,
		LoneRoadSurvivor,
		GetawayDriver,
		TrickedOutRider,
		KingOfTheRoad
	};

	public GameJoltAchievementCheckRENLABEX()
	{

	}

	private void Awake()
	{
		Instance = this;
	}
	
	// Use this for initialization
	void Start () {
		switch(BuildControlValues.Instance.ReleasePlatform)
		{
		case BuildControlValues.TargetPlatform.WebOnlineForGameJolt:
		case BuildControlValues.TargetPlatform.WebDownloadForGameJolt:
		case BuildControlValues.TargetPlatform.PCStandaloneForGameJolt:
			isGameJoltEnabled = true;
			break;
		}
	}

	/// <summary>
	/// Stays false until Start sees a GameJolt platform, so calls made before Start, or on other
	/// platforms, only log and return.
	/// </summary>
	private bool isGameJoltEnabled = false;

	public void AwardBestDistanceRun(float distance)
	{
		if(isGameJoltEnabled==false)
		{
			Debug.Log("note: not GameJolt enabled, rest of process skipped");
			return;
		}

		//start to set in motion, because the 2 are gameobj-dependent within their main script class
		StartCoroutine(AwardBestDistanceRun2(distance));
	}
	IEnumerator AwardBestDistanceRun2(float distance){
		// Yielding null resumes on the next frame, so the interface call runs one frame after
		// AwardBestDistanceRun returns.
		yield return null;
		//second, finish submitting
		GameJoltInterface.Instance.AddBestDistance(distance);
	}

	public void AwardBestPointRun(int score)
	{
		if(isGameJoltEnabled==false)
		{
			Debug.Log("note: not GameJolt enabled, rest of process skipped");
			return;
		}
		
		//start to set in motion, because the 2 are gameobj-dependent within their main script class
		StartCoroutine(AwardBestPointRun2(score));
	}
	IEnumerator AwardBestPointRun2(int score){
		// Same one-frame delay as the distance submission.
		yield return null;
		//second, finish submitting
		GameJoltInterface.Instance.AddBestPoints(score);
	}

	//grants achievements and returns false if out of bounds index
	public bool AwardAchievements(Achievements achievementType, int currentLevel){
		if (isGameJoltEnabled==false) {
			Debug.Log("note: not GameJolt enabled, rest of process skipped");
			return false;
		}

		// Stays false for an enum value that no case matches.
		bool retVal = false;
		switch (achievementType) {
		case Achievements.InterstateHauler:
			retVal = AwardAchievement(currentLevel, GameJoltInterface.InterstateHauler);
			break;
		case Achievements.LoneRoadSurvivor:
			retVal = AwardAchievement(currentLevel, GameJoltInterface.LoneRoadSurvivor);
			break;
		case Achievements.GetawayDriver:
			retVal = AwardAchievement(currentLevel, GameJoltInterface.GetawayDriver);
			break;
		case Achievements.TrickedOutRider:
			retVal = AwardAchievement(currentLevel, GameJoltInterface.TrickedOutRider);
			break;
		case Achievements.KingOfTheRoad:
			retVal = AwardAchievement(currentLevel, GameJoltInterface.KingOfTheRoad);
			break;
		}
		return retVal;
	}

	private bool AwardAchievement(int currentLevel, int[] arrayHoldingAchievementID) {
		// Level n sends element n-1, so level 3 awards arrayHoldingAchievementID[2]. Level 0, or
		// any level above 4, sends nothing and returns false. Each array needs at least four IDs
		// for level 4.
		switch(currentLevel)
		{
		case 1:
				GameJoltInterface.Instance.AchieveTrophy(arrayHoldingAchievementID[0]);
			return true;
		case 2:
			GameJoltInterface.Instance.AchieveTrophy(arrayHoldingAchievementID[1]);
			return true;
		case 3:
			GameJoltInterface.Instance.AchieveTrophy(arrayHoldingAchievementID[2]);
			return true;
		case 4:
			GameJoltInterface.Instance.AchieveTrophy(arrayHoldingAchievementID[3]);
			return true;
		}
		return false;
	}
}
