using UnityEngine;
using Xunit;
using S = GameStateManager.StateName;

public class GameplayRulesTests {
	static GameManager Game { get { return GameManager.Instance; } }

	static void PointListeners() {
		GameObject events = new GameObject("Events");
		events.AddComponent<EventTriggerForAddPoints>().EventToListenFor = EventManager.TypesOfEvent.PointGot;
		events.AddComponent<EventTriggerForSubtractPoints>().EventToListenFor = EventManager.TypesOfEvent.PointLost;
	}

	[Fact]
	public void PointsFollowTheComboCappedByComboBoostAndNeverGoBelowZero() {
		using (Harness h = new Harness().Rules(extra: PointListeners)) {
			ComboRENLABEX.Instance.ResetCombo();
			EventManager.InvokePointGot();
			Assert.Equal(7f, Game.ComboMeter);
			Assert.Equal(0, Game.ComboLevel.Data);
			Assert.Equal(5, Game.AccumulatedPointsThisGame.Data);

			for (int i = 0; i < 20; i++) EventManager.InvokePointGot();
			Assert.Equal(100f, Game.ComboMeter);
			// The meter would give level 4; ComboBoost 1 caps it at 1, multiplier 1.5: 7.5 rounds up.
			Assert.Equal(1, Game.ComboLevel.Data);
			int before = Game.AccumulatedPointsThisGame.Data;
			EventManager.InvokePointGot();
			Assert.Equal(before + 8, Game.AccumulatedPointsThisGame.Data);
			RulesLayout.Ranged("upgradeComboBoost").Set(4);
			EventManager.InvokePointGot();
			Assert.Equal(4, Game.ComboLevel.Data);
			Assert.Equal(before + 8 + 15, Game.AccumulatedPointsThisGame.Data);
			Assert.Same(Game.ComboLevel, DataSharepoint.Instance.GetReferableInt("ComboLevel"));

			// A blue cone resets the combo first, so the loss is at multiplier 1.
			EventManager.InvokePointLost();
			Assert.Equal(1f, Game.ComboMeter);
			Assert.Equal(0, Game.ComboLevel.Data);
			Assert.Equal(before + 8 + 15 - 5, Game.AccumulatedPointsThisGame.Data);
			Game.AccumulatedPointsThisGame.Data = 3;
			EventManager.InvokePointLost();
			Assert.Equal(0, Game.AccumulatedPointsThisGame.Data);

			Game.ComboMeter = 50f;
			ComboRENLABEX.Instance.DecayCombo();
			Assert.Equal(50f - 50f * 0.2f / 60f, Game.ComboMeter, 3);
			Game.ComboMeter = 1f;
			ComboRENLABEX.Instance.DecayCombo();
			Assert.Equal(1f, Game.ComboMeter);
		}
	}

	[Fact]
	public void PointValueRisesWithLifeDistanceUpToTheOwnedLevel() {
		using (Harness h = new Harness().Rules()) {
			PointValueRENLABEX.Instance.UpdatePointValue();
			Assert.Equal(5, Game.CurrentPointValue);
			Assert.Equal(1, Game.PointValueUpCurrentlyAppliedLevel.Data);
			Game.DistanceTravelledThisLife.Data = 5000;
			PointValueRENLABEX.Instance.UpdatePointValue();
			Assert.Equal(5, Game.CurrentPointValue);

			RulesLayout.Ranged("upgradePointValueUp").Set(3);
			Game.DistanceTravelledThisLife.Data = 1500;
			PointValueRENLABEX.Instance.UpdatePointValue();
			Assert.Equal(8, Game.CurrentPointValue);
			Assert.Equal(2, Game.PointValueUpCurrentlyAppliedLevel.Data);
			Game.DistanceTravelledThisLife.Data = 5000;
			PointValueRENLABEX.Instance.UpdatePointValue();
			Assert.Equal(10, Game.CurrentPointValue);
			Assert.Equal(3, Game.PointValueUpCurrentlyAppliedLevel.Data);
		}
	}

	[Fact]
	public void CheckpointsMarkOnceEachAndRestoreTheLastMark() {
		using (Harness h = new Harness().Rules()) {
			int reached = 0;
			EventManager.SimpleDelegatePattern listener = () => reached++;
			EventManager.CheckpointReached += listener;
			try {
				CheckpointRENLABEX checkpoint = CheckpointRENLABEX.Instance;
				Game.DistanceTravelledThisGame = 720;
				checkpoint.SaveCheckpointData();
				Assert.Equal(0, reached);
				Game.DistanceTravelledThisGame = 721;
				Game.AccumulatedPointsThisGame.Data = 40;
				checkpoint.SaveCheckpointData();
				checkpoint.SaveCheckpointData();
				Assert.Equal(1, reached);
				Assert.Equal(721f, Game.CheckpointSaveDistance);
				Assert.Equal(40, Game.CheckpointSaveScore);

				// Marks at segments 4, 6 and 8 (961, 1441, 1921) are all passed at 2000.
				Game.DistanceTravelledThisGame = 2000;
				Game.AccumulatedPointsThisGame.Data = 90;
				checkpoint.SaveCheckpointData();
				Assert.Equal(4, reached);
				Assert.Equal(1921f, Game.CheckpointSaveDistance);

				Game.DistanceTravelledThisGame = 2300;
				Game.AccumulatedPointsThisGame.Data = 120;
				checkpoint.UseCheckpointData();
				Assert.Equal(1921f, Game.DistanceTravelledThisGame);
				Assert.Equal(90, Game.AccumulatedPointsThisGame.Data);

				checkpoint.ResetCheckpointData();
				Assert.Equal(0f, Game.CheckpointSaveDistance);
				Game.DistanceTravelledThisGame = 800;
				checkpoint.SaveCheckpointData();
				Assert.Equal(5, reached);
				Assert.Equal(721f, Game.CheckpointSaveDistance);
			} finally {
				EventManager.CheckpointReached -= listener;
			}
		}
	}

	[Fact]
	public void ExtraLivesComeFromTheUpgradeTableAndStopAtZero() {
		using (Harness h = new Harness().Rules()) {
			ExtraLivesRENLABEX lives = ExtraLivesRENLABEX.Instance;
			lives.ResetExtraLivesRemainingThisSession();
			Assert.Equal(3, DataSharepoint.Instance.GetReferableInt("gameplayExtraLivesThisSession").Data);
			for (int i = 0; i < 3; i++) Assert.True(lives.AttemptDecrementExtraLivesRemainingThisSession());
			Assert.False(lives.AttemptDecrementExtraLivesRemainingThisSession());
			Assert.Equal(0, Game.ExtraLivesRemainingThisSession.Data);
			RulesLayout.Ranged("upgradeExtraLives").Set(4);
			lives.ResetExtraLivesRemainingThisSession();
			Assert.Equal(7, Game.ExtraLivesRemainingThisSession.Data);
		}
	}

	[Fact]
	public void SharepointAnswersKnownKeysAndLogsUnknownOrNullOnes() {
		using (Harness h = new Harness()) {
			h.Load(() => {
				DataSharepoint sp = new GameObject("Data").AddComponent<DataSharepoint>();
				sp.BoolKeys = new[] { "play" };
				sp.IntKeys = new[] { "count" };
				sp.RangedIntKeys = new[] { "level" };
				sp.ReferableIntKeys = new[] { "points" };
				sp.ReferableFloatKeys = new[] { "distance" };
				sp.ReferableStringKeys = new[] { "name" };
			});
			DataSharepoint data = DataSharepoint.Instance;
			Assert.False(data.GetBool("play"));
			Assert.True(data.SetBool("play", true));
			Assert.True(data.GetBool("play"));
			Assert.False(data.SetBool("nope", true));
			Assert.False(data.GetBool("nope"));
			Assert.Contains("failed to find key nope in lookup table", h.Log);
			Assert.True(data.SetInt("count", 7));
			Assert.Equal(7, data.GetInt("count"));
			Assert.Equal(0, data.GetInt("nope"));

			Assert.Null(data.GetReferableInt("points"));
			Assert.Contains("key points was set to a null object", h.Log);
			ReferableInt points = new ReferableInt(5);
			Assert.True(data.SetReferableInt("points", points));
			points.Data = 9;
			Assert.Equal(9, data.GetReferableInt("points").Data);
			Assert.True(data.SetReferableInt("points", null));
			Assert.Null(data.GetReferableInt("points"));
			Assert.False(data.SetReferableInt("nope", points));
			Assert.Null(data.GetReferableInt("nope"));

			RangedInt level = new RangedInt(1, 3, "L", null);
			Assert.True(data.SetRangedInt("level", level));
			Assert.Same(level, data.GetRangedInt("level"));
			Assert.Null(data.GetRangedInt("nope"));
			Assert.True(data.SetReferableFloat("distance", new ReferableFloat(2.5f)));
			Assert.Equal(2.5f, data.GetReferableFloat("distance").Data);
			Assert.True(data.SetReferableString("name", new ReferableString("alice")));
			Assert.Equal("alice", data.GetReferableString("name").Data);
			Assert.Null(data.GetReferableString("nope"));
		}
	}

	/// <summary>Counts the OnEnable and OnDisable messages its state object receives.</summary>
	class StateProbe : MonoBehaviour {
		public int Enables, Disables;
		void OnEnable() { Enables++; }
		void OnDisable() { Disables++; }
	}

	[Fact]
	public void StateMachineActivatesOnlyTheNewState() {
		using (Harness h = new Harness()) {
			GameObject[] states = new GameObject[8];
			StateProbe[] probes = new StateProbe[8];
			h.Load(() => {
				GameStateManager manager = new GameObject("Game States").AddComponent<GameStateManager>();
				manager.State = states;
				manager.InitialState = (int)S.Standby;
				for (int i = 0; i < 8; i++) {
					states[i] = new GameObject(((S)i).ToString());
					probes[i] = states[i].AddComponent<StateProbe>();
				}
			});
			GameStateManager machine = GameStateManager.Instance;
			Assert.All(states, s => Assert.False(s.activeSelf));
			Assert.All(probes, p => Assert.Equal(0, p.Enables));
			Engine.RunFrame();
			Assert.Same(states[(int)S.Standby], machine.CurrentState);
			Assert.Equal(1, probes[(int)S.Standby].Enables);

			machine.TransitionToState(S.Play);
			Assert.Same(states[(int)S.Play], machine.CurrentState);
			for (int i = 0; i < 8; i++) Assert.Equal(i == (int)S.Play, states[i].activeSelf);
			Assert.Equal(1, probes[(int)S.Standby].Disables);
			Assert.Equal(1, probes[(int)S.Play].Enables);

			// Entering the current state again runs its OnDisable and OnEnable once more.
			machine.TransitionToState(S.Play);
			Assert.Equal(1, probes[(int)S.Play].Disables);
			Assert.Equal(2, probes[(int)S.Play].Enables);

			machine.TransitionToState((S)8);
			Assert.All(states, s => Assert.False(s.activeSelf));
			Assert.Equal(2, probes[(int)S.Play].Disables);
			Assert.Same(states[(int)S.Play], machine.CurrentState);
			Assert.Contains("new state index not in range", h.Log);
		}
	}
}
