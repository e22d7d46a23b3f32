using GameJolt;
using UnityEngine;

/// <summary>
/// Holds the game's Game Jolt trophy ids, four a goal (levels 1 to 4), and sends trophies and best
/// runs to the Game Jolt service for the user and token shared by AchievementManager.
/// </summary>
public class GameJoltInterface : MonoBehaviour {
	public static GameJoltInterface Instance;
	
	public static int[] InterstateHauler = {1001, 1002, 1003, 1004};
	public static int[] LoneRoadSurvivor = {1011, 1012, 1013, 1014};
	public static int[] GetawayDriver = {1021, 1022, 1023, 1024};
	public static int[] TrickedOutRider = {1031, 1032, 1033, 1034};
	public static int[] KingOfTheRoad = {1041, 1042, 1043, 1044};
	
	public int BestPointsTableId = 1;
	public int BestDistanceTableId = 2;
	
	private string SharepointKeyForUsername = "GJUsername";
	private string SharepointKeyForToken = "GJToken";
	
	void Awake () {
		Instance = this;
	}
	
	public void AchieveTrophy (int trophyId) {
		GameJoltService.AchieveTrophy(Username(), Token(), trophyId);
	}
	
	public void AddBestPoints (int points) {
		GameJoltService.AddScore(Username(), Token(), BestPointsTableId, points);
	}
	
	public void AddBestDistance (float distance) {
		GameJoltService.AddScore(Username(), Token(), BestDistanceTableId, (int)distance);
	}
	
	private string Username () {
		return DataSharepoint.Instance.GetReferableString(SharepointKeyForUsername).Data;
	}
	
	private string Token () {
		return DataSharepoint.Instance.GetReferableString(SharepointKeyForToken).Data;
	}
}
