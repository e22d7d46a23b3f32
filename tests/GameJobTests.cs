/*
 * Each test launches the whole game in a Harness, drives it with command strings such as "click
 * play", "key D", "wait 0.5" and "show", and checks the printed screen text, the log, the
 * saved-data file and scene objects. Seeded writes saved data before launch and Fresh writes none;
 * both then wait past the splash so the main menu is up. Until polls by waiting and showing until
 * a text appears, while Label and Number pull the newest value out of the printed text. Pref reads
 * the file on disk, so it sees only values the game has already saved.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;

/// <summary>
/// One test per game job (1 to 16, from launch to quit), each through GameLayout driven by typed
/// commands. The road: a run from the beginning meets set 3 from distance 710 (twelve orange cones
/// in lane 3, blue cones in lane 4, a wall between lanes 3 and 4), set 4 (a ramp in lane 6), set 5
/// (a barrier in lane 1, a hole under lanes 3 and 4), ... set 11 (a barrier in lane 0).
/// </summary>
public class GameJobTests {
	const BuildControlValues.TargetPlatform PC = BuildControlValues.TargetPlatform.PC;
	/// <summary>
	/// The GameJolt build is the one that sends trophies and scores in Job15; the PC build logs
	/// that GameJolt is skipped.
	/// </summary>
	const BuildControlValues.TargetPlatform GameJoltPC = BuildControlValues.TargetPlatform.PCStandaloneForGameJolt;

	/// <summary>A harness whose saved data is a finished tutorial with the starting upgrades, plus
	/// the KEY=VALUE pairs given; the game is loaded and the main menu is up.</summary>
	static Harness Seeded(BuildControlValues.TargetPlatform platform, params string[] prefs) {
		Harness h = new Harness();
		// BuildNumber 0.16 keeps the saved-data migration from running (Job01 seeds 0.15 to
		// trigger it), and the four upgrades start at level 1.
		Dictionary<string, string> values = new Dictionary<string, string> {
			{ "PrefsModified", "1" }, { "BuildNumber", "0.16" }, { "TutorialCompleted", "1" }, { "OptionEnableSound", "2" },
			{ "Upgrade00", "1" }, { "Upgrade01", "1" }, { "Upgrade02", "1" }, { "Upgrade03", "1" }
		};
		foreach (string pair in prefs) {
			// A pair replaces or adds one key, e.g. "Upgrade00=2" sets Upgrade00 to "2"; any text
			// after a second '=' is dropped.
			values[pair.Split('=')[0]] = pair.Split('=')[1];
		}
		// Written as key, tab, value lines, the format the PlayerPrefs stub reads, and before
		// h.Game, because that stub reads the file once at first use and keeps the values.
		File.WriteAllLines(h.PrefsPath, values.Select(pair => pair.Key + "\t" + pair.Value));
		h.Game(platform);
		// 1.2 seconds passes the splash, which Job01 shows is still up at 0.5 and gone at 1.1.
		h.Run("wait 1.2");
		return h;
	}

	static Harness Fresh(BuildControlValues.TargetPlatform platform = PC) {
		Harness h = new Harness();
		// No saved data is written, so the game starts as at a first launch, with the tutorial not
		// yet done (Job11).
		h.Game(platform);
		h.Run("wait 1.2");
		return h;
	}

	/// <summary>Runs `wait STEP` and `show` until the text is printed (or logged), at most so many
	/// seconds; returns what was printed meanwhile.</summary>
	static string Until(Harness h, string text, float seconds, float step = 0.25f) {
		// Only text logged after this point counts, so an older match cannot end the wait at once.
		int from = h.Log.Length;
		// Time is counted in steps, not read from the game: seconds 40 with step 1 gives at most
		// 40 rounds. Nothing fails when the text never shows; the caller's asserts decide.
		for (float t = 0f; t < seconds && h.Log.IndexOf(text, from, StringComparison.Ordinal) < 0; t += step) {
			h.Run("wait " + step.ToString(CultureInfo.InvariantCulture), "show");
		}
		return h.Log.Substring(from);
	}

	static string Label(string screen, string name) {
		// The name goes into the pattern unescaped. The last match wins, so after several "show"
		// outputs the newest value is returned; null when the label never appears.
		MatchCollection found = Regex.Matches(screen, "label " + name + ": (.*)");
		return found.Count == 0 ? null : found[found.Count - 1].Groups[1].Value.Trim();
	}

	static float Number(string screen, string word) {
		// The word is a pattern too, e.g. "label Distance:" on "label Distance: 712.5" gives
		// 712.5. With no match the index is -1 and the indexer throws, failing the test.
		MatchCollection found = Regex.Matches(screen, word + " (-?[0-9.]+)");
		return float.Parse(found[found.Count - 1].Groups[1].Value, CultureInfo.InvariantCulture);
	}

	static string Pref(Harness h, string key) {
		// Matching key plus tab keeps "Upgrade0" from matching "Upgrade00"; null when the key is
		// not in the file.
		string line = File.ReadAllLines(h.PrefsPath).FirstOrDefault(l => l.StartsWith(key + "\t"));
		return line == null ? null : line.Substring(key.Length + 1);
	}

	static bool Played(string soundName) {
		// Looks in the named object and its children; any one playing source counts.
		return Engine.Find(soundName).GetComponentsInChildren<AudioSource>().Any(source => source.isPlaying);
	}

	[Fact]
	public void Job01_LaunchSetsUpOrMigratesSavedDataAppliesOptionsAndShowsTheMenuAfterASecond() {
		using (Harness h = new Harness()) {
			// Nothing is seeded, so launch has to create the saved data itself, as the
			// PrefsModified and Upgrade03 checks below show.
			h.Game();
			string splash = h.Run("wait 0.5", "show");
			Assert.Contains("label Splash:", splash);
			Assert.DoesNotContain("Main Menu", splash);
			// 0.5 plus 0.6 is 1.1 seconds, past the one-second splash.
			string menu = h.Run("wait 0.6", "show");
			Assert.Contains("label Title: Main Menu", menu);
			Assert.Equal("0", Label(menu, "Credits"));
			Assert.DoesNotContain("Splash", menu);
			Assert.Contains("car: Red", menu);
			Assert.Contains("fx: sound on, music on", menu);
			Assert.InRange(Number(h.Run("wait 3", "show"), "fov"), 55f, 60f);
			Assert.Equal("1", Pref(h, "PrefsModified"));
			Assert.Equal("1", Pref(h, "Upgrade03"));
		}
		// Version 0.15 triggers the migration message; colour 1 shows as the blue car, sound 0 as
		// both sound and music off, and the 250 credits survive.
		using (Harness h = Seeded(PC, "BuildNumber=0.15", "OptionCarColor=1", "OptionEnableSound=0", "AccumulatedPoints=250")) {
			string menu = h.Run("show");
			Assert.Contains("upgrading from pre v0.16 to current", h.Log);
			Assert.Equal("250", Label(menu, "Credits"));
			Assert.Contains("car: Blue", menu);
			Assert.Contains("fx: sound off, music off", menu);
			// The colour upgrade shows level 2 although Upgrade03 was seeded as 1.
			Assert.Contains("sprite CarColors/Level 2", h.Run("click shop", "wait 0.1", "show"));
		}
	}

	[Fact]
	public void Job02_MainMenuLeadsToEachScreenEscBacksOutAndPlayStartsTheTutorialUntilItIsDone() {
		using (Harness h = Seeded(PC, "TutorialCompleted=0", "AccumulatedPoints=500")) {
			foreach (string[] screen in new string[][] { new[] { "shop", "Shop" }, new[] { "options", "Options" }, new[] { "achieve", "Achievements" } }) {
				// Each menu button opens its screen and Escape returns to the main menu.
				Assert.Contains("label Title: " + screen[1], h.Run("click " + screen[0], "wait 0.1", "show"));
				Assert.Contains("label Title: Main Menu", h.Run("key Escape", "wait 0.1", "show"));
			}
			// With TutorialCompleted 0, both play and tutorial start the tutorial, which the log
			// count below checks; each run is left through pause and pausedQuit.
			h.Run("click play", "wait 0.1", "key Escape", "click pausedQuit", "click tutorial", "wait 0.1", "key Escape", "click pausedQuit");
			Assert.Equal(2, Regex.Matches(h.Log, "play-from-tutorial command recognized.").Count);
			string menu = h.Run("wait 0.1", "show");
			Assert.Contains("buttons: play tutorial shop achieve options quit resetData", menu);
			// resetData zeroes the 500 seeded credits on screen and in the saved file at once,
			// with no back button pressed.
			Assert.Equal("0", Label(h.Run("click resetData", "wait 0.1", "show"), "Credits"));
			Assert.Equal("0", Pref(h, "AccumulatedPoints"));
		}
	}

	[Fact]
	public void Job03_ARunScrollsAtTheSegmentSpeedSavesCheckpointsChangesMeshSetsAndRaisesThePointValue() {
		using (Harness h = Seeded(PC, "Upgrade00=2")) {
			// Three A presses move from lane 3 to lane 0, clear of the cones, ramp and hole of
			// sets 3 to 5.
			string start = h.Run("click play", "key A", "key A", "key A", "wait 1", "show");
			Assert.Contains("play command recognized.", h.Log);
			Assert.Contains("label Checkpoint: Checkpoint!", start);
			Assert.Contains("speed 28", start);
			Assert.Equal("1", Label(start, "Point Value Level"));
			Assert.Contains("PointAddObstacle x 1.0", start);
			// Polls once a second for up to 40 seconds until the point value level reaches 2.
			string run = Until(h, "label Point Value Level: 2", 40f, 1f);
			Assert.Contains("FatalObstacle x", run);
			Assert.True(Number(run, "label Distance:") >= 1000f);
			Assert.Contains("speed 32", run);
			Assert.True(Number(run, "fov") > Number(start, "fov") + 1f);
			// Counted over the whole log: three checkpoints have been saved by then.
			Assert.Equal(3, Regex.Matches(h.Log, "checkpoint set").Count);
			Assert.Contains("lane 0", run);
		}
	}

	[Fact]
	public void Job04_SteeringMovesBetweenLanesStopsAtTheEdgesAndTheCarTurnsTowardItsLane() {
		using (Harness h = Seeded(PC)) {
			// Key D, the right arrow and the right overlay button each move one lane, 3 to 6, and
			// within 0.45 seconds the car is turned at least 15 degrees.
			string right = h.Run("click play", "key D", "key RightArrow", "click gameplayOverlayRight", "wait 0.45", "show");
			Assert.Contains("lane 6", right);
			Assert.Contains("marker 8.50", right);
			Assert.True(Number(right, "turn") >= 15f);
			// At the right edge a further D is ignored: shifts stays 3.
			string edge = h.Run("key D", "wait 2", "show");
			Assert.Contains("lane 6 x 8.", edge);
			Assert.Contains("shifts 3", edge);
			// Seven left inputs from lane 6: six shifts reach lane 0 and the seventh is ignored,
			// so shifts becomes 3 + 6 = 9.
			string left = h.Run("key A", "key LeftArrow", "click gameplayOverlayLeft", "key A", "key A", "key A", "key A", "wait 0.45", "show");
			Assert.True(Number(left, "turn") <= -15f);
			string back = h.Run("wait 2.5", "show");
			Assert.Contains("lane 0 x -6.", back);
			Assert.Contains("marker -6.50", back);
			Assert.Contains("shifts 9", back);
		}
	}

	[Fact]
	public void Job05_OrangeConesScoreByValueAndComboFillTheMeterAndBurst() {
		using (Harness h = Seeded(PC, "Upgrade02=2")) {
			string before = h.Run("click play", "wait 0.1", "show");
			Assert.Equal("0", Label(before, "Points"));
			// The combo meter fill starts at 0.99 before any cone.
			Assert.Contains("sprite Combo Meter/Foreground fill 0.99", before);
			string middle = h.Run("wait 1", "show");
			Assert.Equal("1", Label(middle, "Combo Level"));
			// The "." in the pattern matches whatever single character follows "PointsAdd"; pitch
			// is 1.00 at combo level 1 and 1.02 at level 2.
			Assert.Matches("sound PointsAdd . pitch 1.00", middle);
			Assert.DoesNotMatch("sound PointsAdd . pitch 1.02", middle);
			string after = h.Run("wait 1.5", "show");
			Assert.Equal("100", Label(after, "Points"));
			Assert.Equal("2", Label(after, "Combo Level"));
			Assert.True(Number(after, "Foreground fill") < 0.5f);
			Assert.Matches("sound PointsAdd . pitch 1.02", after);
			// Each "burst PointBurst N" line adds N; over both screens they sum to the 100 points
			// scored.
			Assert.Equal(100, Regex.Matches(middle + after, "burst PointBurst ([0-9]+)").Sum(burst => int.Parse(burst.Groups[1].Value)));
		}
	}

	[Fact]
	public void Job06_BlueConesBreakTheComboAndTakePointsNeverBelowZero() {
		using (Harness h = Seeded(PC)) {
			// Key D puts the car in lane 4, the blue cones, before any points: the subtract sound
			// plays but the score stays 0.
			string empty = h.Run("click play", "key D", "wait 3.5", "show");
			Assert.Equal("0", Label(empty, "Points"));
			Assert.True(Played("PointsSubtract"));
			// Restarted in lane 3, 2.4 seconds on the orange cones give 90 points at combo level
			// 1.
			string cones = h.Run("key Escape", "click pausedRestart", "wait 2.4", "show");
			Assert.Equal("90", Label(cones, "Points"));
			Assert.Equal("1", Label(cones, "Combo Level"));
			// Then in lane 4 the blue cones take 10 points (90 to 80), drop the combo to 0 and
			// refill the meter.
			string hit = h.Run("key D", "wait 1.5", "show");
			Assert.Equal("80", Label(hit, "Points"));
			Assert.Equal("0", Label(hit, "Combo Level"));
			Assert.Contains("sprite Combo Meter/Foreground fill 0.99", hit);
		}
	}

	[Fact]
	public void Job07_WallsReboundWithGrazesAndSparksRampsGiveAirTimeAndTurnsDrift() {
		using (Harness h = Seeded(PC)) {
			// Lane 3 runs along the wall; the next rebound waits the rebound rate.
			Assert.Contains("grazes 1", h.Run("click play", "wait 3.7", "show"));
			Assert.Contains("grazes 1", h.Run("wait 0.4", "show"));
			// At 4.47 seconds in, the next rebound brings the metal sparks and the side collision
			// sound.
			string wall = h.Run("wait 0.37", "show");
			Assert.Contains("MetalSparks", wall);
			Assert.True(Played("SideCollision"));
			// Three D presses from lane 3 reach lane 6, where set 4's ramp is; the quick lane
			// change makes drift smoke and drift noise.
			string drift = h.Run("key D", "key D", "key D", "wait 0.45", "show");
			Assert.Contains("DriftSmoke", drift);
			Assert.True(Engine.Find("DriftNoise").GetComponent<AudioSource>().volume > 0f);
			// Polls every 0.1 seconds for the car at height 1.00, in the air off the ramp; the
			// landing sound has not played yet.
			Assert.Contains("y 1.00", Until(h, "y 1.00", 10f, 0.1f));
			Assert.False(Played("Landing"));
			// Landing shows a shake within a second, and the landing sound then plays.
			Assert.Contains("shake", Until(h, "shake", 1f, 0.05f));
			Assert.True(Played("Landing"));
			// In lane 4 the wall is on the car's left: the car turns a little away from it.
			string left = h.Run("key Escape", "click pausedRestart", "key D", "wait 3.7", "show");
			Assert.Contains("lane 4 x 3.", left);
			Assert.InRange(Number(left, "turn"), -5f, 0f);
		}
	}

	[Fact]
	public void Job08_DeathByABarrierBanksPointsKeepsRecordsChecksAchievementsAndShowsATip() {
		// Upgrade01 is the extra-lives level (Job12); at 0 the game over screen has no continue
		// button.
		using (Harness h = Seeded(PC, "Upgrade01=0")) {
			h.Run("click play", "key A", "key A", "key A");
			// Lane 0 runs clear until set 11's barrier; up to 80 seconds are allowed.
			Until(h, "Died by fatal head-on collision.", 80f, 1f);
			string over = h.Run("wait 0.1", "show");
			Assert.Contains("label Title: Game Over", over);
			string points = Label(over, "Points");
			Assert.Equal("1", Label(over, "New High Score"));
			Assert.Equal("1", Label(over, "Achievement Earned"));
			Assert.False(string.IsNullOrEmpty(Label(over, "Tip")));
			Assert.Contains("buttons: gameOverRestart gameOverQuit", over);
			Assert.Contains("nothing to click named gameOverContinue", h.Run("click gameOverContinue"));
			// With no credits seeded, the banked credits and the one-game best both equal the
			// run's points.
			Assert.Equal(points, Pref(h, "AccumulatedPoints"));
			Assert.Equal(points, Pref(h, "HighestAccumulatedPointsInOneGame"));
			Assert.True(float.Parse(Pref(h, "FarthestDistanceAchievedInOneLife"), CultureInfo.InvariantCulture) > 2000f);
			Assert.Equal("1", Pref(h, "Achievement00"));
			Assert.Equal("1", Pref(h, "Achievement01"));
		}
	}

	[Fact]
	public void Job09_GameOverContinuesFromTheCheckpointRestartsOrQuitsToTheMenu() {
		using (Harness h = Seeded(PC, "AccumulatedPoints=100")) {
			h.Run("click play");
			// Staying in lane 3 drops the car into set 5's hole.
			Until(h, "Died by falling.", 30f, 1f);
			Assert.Contains("buttons: gameOverContinue gameOverRestart gameOverQuit", h.Run("wait 0.1", "show"));
			// 100 seeded plus 90 scored: the points are banked at death.
			Assert.Equal("190", Pref(h, "AccumulatedPoints"));
			// W continues from the checkpoint: lives go from 3 to 2, the 90 points are kept, and
			// distance is back under 20.
			string continued = h.Run("key W", "wait 0.5", "show");
			Assert.DoesNotContain("Paused", continued);
			Assert.Equal("2", Label(continued, "Extra Lives"));
			Assert.Equal("90", Label(continued, "Points"));
			Assert.True(Number(continued, "label Distance:") < 20f);
			Until(h, "Died by fatal head-on collision.", 20f, 1f);
			// Restart gives back all three lives and zero points.
			string restarted = h.Run("click gameOverRestart", "wait 0.2", "show");
			Assert.Equal("3", Label(restarted, "Extra Lives"));
			Assert.Equal("0", Label(restarted, "Points"));
			Until(h, "Died by falling.", 30f, 1f);
			// 280 is 90 more than the 190 banked after the first fall.
			string menu = h.Run("click gameOverQuit", "wait 0.1", "show");
			Assert.Contains("label Title: Main Menu", menu);
			Assert.Equal("280", Label(menu, "Credits"));
		}
	}

	[Fact]
	public void Job10_PauseStopsTheRunThenContinuesRestartsOrQuitsBankingThePoints() {
		using (Harness h = Seeded(PC)) {
			h.Run("click play", "wait 2.6", "show");
			string paused = h.Run("key Escape", "show");
			Assert.Contains("label Title: Paused", paused);
			Assert.Contains("buttons: pausedContinue pausedRestart pausedQuit", paused);
			// Paused, a further second changes nothing on the screen.
			Assert.Equal(paused, h.Run("wait 1", "show"));
			string resumed = h.Run("key W", "wait 0.5", "show");
			Assert.DoesNotContain("Paused", resumed);
			Assert.Equal("90", Label(resumed, "Points"));
			// Restart starts from zero points at the starting speed 28.
			string restarted = h.Run("key Escape", "click pausedRestart", "wait 0.2", "show");
			Assert.Equal("0", Label(restarted, "Points"));
			Assert.Contains("speed 28", restarted);
			// S must bring up the pause buttons, as pausedQuit is clicked next; 180 is 90 points
			// from each of the two runs, so both restart and quit bank them.
			string menu = h.Run("wait 2.6", "key S", "click pausedQuit", "wait 0.1", "show");
			Assert.Equal("180", Label(menu, "Credits"));
		}
	}

	[Fact]
	public void Job11_TheTutorialPausesForElevenMessagesMarksItselfDoneAndStartsTheCountsAgain() {
		using (Harness h = Fresh()) {
			// Fresh saved data has the tutorial not done, so play starts it.
			h.Run("click play", "key D");
			List<string> messages = new List<string>();
			// Polls every 0.25 seconds, at most 200 times, until eleven messages are seen.
			for (int i = 0; i < 200 && messages.Count < 11; i++) {
				string screen = h.Run("wait 0.25", "show");
				if (screen.Contains("buttons: pausedForTutorialOk")) {
					string shown = h.Run("show");
					// While a message is up the game is paused: half a second changes nothing and
					// the panel sits at y 0.
					Assert.Equal(shown, h.Run("wait 0.5", "show"));
					Assert.Equal(0f, Engine.Find("Tutorial Panel").transform.localPosition.y);
					messages.Add(Label(shown, "Tutorial"));
					// The first message is dismissed with W, the rest with the OK button.
					if (messages.Count > 1) {
						h.Run("click pausedForTutorialOk");
					} else {
						Assert.DoesNotContain("Paused", h.Run("key W", "show"));
					}
				}
			}
			Assert.Equal(11, messages.Count);
			Assert.StartsWith("Welcome to the tutorial!", messages[0]);
			Assert.StartsWith("Avoid:", messages[8]);
			Assert.StartsWith("You are [FF9000]Ready", messages[10]);
			Assert.Equal("1", Pref(h, "TutorialCompleted"));
			// After the tutorial, points, distance, shifts and grazes count from zero again.
			string main = h.Run("wait 1", "show");
			Assert.Equal("0", Label(main, "Points"));
			Assert.True(Number(main, "label Distance:") < 40f);
			Assert.Contains("shifts 0 grazes 0", main);
		}
	}

	[Fact]
	public void Job12_TheShopSellsUpgradesForCreditsRefusesWhenShortOrAtMaxAndSavesOnBack() {
		using (Harness h = Seeded(PC, "AccumulatedPoints=803000", "Upgrade03=2")) {
			// Upgrade03 2 plus one purchase is the top colour level 3: its button disappears, and
			// a second click finds nothing.
			string shop = h.Run("click shop", "click upgradeCarColors", "wait 0.1", "show");
			Assert.Contains("sprite CarColors/Level 3", shop);
			Assert.DoesNotContain("upgradeCarColors", shop);
			Assert.Contains("sound Purchase", shop);
			Assert.Contains("nothing to click named upgradeCarColors", h.Run("click upgradeCarColors"));
			// The colour and first extra-lives purchases use up all 803000 credits, so the second,
			// needing 80000, is denied with a sound and a credits colour whose red is 1.00 and
			// whose green starts with 0.
			shop = h.Run("click upgradeExtraLives", "click upgradeExtraLives", "wait 0.1", "show");
			Assert.Contains("sprite ExtraLives/Level 2", shop);
			Assert.Equal("0", Label(shop, "Credits"));
			Assert.Contains("needed points to purchase=80000, but player only has=0", h.Log);
			Assert.Contains("sound Denied", shop);
			Assert.Contains("colour Credits 1.00 0.", shop);
			// upgradeGetPoints adds 1 credit.
			Assert.Equal("1", Label(h.Run("click upgradeGetPoints", "wait 0.1", "show"), "Credits"));
			// Back saves the credits, both upgrade levels and achievement 3.
			h.Run("click shopBack");
			Assert.Equal("1", Pref(h, "AccumulatedPoints"));
			Assert.Equal("3", Pref(h, "Upgrade03"));
			Assert.Equal("2", Pref(h, "Upgrade01"));
			Assert.Equal("1", Pref(h, "Achievement03"));
		}
	}

	[Fact]
	public void Job13_OptionsCycleTheSoundAndTheCarColourWithinTheColourUpgradeAndSaveOnBack() {
		using (Harness h = Seeded(PC)) {
			// Sound cycles from the seeded 2 (on) to off, effects only, and on again.
			string off = h.Run("click options", "click optionSounds", "wait 0.1", "show");
			Assert.Equal("off", Label(off, "Sound"));
			Assert.Contains("fx: sound off, music off", off);
			string effects = h.Run("click optionSounds", "show");
			Assert.Equal("effects only", Label(effects, "Sound"));
			Assert.Contains("fx: sound on, music off", effects);
			Assert.Contains("fx: sound on, music on", h.Run("click optionSounds", "show"));
			// With the colour upgrade at 1, the colour cycles to Blue and then back to Red.
			Assert.Equal("Blue", Label(h.Run("click optionCarColors", "show"), "Car Color"));
			string wrapped = h.Run("click optionCarColors", "show");
			Assert.Equal("Red", Label(wrapped, "Car Color"));
			Assert.Contains("car: Red", wrapped);
			// One more click each sets Blue and sound off, which back saves as 1 and 0.
			h.Run("click optionCarColors", "click optionSounds", "click optionBack");
			Assert.Equal("0", Pref(h, "OptionEnableSound"));
			Assert.Equal("1", Pref(h, "OptionCarColor"));
		}
	}

	[Fact]
	public void Job14_TheAchievementsScreenShowsFiveStarMetersAndGoesBack() {
		// Seeded values 3 and 4 appear as star levels 3 and 4; meters with no saved value show
		// level 0.
		using (Harness h = Seeded(PC, "Achievement00=3", "Achievement04=4")) {
			string screen = h.Run("click achieve", "wait 0.1", "show");
			Assert.Contains("sprite InterstateHauler/Level 3", screen);
			Assert.Contains("sprite LoneRoadSurvivor/Level 0", screen);
			Assert.Contains("sprite KingOfTheRoad/Level 4", screen);
			Assert.Equal(5, Regex.Matches(screen, "sprite [A-Za-z]+/Level").Count);
			Assert.Contains("label Title: Main Menu", h.Run("click achievementBack", "wait 0.1", "show"));
		}
	}

	[Fact]
	public void Job15_GameJoltBuildsSendTrophiesAndBestRunsForTheSavedUserOthersSkip() {
		// A GameJolt build with no saved user: backing out of the shop sends exactly one trophy
		// line.
		using (Harness h = Fresh(GameJoltPC)) {
			h.Run("click shop", "click upgradePointValueUp", "click shopBack");
			Assert.Contains("GameJolt: trophy 1031 for username achieved", h.Log);
			Assert.Single(Regex.Matches(h.Log, "GameJolt: trophy"));
		}
		using (Harness h = Seeded(GameJoltPC, "GJUsername=driver", "GJToken=secret")) {
			// Lane 3 falls into set 5's hole: the run's 90 points go to table 1 and a value over
			// 700 to table 2.
			h.Run("click play");
			Until(h, "Died by falling.", 30f, 1f);
			h.Run("wait 0.1");
			Assert.Contains("GameJolt: score 90 added to table 1 for driver", h.Log);
			Assert.True(int.Parse(Regex.Match(h.Log, "GameJolt: score ([0-9]+) added to table 2 for driver").Groups[1].Value) > 700);
		}
		// A PC build saves the achievement but logs no GameJolt line.
		using (Harness h = Seeded(PC, "AccumulatedPoints=10000")) {
			h.Run("click shop", "click upgradePointValueUp", "click shopBack");
			Assert.Equal("1", Pref(h, "Achievement03"));
			Assert.Contains("note: not GameJolt enabled, rest of process skipped", h.Log);
			Assert.DoesNotContain("GameJolt:", h.Log);
		}
	}

	[Fact]
	public void Job16_QuitStopsTheSoundsAndEndsTheRunAndTheSavedDataIsThereNextTime() {
		using (Harness h = Seeded(PC, "AccumulatedPoints=42")) {
			// The colour is set to Blue, Escape goes back to the menu, then quit.
			h.Run("click options", "click optionCarColors", "key Escape", "wait 0.1", "click quit");
			Assert.True(Engine.QuitRequested);
			Assert.False(Played("BGM1"));
			Assert.False(Played("DeathSmoke"));
			// Launches again over the same saved file: the 42 credits, the blue car chosen in
			// options and music on all survive.
			h.Restart();
			string menu = h.Run("wait 1.2", "show");
			Assert.Equal("42", Label(menu, "Credits"));
			Assert.Contains("car: Blue", menu);
			Assert.Contains("music on", menu);
		}
	}
}
