/*
 * Checks AchievementManager upgrades and AchievementCheckRENLABEX goals on a started game. Each
 * test writes GameManager counters or DataSharepoint ranged ints directly, then calls Award and
 * reads the stored level. Award reports whether a goal's level rose, so a check that changes
 * nothing returns false. A single check may lift a goal by several tiers, and the result is saved
 * to the harness's PlayerPrefs file. The last test starts the GameJolt platform and reads trophy
 * sends from the log.
 */
using System.IO;
using System.Text.RegularExpressions;
using Xunit;
using A = AchievementManager.Achievement;
using Check = AchievementCheckRENLABEX.Achievements;
using P = BuildControlValues.TargetPlatform;
using U = AchievementManager.Upgrade;

/// <summary>
/// The progress rules that no job reaches: an upgrade at its max (the shop hides it), several
/// achievement tiers in one check, each goal's own conditions, and a trophy for a tier above 1.
/// Each runs on the game layout after its first frame.
/// </summary>
public class ProgressTests {
	static AchievementManager Progress { get { return AchievementManager.Instance; } }
	static GameManager Game { get { return GameManager.Instance; } }

	/// <summary>
	/// Returns true only when the check raised the goal's level. Repeating a check with unchanged
	/// counters returns false.
	/// </summary>
	static bool Award(Check goal) {
		return AchievementCheckRENLABEX.Instance.AwardAchievements(goal);
	}

	/// <summary>
	/// Writes upgrade levels straight through their prefs keys, skipping shop costs and point
	/// deductions.
	/// </summary>
	static RangedInt Ranged(string key) {
		return DataSharepoint.Instance.GetRangedInt(key);
	}

	[Fact]
	public void UpgradeAtMaxIsRefusedThoughItsCostSlotReadsZero() {
		using (Harness h = new Harness().Started()) {
			// DisableAds: level 0 costs 100000000; at its max (1) the cost slot reads 0.
			Progress.AddToAccumulatedPointsInThisApp(100000005);
			Assert.True(Progress.IncrementUpgrade(U.DisableAds));
			Assert.Equal(5, Progress.AccumulatedPointsInThisApp.Data);
			Assert.False(Progress.IncrementUpgrade(U.DisableAds));
			Assert.Equal(1, Progress.GetUpgradeLevel(U.DisableAds));
			Assert.Equal(5, Progress.AccumulatedPointsInThisApp.Data);
			Assert.Contains("beyond max range", h.Log);
		}
	}

	[Fact]
	public void DistanceGoalsClimbSeveralTiersInOneCheckAndSave() {
		using (Harness h = new Harness().Started()) {
			// At 1999 this game and 999 this life, neither goal reaches tier 1. Raising only the
			// game distance to 5000 then lifts InterstateHauler from 0 to 2 in a single check.
			Game.DistanceTravelledThisLife.Data = 999;
			Game.DistanceTravelledThisGame = 1999;
			Assert.False(Award(Check.InterstateHauler));
			Assert.False(Award(Check.LoneRoadSurvivor));
			Game.DistanceTravelledThisGame = 5000;
			Assert.True(Award(Check.InterstateHauler));
			Assert.Equal(2, Progress.GetAchievementLevel(A.InterstateHauler));
			// The awarded level is already in the PlayerPrefs file, written as the key, a tab,
			// then the level.
			Assert.Contains("Achievement00\t2", File.ReadAllText(h.PrefsPath));
			Game.DistanceTravelledThisLife.Data = 7000;
			Assert.True(Award(Check.LoneRoadSurvivor));
			Assert.Equal(3, Progress.GetAchievementLevel(A.LoneRoadSurvivor));
			// 30000 reaches tier 4. The same check repeated with no change returns false.
			Game.DistanceTravelledThisGame = 30000;
			Assert.True(Award(Check.InterstateHauler));
			Assert.Equal(4, Progress.GetAchievementLevel(A.InterstateHauler));
			Assert.False(Award(Check.InterstateHauler));
		}
	}

	[Fact]
	public void GetawayDriverNeedsThePointsWithin5000() {
		// GetawayDriver counts the points of a life no longer than 5000. 999 points fail; 3000
		// give tier 2. 8000 points fail at a distance of 5001, then reach tier 4 at a distance of
		// 100.
		using (Harness h = new Harness().Started()) {
			Game.DistanceTravelledThisLife.Data = 5000;
			Game.AccumulatedPointsThisGame.Data = 999;
			Assert.False(Award(Check.GetawayDriver));
			Game.AccumulatedPointsThisGame.Data = 3000;
			Assert.True(Award(Check.GetawayDriver));
			Assert.Equal(2, Progress.GetAchievementLevel(A.GetawayDriver));
			Game.AccumulatedPointsThisGame.Data = 8000;
			Game.DistanceTravelledThisLife.Data = 5001;
			Assert.False(Award(Check.GetawayDriver));
			Game.DistanceTravelledThisLife.Data = 100;
			Assert.True(Award(Check.GetawayDriver));
			Assert.Equal(4, Progress.GetAchievementLevel(A.GetawayDriver));
		}
	}

	[Fact]
	public void TrickedOutRiderCountsUpgradeLevelsAndMaxes() {
		using (Harness h = new Harness().Started()) {
			// DisableAds at its max (1) is not an upgrade at level 2.
			Ranged("upgradeDisableAds").Set(1);
			Assert.False(Award(Check.TrickedOutRider));
			Ranged("upgradeComboBoost").Set(2);
			Assert.True(Award(Check.TrickedOutRider));
			Assert.Equal(1, Progress.GetAchievementLevel(A.TrickedOutRider));
			// Three at level 2, then one at max (DisableAds): two tiers in one call, not three.
			Ranged("upgradePointValueUp").Set(2);
			Ranged("upgradeExtraLives").Set(2);
			Assert.True(Award(Check.TrickedOutRider));
			Assert.Equal(3, Progress.GetAchievementLevel(A.TrickedOutRider));
			// Raising ComboBoost to 4 and CarColors to 3 reaches tier 4, and a repeat check
			// returns false.
			Ranged("upgradeComboBoost").Set(4);
			Ranged("upgradeCarColors").Set(3);
			Assert.True(Award(Check.TrickedOutRider));
			Assert.Equal(4, Progress.GetAchievementLevel(A.TrickedOutRider));
			Assert.False(Award(Check.TrickedOutRider));
		}
	}

	[Fact]
	public void KingOfTheRoadChecksItsFourParts() {
		using (Harness h = new Harness().Started()) {
			// A clean, pointless, 4000-long life passes Invert and both Smooth Operators at once.
			Game.DistanceTravelledThisLife.Data = 4000;
			// A 4000-long life with no points, grazes or lane shifts gives tier 3 at once. The
			// graze requirement then needs 50: 49 fail and the 50th gives tier 4.
			Assert.True(Award(Check.KingOfTheRoad));
			Assert.Equal(3, Progress.GetAchievementLevel(A.KingOfTheRoad));
			for (int i = 0; i < 49; i++) Game.IncrementGrazeCount();
			Assert.False(Award(Check.KingOfTheRoad));
			Game.IncrementGrazeCount();
			Assert.True(Award(Check.KingOfTheRoad));
			Assert.Equal(4, Progress.GetAchievementLevel(A.KingOfTheRoad));

			// The next award lands at tier 1, so this call brings the stored level back below it.
			// The graze count is reset by hand.
			Progress.InitializePlayerPrefs();
			Game.ResetGrazeCount();
			// 1999 is short of the 2000 this tier needs. At 2000, 51 points fail and 50 pass.
			Game.DistanceTravelledThisLife.Data = 1999;
			Assert.False(Award(Check.KingOfTheRoad));
			Game.DistanceTravelledThisLife.Data = 2000;
			Game.AccumulatedPointsThisGame.Data = 51;
			Assert.False(Award(Check.KingOfTheRoad));
			Game.AccumulatedPointsThisGame.Data = 50;
			Assert.True(Award(Check.KingOfTheRoad));
			Assert.Equal(1, Progress.GetAchievementLevel(A.KingOfTheRoad));

			Game.DistanceTravelledThisLife.Data = 3000;
			// 51 lane shifts fail at 3000; after a reset, a single shift passes, giving tier 2.
			for (int i = 0; i < 51; i++) Game.IncrementLaneShiftCount();
			Assert.False(Award(Check.KingOfTheRoad));
			Game.ResetLaneShiftCount();
			Game.IncrementLaneShiftCount();
			Assert.True(Award(Check.KingOfTheRoad));
			Assert.Equal(2, Progress.GetAchievementLevel(A.KingOfTheRoad));

			Game.DistanceTravelledThisLife.Data = 4000;
			// With one graze and one lane shift on record, the 4000 life no longer passes, and the
			// level stays at 2.
			Game.IncrementGrazeCount();
			Assert.False(Award(Check.KingOfTheRoad));
			Assert.Equal(2, Progress.GetAchievementLevel(A.KingOfTheRoad));
		}
	}

	[Fact]
	public void GameJoltSendsTheTrophyOfTheLevelReachedAndNoneForLevel0() {
		// The harness starts the GameJolt platform, and the username is set before awarding. Level
		// 4 sends one trophy, logged with the username. Level 0 returns false and sends nothing,
		// so exactly one trophy line appears in the log.
		using (Harness h = new Harness().Started(P.PCStandaloneForGameJolt)) {
			DataSharepoint.Instance.GetReferableString("GJUsername").Data = "alice";
			GameJoltAchievementCheckRENLABEX jolt = GameJoltAchievementCheckRENLABEX.Instance;
			Assert.True(jolt.AwardAchievements(GameJoltAchievementCheckRENLABEX.Achievements.KingOfTheRoad, 4));
			Assert.Contains("GameJolt: trophy 1044 for alice", h.Log);
			Assert.False(jolt.AwardAchievements(GameJoltAchievementCheckRENLABEX.Achievements.KingOfTheRoad, 0));
			Assert.Single(Regex.Matches(h.Log, "GameJolt: trophy"));
		}
	}
}
