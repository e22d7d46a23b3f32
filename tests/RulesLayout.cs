using System;
using UnityEngine;

/// <summary>
/// The small layout the rule tests share: build values, the sharepoint with the keys its readers
/// set, the progress scripts, a LevelManager for the segment length, and the game's rule scripts.
/// </summary>
static class RulesLayout {
	public static void Build(BuildControlValues.TargetPlatform platform) {
		new GameObject("Build").AddComponent<BuildControlValues>().ReleasePlatform = platform;
		DataSharepoint data = new GameObject("Data").AddComponent<DataSharepoint>();
		data.BoolKeys = new string[0];
		data.IntKeys = new string[0];
		data.RangedIntKeys = new string[] { "upgradePointValueUp", "upgradeExtraLives", "upgradeComboBoost", "upgradeCarColors",
			"upgradeDisableAds", "achievementInterstateHauler", "achievementLoneRoadSurvivor", "achievementGetawayDriver",
			"achievementTrickedOutRider", "achievementKingOfTheRoad", "optionSounds", "optionCarColors", "optionDisableAds" };
		data.ReferableIntKeys = new string[] { "accumulatedPointsInThisApp", "highestAccumulatedPointsInOneGame", "ComboLevel",
			"gameplayExtraLivesThisSession", "gameplayAccumulatedPointsThisGame", "gameplayPointValueUpCurrentLevel" };
		data.ReferableFloatKeys = new string[] { "farthestDistanceAchievedInOneLife", "BuildNumber", "gameplayDistanceTravelledThisLife" };
		data.ReferableStringKeys = new string[] { "GJUsername", "GJToken" };
		GameObject progress = new GameObject("Progress");
		progress.AddComponent<AchievementManager>();
		progress.AddComponent<AchievementCheckRENLABEX>();
		progress.AddComponent<GameJoltAchievementCheckRENLABEX>();
		progress.AddComponent<GameJoltInterface>();
		new GameObject("Level").AddComponent<LevelManager>();
		GameObject game = new GameObject("Game");
		game.AddComponent<GameManager>();
		game.AddComponent<CheckpointRENLABEX>();
		game.AddComponent<ComboRENLABEX>();
		game.AddComponent<DistanceRENLABEX>();
		game.AddComponent<ExtraLivesRENLABEX>();
		game.AddComponent<PointRENLABEX>();
		game.AddComponent<PointValueRENLABEX>();
	}

	/// <summary>Loads the layout (and any extra objects), then runs the frame that calls Start.</summary>
	public static Harness Rules(this Harness h, BuildControlValues.TargetPlatform platform = BuildControlValues.TargetPlatform.PC, Action extra = null) {
		h.Load(() => {
			Build(platform);
			if (extra != null) extra();
		});
		Engine.RunFrame();
		return h;
	}

	public static RangedInt Ranged(string key) {
		return DataSharepoint.Instance.GetRangedInt(key);
	}
}
