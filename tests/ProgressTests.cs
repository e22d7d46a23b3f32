using System.IO;
using GameJolt;
using UnityEngine;
using Xunit;
using A = AchievementManager.Achievement;
using Check = AchievementCheckRENLABEX.Achievements;
using P = BuildControlValues.TargetPlatform;
using U = AchievementManager.Upgrade;

public class ProgressTests {
	static AchievementManager Progress { get { return AchievementManager.Instance; } }
	static GameManager Game { get { return GameManager.Instance; } }

	static bool Award(Check goal) {
		return AchievementCheckRENLABEX.Instance.AwardAchievements(goal);
	}

	[Fact]
	public void UpgradeIsBoughtWithEnoughCreditsAndRefusedWhenShortOrAtMax() {
		using (Harness h = new Harness().Rules()) {
			ReferableInt credits = DataSharepoint.Instance.GetReferableInt("accumulatedPointsInThisApp");
			Progress.AddToAccumulatedPointsInThisApp(9999);
			Assert.False(Progress.IncrementUpgrade(U.PointValueUp));
			Assert.Equal(1, Progress.GetUpgradeLevel(U.PointValueUp));
			Assert.Equal(9999, credits.Data);

			Progress.AddToAccumulatedPointsInThisApp(3001);
			Assert.True(Progress.IncrementUpgrade(U.PointValueUp));
			Assert.Equal(2, Progress.GetUpgradeLevel(U.PointValueUp));
			Assert.Equal(3000, credits.Data);
			Assert.True(Progress.IncrementUpgrade(U.ExtraLives));
			Assert.Equal(0, credits.Data);

			// DisableAds: level 0 costs 100000000; at its max the cost slot reads 0, yet it is refused.
			Progress.AddToAccumulatedPointsInThisApp(100000005);
			Assert.True(Progress.IncrementUpgrade(U.DisableAds));
			Assert.Equal(5, credits.Data);
			Assert.False(Progress.IncrementUpgrade(U.DisableAds));
			Assert.Equal(1, Progress.GetUpgradeLevel(U.DisableAds));
			Assert.Equal(5, credits.Data);
			Assert.Contains("beyond max range", h.Log);
		}
	}

	[Fact]
	public void RangedIntCyclesWithinItsRangeOrOverride() {
		RangedInt r = new RangedInt(1, 3, "X", null);
		Assert.Equal(2, r.CycleUp());
		Assert.Equal(3, r.CycleUp());
		Assert.Equal(0, r.CycleUp());
		Assert.Equal(1, r.CycleUp(1));
		Assert.Equal(0, r.CycleUp(1));
		Assert.True(r.Set(3));
		Assert.Equal(0, r.CycleUp(5));
		Assert.Equal(3, r.CycleDown());
		Assert.Equal(2, r.CycleDown());
		Assert.True(r.Set(0));
		Assert.Equal(3, r.CycleDown());
		Assert.True(r.Set(0));
		Assert.Equal(2, r.CycleDown(2));
		Assert.False(r.Set(4));
		Assert.False(r.Set(-1));
		Assert.Equal(2, r.CurrentLevel);
	}

	[Fact]
	public void SavedProgressSurvivesAReload() {
		using (Harness h = new Harness().Rules()) {
			Progress.AddToAccumulatedPointsInThisApp(25000);
			Assert.True(Progress.IncrementUpgrade(U.PointValueUp));
			Progress.IncrementAchievement(A.LoneRoadSurvivor);
			Progress.CycleOptionUp(AchievementManager.Option.EnableSounds);
			Progress.CycleOptionUp(AchievementManager.Option.CarColor, 2);
			Progress.TutorialCompleted = 1;
			Progress.HighestAccumulatedPointsInOneGame.Data = 777;
			Progress.FarthestDistanceAchievedInOneLife.Data = 1234.5f;
			DataSharepoint.Instance.GetReferableString("GJUsername").Data = "alice";
			Progress.SavePlayerPrefs();
			Progress.AddToAccumulatedPointsInThisApp(1);

			Engine.Unload();
			h.Rules();
			Assert.Equal(15000, DataSharepoint.Instance.GetReferableInt("accumulatedPointsInThisApp").Data);
			Assert.Equal(2, Progress.GetUpgradeLevel(U.PointValueUp));
			Assert.Equal(1, Progress.GetUpgradeLevel(U.CarColors));
			Assert.Equal(1, Progress.GetAchievementLevel(A.LoneRoadSurvivor));
			Assert.Equal(0, Progress.GetOptionLevel(AchievementManager.Option.EnableSounds));
			Assert.Equal(1, Progress.GetOptionLevel(AchievementManager.Option.CarColor));
			Assert.Equal(1, Progress.TutorialCompleted);
			Assert.Equal(777, DataSharepoint.Instance.GetReferableInt("highestAccumulatedPointsInOneGame").Data);
			Assert.Equal(1234.5f, DataSharepoint.Instance.GetReferableFloat("farthestDistanceAchievedInOneLife").Data);
			Assert.Equal("alice", DataSharepoint.Instance.GetReferableString("GJUsername").Data);
			Assert.Equal("token", DataSharepoint.Instance.GetReferableString("GJToken").Data);
		}
	}

	[Fact]
	public void FirstRunGivesPlatformCreditsAndFirstLevelUpgrades() {
		using (Harness h = new Harness().Rules()) {
			Assert.Equal(0, Progress.AccumulatedPointsInThisApp.Data);
			foreach (U upgrade in new[] { U.PointValueUp, U.ExtraLives, U.ComboBoost, U.CarColors }) {
				Assert.Equal(1, Progress.GetUpgradeLevel(upgrade));
			}
			Assert.Equal(0, Progress.GetUpgradeLevel(U.DisableAds));
			Assert.Equal(2, Progress.GetOptionLevel(AchievementManager.Option.EnableSounds));
			Assert.Equal(0, Progress.GetAchievementLevel(A.KingOfTheRoad));
			Assert.Contains("PrefsModified\t1", File.ReadAllText(h.PrefsPath));
		}
		using (Harness h = new Harness().Rules(P.WebDownloadForGameJolt)) {
			Assert.Equal(10000, Progress.AccumulatedPointsInThisApp.Data);
			Assert.Equal(1, Progress.GetUpgradeLevel(U.CarColors));
		}
	}

	[Fact]
	public void SaveBefore016GetsOneMoreCarColorsLevel() {
		using (Harness h = new Harness()) {
			File.WriteAllLines(h.PrefsPath, new[] { "PrefsModified\t1", "BuildNumber\t0.15", "Upgrade03\t1", "AccumulatedPoints\t42" });
			h.Rules();
			Assert.Equal(2, Progress.GetUpgradeLevel(U.CarColors));
			Assert.Equal(42, Progress.AccumulatedPointsInThisApp.Data);
			Assert.Contains("upgrading from pre v0.16", h.Log);
		}
		using (Harness h = new Harness()) {
			File.WriteAllLines(h.PrefsPath, new[] { "PrefsModified\t1", "BuildNumber\t0.16", "Upgrade03\t1" });
			h.Rules();
			Assert.Equal(1, Progress.GetUpgradeLevel(U.CarColors));
		}
	}

	[Fact]
	public void InterstateHaulerClimbsOnGameDistanceAndSaves() {
		using (Harness h = new Harness().Rules()) {
			Game.DistanceTravelledThisLife.Data = 50000;
			Game.DistanceTravelledThisGame = 1999;
			Assert.False(Award(Check.InterstateHauler));
			Game.DistanceTravelledThisGame = 5000;
			Assert.True(Award(Check.InterstateHauler));
			Assert.Equal(2, Progress.GetAchievementLevel(A.InterstateHauler));
			Assert.Contains("Achievement00\t2", File.ReadAllText(h.PrefsPath));
			Game.DistanceTravelledThisGame = 30000;
			Assert.True(Award(Check.InterstateHauler));
			Assert.Equal(4, Progress.GetAchievementLevel(A.InterstateHauler));
			Assert.False(Award(Check.InterstateHauler));
		}
	}

	[Fact]
	public void LoneRoadSurvivorClimbsOnLifeDistance() {
		using (Harness h = new Harness().Rules()) {
			Game.DistanceTravelledThisGame = 50000;
			Game.DistanceTravelledThisLife.Data = 999;
			Assert.False(Award(Check.LoneRoadSurvivor));
			Game.DistanceTravelledThisLife.Data = 7000;
			Assert.True(Award(Check.LoneRoadSurvivor));
			Assert.Equal(3, Progress.GetAchievementLevel(A.LoneRoadSurvivor));
			Game.DistanceTravelledThisLife.Data = 10000;
			Assert.True(Award(Check.LoneRoadSurvivor));
			Assert.Equal(4, Progress.GetAchievementLevel(A.LoneRoadSurvivor));
		}
	}

	[Fact]
	public void GetawayDriverNeedsThePointsWithin5000() {
		using (Harness h = new Harness().Rules()) {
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
		using (Harness h = new Harness().Rules()) {
			// DisableAds at its max (1) is not an upgrade at level 2.
			RulesLayout.Ranged("upgradeDisableAds").Set(1);
			Assert.False(Award(Check.TrickedOutRider));
			RulesLayout.Ranged("upgradeComboBoost").Set(2);
			Assert.True(Award(Check.TrickedOutRider));
			Assert.Equal(1, Progress.GetAchievementLevel(A.TrickedOutRider));
			// Three at level 2, then one at max (DisableAds): two tiers in one call, not three.
			RulesLayout.Ranged("upgradePointValueUp").Set(2);
			RulesLayout.Ranged("upgradeExtraLives").Set(2);
			Assert.True(Award(Check.TrickedOutRider));
			Assert.Equal(3, Progress.GetAchievementLevel(A.TrickedOutRider));
			RulesLayout.Ranged("upgradeComboBoost").Set(4);
			RulesLayout.Ranged("upgradeCarColors").Set(3);
			Assert.True(Award(Check.TrickedOutRider));
			Assert.Equal(4, Progress.GetAchievementLevel(A.TrickedOutRider));
			Assert.False(Award(Check.TrickedOutRider));
		}
	}

	[Fact]
	public void KingOfTheRoadChecksItsFourParts() {
		using (Harness h = new Harness().Rules()) {
			// A clean, pointless, 4000-long life passes Invert and both Smooth Operators at once.
			Game.DistanceTravelledThisLife.Data = 4000;
			Assert.True(Award(Check.KingOfTheRoad));
			Assert.Equal(3, Progress.GetAchievementLevel(A.KingOfTheRoad));
			for (int i = 0; i < 49; i++) Game.IncrementGrazeCount();
			Assert.False(Award(Check.KingOfTheRoad));
			Game.IncrementGrazeCount();
			Assert.True(Award(Check.KingOfTheRoad));
			Assert.Equal(4, Progress.GetAchievementLevel(A.KingOfTheRoad));

			Progress.InitializePlayerPrefs();
			Game.ResetGrazeCount();
			Game.DistanceTravelledThisLife.Data = 1999;
			Assert.False(Award(Check.KingOfTheRoad));
			Game.DistanceTravelledThisLife.Data = 2000;
			Game.AccumulatedPointsThisGame.Data = 51;
			Assert.False(Award(Check.KingOfTheRoad));
			Game.AccumulatedPointsThisGame.Data = 50;
			Assert.True(Award(Check.KingOfTheRoad));
			Assert.Equal(1, Progress.GetAchievementLevel(A.KingOfTheRoad));

			Game.DistanceTravelledThisLife.Data = 3000;
			for (int i = 0; i < 51; i++) Game.IncrementLaneShiftCount();
			Assert.False(Award(Check.KingOfTheRoad));
			Game.ResetLaneShiftCount();
			Game.IncrementLaneShiftCount();
			Assert.True(Award(Check.KingOfTheRoad));
			Assert.Equal(2, Progress.GetAchievementLevel(A.KingOfTheRoad));

			Game.DistanceTravelledThisLife.Data = 4000;
			Game.IncrementGrazeCount();
			Assert.False(Award(Check.KingOfTheRoad));
			Assert.Equal(2, Progress.GetAchievementLevel(A.KingOfTheRoad));
		}
	}

	[Fact]
	public void GameJoltCallsReachTheServiceOnAGameJoltPlatform() {
		using (Harness h = new Harness().Rules(P.PCStandaloneForGameJolt)) {
			DataSharepoint.Instance.GetReferableString("GJUsername").Data = "alice";
			DataSharepoint.Instance.GetReferableString("GJToken").Data = "t0k";
			GameJoltAchievementCheckRENLABEX jolt = GameJoltAchievementCheckRENLABEX.Instance;
			Assert.True(jolt.AwardAchievements(GameJoltAchievementCheckRENLABEX.Achievements.KingOfTheRoad, 4));
			Assert.False(jolt.AwardAchievements(GameJoltAchievementCheckRENLABEX.Achievements.KingOfTheRoad, 0));
			Game.DistanceTravelledThisGame = 2000;
			Assert.True(Award(Check.InterstateHauler));
			Assert.Equal(new[] { 1001, 1044 }, Sorted(GameJoltService.GetTrophies("alice", "t0k")));

			jolt.AwardBestPointRun(4321);
			jolt.AwardBestDistanceRun(987.9f);
			Assert.Empty(GameJoltService.GetScores("alice", "t0k", 1));
			Engine.RunFrame();
			Assert.Equal(new[] { 4321 }, GameJoltService.GetScores("alice", "t0k", 1));
			Assert.Equal(new[] { 987 }, GameJoltService.GetScores("alice", "t0k", 2));
			Assert.Empty(GameJoltService.GetTrophies("username", "token"));
		}
	}

	[Fact]
	public void GameJoltCallsAreSkippedOnOtherPlatforms() {
		using (Harness h = new Harness().Rules(P.PC)) {
			GameJoltAchievementCheckRENLABEX jolt = GameJoltAchievementCheckRENLABEX.Instance;
			Assert.False(jolt.AwardAchievements(GameJoltAchievementCheckRENLABEX.Achievements.KingOfTheRoad, 4));
			Game.DistanceTravelledThisGame = 2000;
			Assert.True(Award(Check.InterstateHauler));
			jolt.AwardBestPointRun(4321);
			Engine.RunFrame();
			Engine.RunFrame();
			Assert.Empty(GameJoltService.GetTrophies("username", "token"));
			Assert.Empty(GameJoltService.GetScores("username", "token", 1));
			Assert.Contains("not GameJolt enabled", h.Log);
			Assert.DoesNotContain("GameJolt:", h.Log);
		}
	}

	static int[] Sorted(System.Collections.Generic.IEnumerable<int> values) {
		return System.Linq.Enumerable.ToArray(System.Linq.Enumerable.OrderBy(values, v => v));
	}
}
