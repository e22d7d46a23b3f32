/*
 * Drives SandboxLayout through typed commands such as wait, key, mouse and show. Each test makes a
 * new Harness and loads the sandbox. Run returns only the output of that call, while h.Log gathers
 * everything since the harness began. For that reason, an assertion on h.Log also sees the output
 * of earlier steps, and absence checks use Run's output where that matters.
 */
using UnityEngine;
using Xunit;

/// <summary>
/// The sandbox jobs (animation, button, ray, reflection, delegates, NGUI tweens, iTween, triggers
/// and collisions, GUI screens, upright child), each through SandboxLayout and typed commands.
/// </summary>
public class SandboxTests {
	[Fact]
	public void AnimationKeysPlayTheirOwnClips() {
		using (Harness h = new Harness()) {
			// A short wait lets the first frames run, so the clip count from Start is in the log.
			h.Sandbox().Run("wait 0.1");
			Assert.Contains("Number of animation clips found:2", h.Log);
			// P plays the 2 s clip, O the 1 s one.
			Assert.Contains("Animation Is Playing? =True", h.Run("key P", "wait 1.5", "show"));
			Assert.Contains("Animation Is Playing? =False", h.Run("key O", "wait 1.5", "show"));
		}
	}

	[Fact]
	public void ButtonIsHitOnlyUnderTheMouse() {
		using (Harness h = new Harness()) {
			h.Sandbox().Run("wait 0.1");
			Assert.Contains("Find GO in children successful!", h.Log);
			// (800, 520) is over the button and (100, 100) is not. The second assertion checks
			// only its own Run output, so the earlier Hit line in the log does not count.
			string over = h.Run("mouse 800 520", "show");
			Assert.Contains("gui: mouse=(800.0, 520.0, 0.0)", over);
			Assert.Contains("gui: Hit!", over);
			Assert.DoesNotContain("Hit!", h.Run("mouse 100 100", "show"));
		}
	}

	[Fact]
	public void RayFromTheCameraNamesTheBoxUnderTheMouse() {
		using (Harness h = new Harness()) {
			// A click at (267, 300) casts a ray from the camera that hits the left box. A click at
			// (480, 580) hits nothing.
			h.Sandbox().Run("mouse 267 300", "key Mouse0");
			Assert.Contains("ray was cast and hit:RayBoxLeft", h.Log);
			h.Run("mouse 480 580", "key Mouse0");
			Assert.Contains("raycast hit empty air.", h.Log);
		}
	}

	[Fact]
	public void ReflectionCallsDogAndReadsHasEaten() {
		using (Harness h = new Harness()) {
			// W calls Dog by reflection and reads HasEaten as 20. S increments it, so the next W
			// reads 21.
			h.Sandbox().Run("key W");
			Assert.Contains("Space Wooof!!", h.Log);
			Assert.Contains("property info value=20", h.Log);
			h.Run("key S", "key W");
			Assert.Contains("incremented HasEaten", h.Log);
			Assert.Contains("property info value=21", h.Log);
		}
	}

	[Fact]
	public void DoorEventsReachTheirSubscribers() {
		using (Harness h = new Harness()) {
			// Z reaches the Doorman and the Barkeep but not the Barfly. The Barfly answers only to
			// X.
			h.Sandbox().Run("key Z");
			Assert.Contains("Doorman: Welcome.", h.Log);
			Assert.Contains("Barkeep: What can I git ya?.", h.Log);
			Assert.DoesNotContain("Barfly", h.Log);
			h.Run("key X");
			Assert.Contains("Barfly: before you go... got any spare change, man?", h.Log);
		}
	}

	[Fact]
	public void NguiTweensPlayBackAndReset() {
		using (Harness h = new Harness()) {
			// After 1.1 s, W has played the tweens forward: the sprite is full red and the label
			// is at y = 200. A plays them back to the origin. After S, show prints no colour line
			// for the sprite.
			string played = h.Sandbox().Run("key W", "wait 1.1", "show");
			Assert.Contains("colour ColorTweenSprite 1.00 0.00 0.00 1.00", played);
			Assert.Contains("object PositionTweenLabel at 0.00 200.00 0.00", played);
			Assert.Contains("object PositionTweenLabel at 0.00 0.00 0.00", h.Run("key A", "wait 1.1", "show"));
			Assert.DoesNotContain("colour ColorTweenSprite", h.Run("key S", "show"));
		}
	}

	[Fact]
	public void ITweenMovesShakesAndFadesTheCube() {
		using (Harness h = new Harness()) {
			// After 2 s the cube rests at (0, 1, 0), and A moves it to x = -3. F carries it to (4,
			// 2, 8) over 2.5 s. Q shakes it away from that spot for a while, and it is back 2 s
			// later. X fades its alpha to 0.
			Assert.Contains("object TweenCube at 0.00 1.00 0.00", h.Sandbox().Run("wait 2", "show"));
			Assert.Contains("object TweenCube at -3.00 1.00 0.00", h.Run("key A", "wait 1", "show"));
			Assert.Contains("object TweenCube at 4.00 2.00 8.00", h.Run("key F", "wait 2.5", "show"));
			Assert.DoesNotContain("object TweenCube at 4.00 2.00 8.00", h.Run("key Q", "wait 0.5", "show"));
			Assert.Contains("object TweenCube at 4.00 2.00 8.00", h.Run("wait 2", "show"));
			Assert.Matches("object TweenCube .* colour 0.50 0.50 0.50 0.00", h.Run("key X", "wait 2.5", "show"));
		}
	}

	[Fact]
	public void TriggerAndCollisionMessagesArrive() {
		using (Harness h = new Harness()) {
			// At 0.5 s the falling box has not yet reached the camera. By 2 s it lies at x = -20
			// and the collision is logged. D moves the obstacle to (3, 4, 0), which fires the
			// camera's trigger.
			h.Sandbox().Run("wait 0.5");
			Assert.DoesNotContain("Camera CollisionEnter()", h.Log);
			Assert.Contains("object FallingBox at -20.00 0.00 0.00", h.Run("wait 1.5", "show"));
			Assert.Contains("Camera CollisionEnter()", h.Log);
			Assert.DoesNotContain("Camera OnTriggerEnter()", h.Log);
			Assert.Contains("object Obstacle at 3.00 4.00 0.00", h.Run("key D", "wait 0.5", "show"));
			Assert.Contains("Camera OnTriggerEnter()", h.Log);
		}
	}

	[Fact]
	public void GuiManagerStretchesTheScreenBackground() {
		using (Harness h = new Harness()) {
			string screen = h.Sandbox().Run("wait 0.1", "show");
			// The background is placed at the origin, unturned, with an inset of 960 by 600 at
			// zero offset.
			Assert.Contains("object Background at 0.00 0.00 0.00 turn 0.00 0.00 0.00 inset 0.00 0.00 960.00 600.00", screen);
		}
	}

	[Fact]
	public void ChildStaysUprightUnderTurnedParent() {
		using (Harness h = new Harness()) {
			// The parent is turned 90 degrees about y. The child still reports zero turn and sits
			// at (1, 0, 0).
			string screen = h.Sandbox().Run("wait 0.1", "show");
			Assert.Contains("object UprightParent at 0.00 0.00 0.00 turn 0.00 90.00 0.00", screen);
			Assert.Contains("object UprightChild at 1.00 0.00 0.00 turn 0.00 0.00 0.00", screen);
		}
	}
}
