/*
 * Moves this game's points into, or back out of, the app-wide total in AchievementManager.
 * Subtracting reuses the add method with the negated amount.
 */
using UnityEngine;

public class SessionPointsToAppPointsRENLABEX : MonoBehaviour
{
	public static SessionPointsToAppPointsRENLABEX Instance;
	
	private void Awake()
	{
		Instance = this;
	}

	public void AccumulateSessionPointsToMainAppPoints()
	{
		AchievementManager.Instance.AddToAccumulatedPointsInThisApp(GameManager.Instance.AccumulatedPointsThisGame.Data);
	}

	public void SubtractSessionPointsFromMainAppPoints()
	{
		AchievementManager.Instance.AddToAccumulatedPointsInThisApp(-GameManager.Instance.AccumulatedPointsThisGame.Data);
	}

}
