/*
 * Raises achievement levels kept by AchievementManager by comparing GameManager run statistics, or
 * for TrickedOutRider the player's five upgrade levels, against per-level thresholds. A caller
 * passes an enum value to AwardAchievements, which dispatches to one private checker. Each checker
 * reads the current level, tests the stats for that level and calls IncrementAchievement. When any
 * level rises, the new level is passed to GameJoltAchievementCheckRENLABEX.Instance and
 * AchievementManager saves once. Instance stays null until Awake runs, so callers must wait for
 * it.
 */
using UnityEngine;




public class AchievementCheckRENLABEX : MonoBehaviour 
{
	/// <summary>
	/// Holds whichever component ran Awake last; with two in a scene, the earlier one is no longer
	/// reachable through it.
	/// </summary>
	public static AchievementCheckRENLABEX Instance;

	/// <summary>
	/// Each value is mapped by hand, in AwardAchievements, to the matching AchievementManager and
	/// GameJoltAchievementCheckRENLABEX values, so a new value needs its own case there.
	/// </summary>
	public enum Achievements
	{
		InterstateHauler,
		LoneRoadSurvivor, 
		GetawayDriver, 
		TrickedOutRider, 
		KingOfTheRoad
	}

	// ACHIEVEMENT: Interstate hauler			 
	private int[] accumulatedDistanceToTravelToUpgradeAchievement00 = {2000, 5000, 15000, 30000};


	// ACHIEVEMENT: Lone Road Survivor
	private int[] continuousDistanceToTravelToUpgradeAchievement01 = {1000, 3000, 7000, 10000};


	// ACHIEVEMENT: Getaway driver
	private int[] continuousDistanceToTravelToUpgradeAchievement02 = {5000, 5000, 5000, 5000};
	/// <summary>
	/// Index-aligned with the array above it: level ii passes when distance this life is at most
	/// 5000 and points this game are at least this entry, e.g. level 2 needs 5000 points within
	/// 5000 distance.
	/// </summary>
	private int[] pointsToGetAtDistanceToUpgradeAchievement02 = {1000, 3000, 5000, 8000};


	// ACHIEVEMENT: Tricked out rider				 
	//My Note: This one is special and is handeled uniquely

	// ACHIEVEMENT: King of the road	
	private int[] accumulatedDistanceToTravelToUpgradeAchievement04 = {2000, 3000, 4000, 4000};

	//My Note: Special Goal: invert, smooth operator, Road rage

		// Part A: Invert					 
		public int KOTRInvertedRunMaxPoints = 50;
		// Part B: Smooth Operator
		public int KOTRSmoothOperator01MaxShifts = 50;
		/// <summary>
		/// Has no initializer, so it is 0 unless set on the component; at 0, King of the Road level
		/// 2 demands a run with no grazes at all.
		/// </summary>
		public int KOTRSmoothOperator02MaxGraze;
		// Part C: Road Rage
		public int KOTRRoadRageMinGraze = 50;








	


	void Awake ()
	{
		Instance = this;
	}

	/// <summary>
	/// Returns true when at least one level rose in this call; false also covers an already maxed
	/// achievement.
	/// </summary>
	public bool AwardAchievements(Achievements achievementType)
	{
		bool returnValue = false;

		switch(achievementType)
		{
		case Achievements.InterstateHauler:
			returnValue = AwardInterstateHauler();
			if (returnValue)
			{
				// The level is read after the checker ran, so GameJolt gets the new level, which
				// may be several steps above the old one.
				GameJoltAchievementCheckRENLABEX.Instance.AwardAchievements(
					GameJoltAchievementCheckRENLABEX.Achievements.InterstateHauler, AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.InterstateHauler));
			}
			break;
			
					
		case Achievements.LoneRoadSurvivor:
			returnValue = AwardLoneRoadSurvivor();
			if (returnValue)
			{
				GameJoltAchievementCheckRENLABEX.Instance.AwardAchievements(
					GameJoltAchievementCheckRENLABEX.Achievements.LoneRoadSurvivor, AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.LoneRoadSurvivor));
			}
			break;
						

		case Achievements.GetawayDriver:
			returnValue = AwardGetawayDriver();
			if (returnValue)
			{
				GameJoltAchievementCheckRENLABEX.Instance.AwardAchievements(
					GameJoltAchievementCheckRENLABEX.Achievements.GetawayDriver, AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.GetawayDriver));
			}
			break;
			
					
		case Achievements.TrickedOutRider:
			returnValue = AwardTrickedOutRider();
			if (returnValue)
			{
				GameJoltAchievementCheckRENLABEX.Instance.AwardAchievements(
					GameJoltAchievementCheckRENLABEX.Achievements.TrickedOutRider, AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.TrickedOutRider));
			}
			break;


		case Achievements.KingOfTheRoad:
			returnValue = AwardKingOfTheRoad();
			if (returnValue)
			{
				GameJoltAchievementCheckRENLABEX.Instance.AwardAchievements(
					GameJoltAchievementCheckRENLABEX.Achievements.KingOfTheRoad, AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.KingOfTheRoad));
			}
			break;
		}

		//Save Changes if any achievement was awarded
		if (returnValue)
		{
			// Saving happens once here, not inside each checker, so a call that raises several
			// levels still writes only once.
			AchievementManager.Instance.SavePlayerPrefs();
		}
	
		return returnValue;
	}







	/***********************************************************************************************************************/
	/* Specific Achievement Methods                                                                                        */
	/***********************************************************************************************************************/

	#region InteratateHauler Achievement
	
	private bool AwardInterstateHauler()
	{
		bool returnValue = false;

		// The level is re-read on every pass, so one call can climb several levels: at level 0
		// with 6000 distance, ii=0 passes 2000 (level 1), ii=1 passes 5000 (level 2), ii=2 fails
		// 15000. Once the level reaches the array length, 4, no index matches again.
		for (int ii = 0; ii < accumulatedDistanceToTravelToUpgradeAchievement00.Length; ii++)
		{
			if (AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.InterstateHauler) == ii && 
			    GameManager.Instance.DistanceTravelledThisGame >= accumulatedDistanceToTravelToUpgradeAchievement00[ii])
			{
				AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.InterstateHauler);
				returnValue = true;
			}
		}	
		
		return returnValue;
	}

	#endregion InteratateHauler Achievement






	#region LoneRoadSurvivor
	private bool AwardLoneRoadSurvivor()
	{
		bool returnValue = false;

		for (int ii = 0; ii < continuousDistanceToTravelToUpgradeAchievement01.Length; ii++)
		{
			// Same cascade as Interstate Hauler, but measured against the distance of the current
			// life rather than the whole game.
			if (AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.LoneRoadSurvivor) == ii && 
			    GameManager.Instance.DistanceTravelledThisLife.Data >= continuousDistanceToTravelToUpgradeAchievement01[ii])
			{
				AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.LoneRoadSurvivor);
				returnValue = true;
			}
		}	



				
		return returnValue;
	}
	#endregion LoneRoadSurvivor





	#region GetawayDriver
	private bool AwardGetawayDriver()
	{
		bool returnValue = false;

		for (int ii = 0; ii < continuousDistanceToTravelToUpgradeAchievement02.Length; ii++)
		{
			// Distance here is an upper bound, so the points must be earned before 5000 distance
			// this life; since every distance entry is equal, 3500 points at 4000 distance moves
			// level 0 to level 2 in one call.
			if (AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.GetawayDriver) == ii && 
			    GameManager.Instance.DistanceTravelledThisLife.Data <= continuousDistanceToTravelToUpgradeAchievement02[ii] &&
			    GameManager.Instance.AccumulatedPointsThisGame.Data >= pointsToGetAtDistanceToUpgradeAchievement02[ii])
			{
				AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.GetawayDriver);
				returnValue = true;
			}
		}

		return returnValue;
	}
	#endregion GetawayDriver
	

	#region KingOfTheRoad
	private bool AwardKingOfTheRoad()
	{
		bool returnValue = false;

		for (int ii = 0; ii < accumulatedDistanceToTravelToUpgradeAchievement04.Length; ii++)
		{
			// The distance gate alone is not enough: each level also needs its own condition in
			// the switch below, and the level still cascades because the next pass re-reads it.
			if (AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.KingOfTheRoad) == ii && 
			    GameManager.Instance.DistanceTravelledThisLife.Data >= accumulatedDistanceToTravelToUpgradeAchievement04[ii])
			{
				// Equals ii here, since the condition above just required it, so the default case
				// is only a guard.
				int levelToCheck = AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.KingOfTheRoad);

				switch(levelToCheck)
				{
				// Passes only when this game's points stay at or below KOTRInvertedRunMaxPoints,
				// 50 by default.
				case 0: //Invert
					if (GameManager.Instance.AccumulatedPointsThisGame.Data <= KOTRInvertedRunMaxPoints)
					{
						AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.KingOfTheRoad);
						returnValue = true;
					}
					break;
				// Compares the lane shift count against KOTRSmoothOperator01MaxShifts, 50 by
				// default.
				case 1: //Smooth Operator
					if (GameManager.Instance.LaneShiftCount <= KOTRSmoothOperator01MaxShifts)
					{
						AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.KingOfTheRoad);
						returnValue = true;
					}
					break;

				case 2: //Smooth Operator
					if (GameManager.Instance.GrazeCount <= KOTRSmoothOperator02MaxGraze)
					{
						AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.KingOfTheRoad);
						returnValue = true;
					}
					break;

				// Needs at least KOTRRoadRageMinGraze grazes, the opposite of level 2, so with
				// default values levels 2 and 3 cannot both pass in the same call.
				case 3: //Road Rage
					if (GameManager.Instance.GrazeCount >= KOTRRoadRageMinGraze)
					{
						AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.KingOfTheRoad);
						returnValue = true;
					}
					break;

				default:
					break;
				}
			}
		}
		
		return returnValue;
	}
	#endregion KingOfTheRoad



	#region TrickedOutRider
	//***The logic for the check is different from the other achievements which caused this implementation
	
	private bool AwardTrickedOutRider()
	{
		bool returnValue = false;

		// The four checks run in sequence and each re-reads the level, so one call can climb
		// several steps. Steps: any one upgrade at level 2, then three at level 2, then one at its
		// max, then three at their max. Note the argument order is (count, level).
		if (AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.TrickedOutRider) == 0 &&
		    CheckAchievementsThatReachALevel(1,2))
		{
			AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.TrickedOutRider);
			returnValue = true;
		}
		
		if (AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.TrickedOutRider) == 1 &&
		    CheckAchievementsThatReachALevel(3,2))
		{
			AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.TrickedOutRider);
			returnValue = true;
		}

		if (AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.TrickedOutRider) == 2 &&
		    CheckAchievementsThatReachMaxLevel(1))
		{
			AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.TrickedOutRider);
			returnValue = true;
		}
		
		if (AchievementManager.Instance.GetAchievementLevel(AchievementManager.Achievement.TrickedOutRider) == 3 &&
		    CheckAchievementsThatReachMaxLevel(3))
		{
			AchievementManager.Instance.IncrementAchievement(AchievementManager.Achievement.TrickedOutRider);
			returnValue = true;
		}
		
		return returnValue;
	}
	
	
	
	/// <summary>
	/// Counts upgrades whose level is at least levelToReach and passes when that count reaches
	/// numberOfAchievementItems; levels {2,0,3,1,0} with (3,2) count 2 and fail.
	/// </summary>
	private bool CheckAchievementsThatReachALevel(int numberOfAchievementItems, int levelToReach)
	{
		int[] currentUpgradeLevels = BuildListOfCurrentAchievementLevels();

		int accumulatedAchieveLevel = 0;
		
		foreach(int number in currentUpgradeLevels)
		{
			if (number >= levelToReach)
			{
				accumulatedAchieveLevel++;
			}
		}

		if (accumulatedAchieveLevel >= numberOfAchievementItems){
			return true;
		}
		return false;
	}
	
	/// <summary>
	/// Counts only levels exactly equal to their max, pairing the two arrays by index.
	/// </summary>
	private bool CheckAchievementsThatReachMaxLevel(int numberOfAchievementItems)
	{
		int[] currentUpgradeLevels = BuildListOfCurrentAchievementLevels();
		//countLists should be same length
		int[] maxUpgradeValue = BuildListOfAchievementMax();

		int accumulatedAchieveLevels = 0;
		
		for (int ii = 0; ii < currentUpgradeLevels.Length; ii++)
		{
			if (currentUpgradeLevels[ii] == maxUpgradeValue[ii])
			{
				accumulatedAchieveLevels++;
			}
		}
		
		if (accumulatedAchieveLevels >= numberOfAchievementItems){
			return true;
		}
		return false;
	}
	
	
	
	/// <summary>
	/// The fixed order PointValueUp, ExtraLives, ComboBoost, CarColors, DisableAds must match
	/// BuildListOfAchievementMax, because the max check compares the two arrays position by
	/// position.
	/// </summary>
	private int[] BuildListOfCurrentAchievementLevels()
	{
		int totalNumberOfUpgrades = 5;
		
		int[] currentUpgradeLevels = new int[totalNumberOfUpgrades];

		currentUpgradeLevels[0] = AchievementManager.Instance.GetUpgradeLevel(AchievementManager.Upgrade.PointValueUp);
		currentUpgradeLevels[1] = AchievementManager.Instance.GetUpgradeLevel(AchievementManager.Upgrade.ExtraLives);
		currentUpgradeLevels[2] = AchievementManager.Instance.GetUpgradeLevel(AchievementManager.Upgrade.ComboBoost);
		currentUpgradeLevels[3] = AchievementManager.Instance.GetUpgradeLevel(AchievementManager.Upgrade.CarColors);
		currentUpgradeLevels[4] = AchievementManager.Instance.GetUpgradeLevel(AchievementManager.Upgrade.DisableAds);
		
		return currentUpgradeLevels;
	}
	
	/// <summary>
	/// Same order and length as BuildListOfCurrentAchievementLevels; changing one without the other
	/// pairs levels with the wrong max.
	/// </summary>
	private int[] BuildListOfAchievementMax()
	{
		int totalNumberOfUpgrades = 5;
		
		int[] maxUpgradeValue = new int[totalNumberOfUpgrades];
		
		maxUpgradeValue[0] = AchievementManager.Instance.GetUpgradeMax(AchievementManager.Upgrade.PointValueUp);
		maxUpgradeValue[1] = AchievementManager.Instance.GetUpgradeMax(AchievementManager.Upgrade.ExtraLives);
		maxUpgradeValue[2] = AchievementManager.Instance.GetUpgradeMax(AchievementManager.Upgrade.ComboBoost);
		maxUpgradeValue[3] = AchievementManager.Instance.GetUpgradeMax(AchievementManager.Upgrade.CarColors);
		maxUpgradeValue[4] = AchievementManager.Instance.GetUpgradeMax(AchievementManager.Upgrade.DisableAds);
		
		return maxUpgradeValue;
	}
	#endregion TrickedOutRider
	
}
