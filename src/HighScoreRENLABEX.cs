/*
 * Checks for new records each time it is enabled. It compares points this game and distance this
 * life with the best values held in DataSharepoint and raises flags that other scripts read
 * through the sharepoint. It reports each new record to GameJoltAchievementCheckRENLABEX, and asks
 * AchievementManager to save player prefs only when a record changed.
 */
using UnityEngine;

public class HighScoreRENLABEX : MonoBehaviour
{
	public static HighScoreRENLABEX Instance;
	
	/// <summary>
	/// Not created here; LinkSharepointData fetches it from DataSharepoint.
	/// </summary>
	private ReferableInt highestAccumulatedPointsInOneGame;
	public string sharepointKeyForHighestAccumulatedPointsInOneGame = "highestAccumulatedPointsInOneGame";
	
	private ReferableFloat farthestDistanceAchievedInOneLife;
	public string sharepointKeyForFarthestDistanceAchievedInOneLife = "farthestDistanceAchievedInOneLife";
	
	private ReferableInt newHighScoreEarnedThisLife = new ReferableInt(0);
	public string sharepointKeyForNewHighScoreEarnedThisLife = "newHighScoreEarnedThisLife";
	
	private ReferableInt newFarthestDistanceEarnedThisLife = new ReferableInt(0);
	public string sharepointKeyForNewFarthestDistanceEarnedThisLife = "newFarthestDistanceEarnedThisLife";
	
	public void Awake()
	{
		Instance = this;
	}
	
	private void Start()
	{
		LinkSharepointData();
	}

	private void OnEnable()
	{
		// Linked again here because OnEnable runs before Start on the first enable, so the best
		// values must be fetched before they are compared.
		LinkSharepointData();
		
		bool saveNeeded = false;
		
		// Both flags are cleared each time, so they describe only this game over.
		newHighScoreEarnedThisLife.Data = 0;
		newFarthestDistanceEarnedThisLife.Data = 0;
		
		// The comparison is strict: equalling the best does not count as a record and does not
		// trigger a save.
		if (GameManager.Instance.AccumulatedPointsThisGame.Data > highestAccumulatedPointsInOneGame.Data)
		{
			highestAccumulatedPointsInOneGame.Data = GameManager.Instance.AccumulatedPointsThisGame.Data;
			newHighScoreEarnedThisLife.Data = 1;
			
			saveNeeded = true;
			
			GameJoltAchievementCheckRENLABEX.Instance.AwardBestPointRun(GameManager.Instance.AccumulatedPointsThisGame.Data);
		}
		
		if (GameManager.Instance.DistanceTravelledThisLife.Data > farthestDistanceAchievedInOneLife.Data)
		{
			farthestDistanceAchievedInOneLife.Data = GameManager.Instance.DistanceTravelledThisLife.Data;
			newFarthestDistanceEarnedThisLife.Data = 1;
			
			saveNeeded = true;
			
			GameJoltAchievementCheckRENLABEX.Instance.AwardBestDistanceRun(GameManager.Instance.DistanceTravelledThisLife.Data);
		}
		
		if (saveNeeded)
		{
			AchievementManager.Instance.SavePlayerPrefs();
		}
	}
	
	private void LinkSharepointData()
	{
		highestAccumulatedPointsInOneGame = DataSharepoint.Instance.GetReferableInt(sharepointKeyForHighestAccumulatedPointsInOneGame);
		
		farthestDistanceAchievedInOneLife = DataSharepoint.Instance.GetReferableFloat(sharepointKeyForFarthestDistanceAchievedInOneLife);
		
		DataSharepoint.Instance.SetReferableInt(sharepointKeyForNewHighScoreEarnedThisLife, newHighScoreEarnedThisLife);
		DataSharepoint.Instance.SetReferableInt(sharepointKeyForNewFarthestDistanceEarnedThisLife, newFarthestDistanceEarnedThisLife);
	}
}
