using UnityEngine;
using Xunit;
using S = GameStateManager.StateName;

/// <summary>
/// Gameplay rules that no job reaches: the point value held at the owned level, and a state
/// machine asked for a state it does not have. Each runs on the game layout after its first frame.
/// </summary>
public class GameplayRulesTests {
	static GameManager Game { get { return GameManager.Instance; } }

	[Fact]
	public void PointValueStopsAtTheOwnedLevel() {
		using (Harness h = new Harness().Started()) {
			DataSharepoint.Instance.GetRangedInt("upgradePointValueUp").Set(3);
			Game.DistanceTravelledThisLife.Data = 5000;
			PointValueRENLABEX.Instance.UpdatePointValue();
			Assert.Equal(10, Game.CurrentPointValue);
			Assert.Equal(3, Game.PointValueUpCurrentlyAppliedLevel.Data);
		}
	}

	[Fact]
	public void StateOutOfRangeLeavesEveryStateOffAndTheCurrentOneNamed() {
		using (Harness h = new Harness().Started()) {
			GameStateManager machine = GameStateManager.Instance;
			Assert.Same(machine.State[(int)S.Standby], machine.CurrentState);
			machine.TransitionToState((S)8);
			Assert.All(machine.State, state => Assert.False(state.activeSelf));
			Assert.Same(machine.State[(int)S.Standby], machine.CurrentState);
			Assert.Contains("new state index not in range", h.Log);
		}
	}
}
