/*
 * Sets GameManager's current point value from the distance travelled this life and the
 * PointValueUp upgrade level, and shares the applied level through DataSharepoint.
 */
using UnityEngine;

public class PointValueRENLABEX : MonoBehaviour
{
	public static PointValueRENLABEX Instance;
	
	public int[] PointValueAppliedAtLevel = new int[5] { 1, 5, 8, 10, 15 };
	
	public string SharepointKeyForPointValueUpCurrentLevel = "gameplayPointValueUpCurrentLevel";
	
	public int[] DistanceToTravelForApplyingPointValue = new int[5] { 0, 0, 1000, 3000, 5000 };
	
	private void Awake()
	{
		Instance = this;
	}
		
	private void Start()
	{
		LinkSharepointData();
	}
	
	public void UpdatePointValue()
	{
		int pointValueUpLevel = AchievementManager.Instance.GetUpgradeLevel(AchievementManager.Upgrade.PointValueUp);
		
		// Every entry is checked and the last one that passes wins, giving the highest level both
		// the upgrade and the distance allow. Example: upgrade 3 at distance 2000 passes levels 0,
		// 1 and 2, which gives a value of 8.
		for (int i=0; i<DistanceToTravelForApplyingPointValue.Length; i++)
		{
			if (pointValueUpLevel >= i && GameManager.Instance.DistanceTravelledThisLife.Data >= DistanceToTravelForApplyingPointValue[i])
			{
				GameManager.Instance.CurrentPointValue = PointValueAppliedAtLevel[i];
				GameManager.Instance.PointValueUpCurrentlyAppliedLevel.Data = i;
			}
		}
	}
	
	private void LinkSharepointData()
	{
		DataSharepoint.Instance.SetReferableInt(SharepointKeyForPointValueUpCurrentLevel, GameManager.Instance.PointValueUpCurrentlyAppliedLevel);
	}
}
