/*
 * Resets the points and point value kept on GameManager, and shares the points object through
 * DataSharepoint from Start.
 */
using UnityEngine;

public class PointRENLABEX : MonoBehaviour
{
	public static PointRENLABEX Instance;
	
	public string SharepointKeyForAccumulatedPointsThisGame = "gameplayAccumulatedPointsThisGame";
	
	/// <summary>
	/// The value ResetPointValue writes into CurrentPointValue; it matches GameManager's initial
	/// value of 5.
	/// </summary>
	public int initPointValue = 5;

	private void Awake()
	{
		Instance = this;
	}
		
	private void Start()
	{
		LinkSharepointData();
	}
	
	public void ResetPointsThisGame()
	{
		GameManager.Instance.AccumulatedPointsThisGame.Data = 0;
	}
	
	public void ResetPointValue()
	{
		GameManager.Instance.CurrentPointValue = initPointValue;
	}
	
	private void LinkSharepointData()
	{
		DataSharepoint.Instance.SetReferableInt(SharepointKeyForAccumulatedPointsThisGame, GameManager.Instance.AccumulatedPointsThisGame);
	}
}
