using System.Collections.Generic;
using UnityEngine;
using Xunit;

/// <summary>
/// The game's scripts run by the engine stand-in as Unity runs them: loading order, frames, time,
/// pause, physics messages and rigidbody motion.
/// </summary>
public class EngineTests {
	static DataSharepoint Sharepoint() {
		DataSharepoint sharepoint = new GameObject("Data").AddComponent<DataSharepoint>();
		sharepoint.BoolKeys = new string[0];
		sharepoint.IntKeys = new string[0];
		sharepoint.RangedIntKeys = new string[0];
		sharepoint.ReferableIntKeys = new string[0];
		sharepoint.ReferableFloatKeys = new string[] { "gameplayDistanceTravelledThisLife" };
		sharepoint.ReferableStringKeys = new string[0];
		return sharepoint;
	}

	static GameObject Box(string name, Vector3 position, Vector3 size, bool trigger) {
		GameObject box = new GameObject(name);
		box.transform.position = position;
		BoxCollider collider = box.AddComponent<BoxCollider>();
		collider.size = size;
		collider.isTrigger = trigger;
		return box;
	}

	[Fact]
	public void PauseStopsDeltaTimeAndTheLevelsScrolling() {
		using (Harness harness = new Harness()) {
			GameObject segment = null, paused = null;
			harness.Load(() => {
				Sharepoint();
				GameObject game = new GameObject("Game");
				game.AddComponent<DistanceRENLABEX>();
				GameManager gameManager = game.AddComponent<GameManager>();
				GameObject level = new GameObject("Level");
				LevelManager levelManager = level.AddComponent<LevelManager>();
				InfinityLevelFactory factory = level.AddComponent<InfinityLevelFactory>();
				gameManager._infinityLvlFactory = factory;
				levelManager._infinityLvlFactory = factory;
				segment = new GameObject("Segment");
				segment.transform.position = new Vector3(0f, 0f, 230f);
				levelManager.listOfLevelSegments = new List<GameObject> { segment };
				LevelManagerPlayingState playing = new GameObject("Playing").AddComponent<LevelManagerPlayingState>();
				playing._infinityLvlFactory = factory;
				paused = new GameObject("Paused");
				EnableTriggerForTimePause pause = paused.AddComponent<EnableTriggerForTimePause>();
				pause.ActionOnEnable = EnableTriggerForTimePause.Action.Pause;
				pause.ActionOnDisable = EnableTriggerForTimePause.Action.UnPause;
				paused.SetActive(false);
			});
			GameManager.Instance.SetScrollVelocity(30f);
			Engine.RunSeconds(1f);
			float z = segment.transform.position.z;
			Assert.InRange(z, 199f, 201f);

			paused.SetActive(true);
			Engine.RunSeconds(1f);
			Assert.Equal(0f, MyTime.DeltaTime);
			Assert.Equal(z, segment.transform.position.z);

			paused.SetActive(false);
			Engine.RunSeconds(1f);
			Assert.True(MyTime.DeltaTime > 0f);
			Assert.InRange(segment.transform.position.z, z - 31f, z - 29f);
		}
	}

	[Fact]
	public void CarMeetingConesScoresOnceAndTheConeIsTaken() {
		using (Harness harness = new Harness()) {
			GameObject orange = null, blue = null;
			harness.Load(() => {
				GameObject car = Box("Car", new Vector3(0f, 0.5f, 0f), Vector3.one, false);
				car.AddComponent<Rigidbody>().useGravity = false;
				car.AddComponent<CollectPylons>();
				orange = Box("Orange", new Vector3(0f, 0.5f, 3f), Vector3.one, true);
				orange.tag = "PointAddObstacle";
				blue = Box("Blue", new Vector3(0f, 0.5f, 6f), Vector3.one, true);
				blue.tag = "PointSubtractObstacle";
			});
			int got = 0, lost = 0;
			EventManager.SimpleDelegatePattern onGot = () => got++, onLost = () => lost++;
			EventManager.PointGot += onGot;
			EventManager.PointLost += onLost;
			try {
				Engine.RunFrame();
				Assert.Equal(0, got);
				for (int i = 0; i < 60; i++) {
					orange.transform.Translate(0f, 0f, -0.1f);
					blue.transform.Translate(0f, 0f, -0.1f);
					Engine.RunFrame();
				}
				Assert.Equal(1, got);
				Assert.Equal(1, lost);
				Assert.False(orange.activeSelf);
				Assert.False(blue.activeSelf);
			} finally {
				EventManager.PointGot -= onGot;
				EventManager.PointLost -= onLost;
			}
		}
	}

	[Fact]
	public void CarStandsOnGroundAndDiesFallingThroughAHole() {
		using (Harness harness = new Harness()) {
			GameObject car = null;
			GroundSensor sensor = null;
			harness.Load(() => {
				Box("Ground", new Vector3(0f, -0.5f, 0f), new Vector3(10f, 1f, 10f), false);
				car = new GameObject("Car");
				car.transform.position = new Vector3(0f, 0.1f, 0f);
				car.AddComponent<Rigidbody>();
				car.AddComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0f);
				sensor = car.AddComponent<GroundSensor>();
				car.AddComponent<DieByFalling>()._playerTrans = car.transform;
			});
			Engine.RunSeconds(1f);
			Assert.True(sensor.IsTouchingGround);
			Assert.Equal(0f, car.transform.position.y);
			Assert.DoesNotContain("Died by falling.", harness.Log);

			car.transform.position = new Vector3(20f, 0f, 0f);
			Engine.RunSeconds(0.5f);
			Assert.False(sensor.IsTouchingGround);
			Engine.RunSeconds(2f);
			Assert.True(car.transform.position.y <= -20f);
			Assert.Contains("Died by falling.", harness.Log);
		}
	}

	[Fact]
	public void StateManagerShowsOnlyItsInitialStateAfterLoading() {
		using (Harness harness = new Harness()) {
			GameObject[] states = new GameObject[3];
			harness.Load(() => {
				LevelStateManager manager = new GameObject("LevelStates").AddComponent<LevelStateManager>();
				for (int i = 0; i < states.Length; i++) {
					states[i] = new GameObject("State" + i);
					states[i].transform.parent = manager.transform;
				}
				manager.State = states;
				manager.InitialState = 2;
			});
			Assert.All(states, state => Assert.False(state.activeSelf));
			Engine.RunFrame();
			Assert.False(states[0].activeSelf);
			Assert.False(states[1].activeSelf);
			Assert.True(states[2].activeSelf);
			Assert.Same(states[2], LevelStateManager.Instance.CurrentState);
		}
	}
}
