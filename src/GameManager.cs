/*
 * Holds the per-game state that the game-state scripts read and change each frame: scroll speed,
 * distance, points, combo, lives, and the lane-shift and graze counts. Instance is set in Awake,
 * so other scripts can reach it only after that. The distance travelled this game is divided by
 * LevelManager's segment length to pick a target speed from SpeedForSegment and a mesh set from
 * meshSetIndexToUseAtSegment, and the mesh set is passed to the infinity level factory.
 * ResetGameVariablesToNewInfinityModeGame hands most resets to the helper singletons and stops
 * camera shake.
 */
using UnityEngine;

public class GameManager : MonoBehaviour
{
	public static GameManager Instance;
	
	public InfinityLevelFactory _infinityLvlFactory;
	public PlayerStateManager _playerStateMgr;
	public CamShakeScript _camShakeScript;
	public CamFOVSpeedAdjustmentScript _camFOVadjust;
	
	public bool AchievementEarnedThisLife = false;
	
	/// <summary>
	/// These have private setters, so other scripts change them only through the Increment and
	/// Reset methods below.
	/// </summary>
	public int LaneShiftCount { get; private set; }
	public int GrazeCount { get; private set; }

	public float ComboMeter = 0;

	public float CheckpointSaveDistance; // distance that last checkpoint was saved
	public int CheckpointSaveScore; // score that last checkpoint was saved

	public float DistanceTravelledThisGame = 0;

	public float ScrollVelocity { get; private set; }	
	
	public float initScrollVelocity = 28f;
	public float maxScrollVelocity = 40f;
	
	public ReferableInt ExtraLivesRemainingThisSession = new ReferableInt();
	
	public ReferableFloat DistanceTravelledThisLife = new ReferableFloat();
	
	public ReferableInt PointValueUpCurrentlyAppliedLevel = new ReferableInt();
	
	public float[] PointAddSFXPitchForComboLevel = new float[5] { 1f, 1f, 1.02f, 1.02f, 1.03f };
	
	public int CurrentPointValue = 5;
	/// <summary>
	/// Target scroll speed for each segment number. ProcessSpeedUp leaves the speed unchanged once
	/// the segment index reaches 27.
	/// </summary>
	public int[] SpeedForSegment = new int[28]   { 18, 18, 20, 28, 30, 32, 30, 32, 34, 35,
												   36, 33, 34, 35, 33, 32, 33, 34, 35, 35,	
												   36, 34, 34, 35, 35, 35, 36, 36 }; // uses segment #s
	/// <summary>
	/// Maps a segment number to a mesh set index. Entries 0 to 49 map to themselves, so lookups
	/// differ from the raw index only where the end of the table clamps them.
	/// </summary>
	private int[] meshSetIndexToUseAtSegment = new int[50] { 0, 1, 2, 3, 4, 5, 6, 7, 8, 9,
															10, 11, 12, 13, 14, 15, 16, 17, 18, 19,
															20, 21, 22, 23, 24, 25, 26, 27, 28, 29,
															30, 31, 32, 33, 34, 35, 36, 37, 38, 39,
	                                                        40, 41, 42, 43, 44, 45, 46, 47, 48, 49};
	
	/// <summary>
	/// Added to the segment index in ProcessLevelSegmentMeshSetChange, so the requested mesh set is
	/// this many segments ahead of the current one.
	/// </summary>
	public int SegmentsAlreadyConsideredCreatedAtStartOfGame = 2; // preloaded levels
	
	public ReferableInt AccumulatedPointsThisGame = new ReferableInt();
	
	public ReferableString CurrentTutorialMessage = new ReferableString();
	public float DistanceOfTutorialEnd = 719f;
	
	public ReferableInt ComboLevel = new ReferableInt();
	
	/// <summary>
	/// Added to the distance before it is divided into segments, so mesh-set boundaries fall 40
	/// units later than speed boundaries.
	/// </summary>
	private int distancePadding = -40; // (to account for lane padding being part of mesh)
	
	/// <summary>
	/// Below this distance no mesh set change is requested, unless the clamp at the end of the
	/// table applies.
	/// </summary>
	private float minDistanceToTravelBeforeConsideringMeshSetChange = 20f;
	
	public void Awake()
	{
		Instance = this;
	}
	
	private void Start()
	{
		DistanceRENLABEX.Instance.ResetDistanceTravelledThisGame();
	}
	
	/// <summary>
	/// Accepts only values strictly below maxScrollVelocity and has no lower bound. A rejected
	/// value leaves ScrollVelocity unchanged. With a maximum of 40, every SpeedForSegment entry
	/// passes.
	/// </summary>
	public bool SetScrollVelocity(float newValue)
	{
		if (newValue < maxScrollVelocity)
		{
			ScrollVelocity = newValue;
			return true;
		}
		else
		{
			Debug.Log ("GameManager: attempt to change CurrentScrollVelocity rejected due to out of range");
			return false;
		}
	}
	
	/// <summary>
	/// Truncating division turns the distance into a segment index, and any index of 49 or more is
	/// clamped to the last entry. Example: segment length 100 and distance 250 give index 2.
	/// </summary>
	public int GetLevelIndexToUseAtDistanceTravelledThisGame(float distanceAlreadyTravelled)
	{
		int index = (int)(distanceAlreadyTravelled / LevelManager.Instance.GetLevelSegmentLength());
		
		if (index >= meshSetIndexToUseAtSegment.Length-1)
		{
			return meshSetIndexToUseAtSegment[meshSetIndexToUseAtSegment.Length-1];
		}
		else
		{
			return meshSetIndexToUseAtSegment[index];
		}
	}
	
	/// <summary>
	/// Runs every frame during play and sets the speed for the current segment, so the speed can
	/// fall as well as rise, for example from 32 at segment 5 to 30 at segment 6.
	/// </summary>
	public void ProcessSpeedUp()
	{
		int index = (int)(DistanceTravelledThisGame / LevelManager.Instance.GetLevelSegmentLength());
		
		if (index >= SpeedForSegment.Length-1)
		{
			return;
		}
		else
		{
			SetScrollVelocity(SpeedForSegment[index]);
		}
	}
	
	/// <summary>
	/// Example: segment length 100 and distance 340 give (340 - 40) / 100 = index 3, and adding 2
	/// gives mesh set 5. From index 47 on (50 minus 3), the last mesh set is used.
	/// </summary>
	public void ProcessLevelSegmentMeshSetChange()
	{
		int index = (int)(Mathf.Abs(DistanceTravelledThisGame + distancePadding)/ LevelManager.Instance.GetLevelSegmentLength());

		if (index >= meshSetIndexToUseAtSegment.Length-(1+SegmentsAlreadyConsideredCreatedAtStartOfGame)) // # is index range
		{
			_infinityLvlFactory.SetListIndex(meshSetIndexToUseAtSegment[meshSetIndexToUseAtSegment.Length-1]);
		}
		else
		{
			if (DistanceTravelledThisGame >= minDistanceToTravelBeforeConsideringMeshSetChange)
			{
				_infinityLvlFactory.SetListIndex(meshSetIndexToUseAtSegment[index + SegmentsAlreadyConsideredCreatedAtStartOfGame]);
			}
		}
	}
	
	public void IncrementLaneShiftCount()
	{
		this.LaneShiftCount++;
	}

	public void IncrementGrazeCount()
	{
		this.GrazeCount++;
	}


	public void ResetLaneShiftCount()
	{
		this.LaneShiftCount = 0;
	}
	
	public void ResetGrazeCount()
	{
		this.GrazeCount = 0;
	}
	
	/// <summary>
	/// Does not touch distance this game or the lane-shift and graze counts. The start states that
	/// call this reset those right afterwards.
	/// </summary>
	public void ResetGameVariablesToNewInfinityModeGame()
	{
		// reset checkpoint data
		CheckpointRENLABEX.Instance.ResetCheckpointData();
		
		// reset distance travelled
		DistanceRENLABEX.Instance.ResetDistanceTravelledThisLife();
		
		// reset points this game
		PointRENLABEX.Instance.ResetPointsThisGame();
		
		// reset point value
		PointRENLABEX.Instance.ResetPointValue();
		
		// reset combo data
		ComboRENLABEX.Instance.ResetCombo();
		
		// stop cam shake
		_camShakeScript.StopCameraShake();
		
		// reset extra lives data
		ExtraLivesRENLABEX.Instance.ResetExtraLivesRemainingThisSession();
	}
}
