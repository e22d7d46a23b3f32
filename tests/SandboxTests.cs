using UnityEngine;
using Xunit;

/// <summary>
/// The sandbox jobs (DESIGN section 7, 17 to 26), each through SandboxLayout and typed commands.
/// </summary>
public class SandboxTests {
	static void Near(Vector3 expected, Vector3 actual) {
		Assert.True(Vector3.Distance(expected, actual) < 0.01f, "expected " + expected + ", got " + actual);
	}

	static Vector3 Position(string name) {
		return Engine.Find(name).transform.position;
	}

	[Fact]
	public void AnimationKeysPlayTheirOwnClips() {
		using (Harness h = new Harness()) {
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
			string over = h.Run("mouse 800 520", "show");
			Assert.Contains("gui: mouse=(800.0, 520.0, 0.0)", over);
			Assert.Contains("gui: Hit!", over);
			Assert.DoesNotContain("Hit!", h.Run("mouse 100 100", "show"));
		}
	}

	[Fact]
	public void RayFromTheCameraNamesTheBoxUnderTheMouse() {
		using (Harness h = new Harness()) {
			h.Sandbox().Run("mouse 267 300", "key Mouse0");
			Assert.Contains("ray was cast and hit:RayBoxLeft", h.Log);
			h.Run("mouse 480 580", "key Mouse0");
			Assert.Contains("raycast hit empty air.", h.Log);
		}
	}

	[Fact]
	public void ReflectionCallsDogAndReadsHasEaten() {
		using (Harness h = new Harness()) {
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
			h.Sandbox().Run("key W", "wait 1.1");
			UISprite sprite = Engine.Find("ColorTweenSprite").GetComponent<UISprite>();
			Assert.Equal(Color.red, sprite.color);
			Near(new Vector3(0f, 200f, 0f), Position("PositionTweenLabel"));
			h.Run("key A", "wait 1.1");
			Near(Vector3.zero, Position("PositionTweenLabel"));
			h.Run("key S");
			Assert.Equal(Color.white, sprite.color);
		}
	}

	[Fact]
	public void ITweenMovesShakesAndFadesTheCube() {
		using (Harness h = new Harness()) {
			h.Sandbox().Run("wait 2");
			Near(new Vector3(0f, 1f, 0f), Position("TweenCube"));
			h.Run("key A", "wait 1");
			Near(new Vector3(-3f, 1f, 0f), Position("TweenCube"));
			h.Run("key F", "wait 2.5");
			Near(new Vector3(4f, 2f, 8f), Position("TweenCube"));
			h.Run("key Q", "wait 0.5");
			Assert.NotEqual(new Vector3(4f, 2f, 8f), Position("TweenCube"));
			h.Run("wait 2");
			Near(new Vector3(4f, 2f, 8f), Position("TweenCube"));
			h.Run("key X", "wait 2.5");
			Assert.Equal(0f, Engine.Find("TweenCube").GetComponent<GUITexture>().color.a);
		}
	}

	[Fact]
	public void TriggerAndCollisionMessagesArrive() {
		using (Harness h = new Harness()) {
			h.Sandbox().Run("wait 0.5");
			Assert.DoesNotContain("Camera CollisionEnter()", h.Log);
			h.Run("wait 1.5");
			Assert.Contains("Camera CollisionEnter()", h.Log);
			Near(new Vector3(-20f, 0f, 0f), Position("FallingBox"));
			Assert.DoesNotContain("Camera OnTriggerEnter()", h.Log);
			h.Run("key D", "wait 0.5");
			Assert.Contains("Camera OnTriggerEnter()", h.Log);
			Near(new Vector3(3f, 4f, 0f), Position("Obstacle"));
		}
	}

	[Fact]
	public void GuiManagerStretchesEveryScreenBackground() {
		using (Harness h = new Harness()) {
			h.Sandbox().Run("wait 0.1");
			GUIManager manager = Engine.Find("GUIManager").GetComponent<GUIManager>();
			Rect full = new Rect(0f, 0f, 960f, 600f);
			Assert.Equal(full, manager.IntroScreenScript.Background.guiTexture.pixelInset);
			Assert.Equal(full, manager.TransitionScreenScript.Background.guiTexture.pixelInset);
			Assert.Equal(full, manager.QuitScreenScript.Background.guiTexture.pixelInset);
		}
	}

	[Fact]
	public void ChildStaysUprightUnderTurnedParent() {
		using (Harness h = new Harness()) {
			h.Sandbox().Run("wait 0.1");
			Transform child = Engine.Find("UprightChild").transform;
			Near(Vector3.forward, child.rotation * Vector3.forward);
			Near(Vector3.up, child.rotation * Vector3.up);
		}
	}
}
