/*
 * Picks a random game-over tip index and shares it through DataSharepoint.
 */
using UnityEngine;

public class TipManager : MonoBehaviour
{
	public static TipManager Instance;
	
	public ReferableInt CurrentTipIndex = new ReferableInt();
	
	public int NumberOfTips = 16;
	
	public string SharepointKeyForTipIndex = "gameOverTip";
	
	private void Awake()
	{
		Instance = this;
	}
	
	private void Start()
	{
		LinkSharepointData ();
	}
	
	public void RandomizeCurrentTip()
	{
		// Integer Random.Range excludes the upper bound, so indices run from 0 to NumberOfTips
		// minus 1, which is 0 to 15 by default.
		CurrentTipIndex.Data = Random.Range(0, NumberOfTips);
	}
	
	private void LinkSharepointData()
	{
		DataSharepoint.Instance.SetReferableInt(SharepointKeyForTipIndex, CurrentTipIndex);
	}
}
