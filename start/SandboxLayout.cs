using UnityEngine;

/// <summary>
/// Creates the objects for the test scripts of src/. Several of them answer the same keys (W, S,
/// A, D...), as their code says, so the objects are kept apart: the camera at (0, 1, 20) looks
/// along +z at three named boxes 20 units ahead, and everything with a collider that moves sits
/// behind it, where its ray cannot reach.
/// </summary>
public static class SandboxLayout {
	public static void Build() {
		// The camera, and the ray cast through the mouse on Mouse0. At the centre row of the
		// screen, x 213..320 hits RayBoxLeft, 427..533 RayBoxMiddle, 640..747 RayBoxRight.
		GameObject cameraObject = new GameObject("Main Camera");
		cameraObject.tag = "MainCamera";
		cameraObject.transform.position = new Vector3(0f, 1f, 20f);
		cameraObject.AddComponent<Camera>();
		cameraObject.AddComponent<RayTestScript>();
		Box("RayBoxLeft", new Vector3(-8f, 1f, 40f), new Vector3(4f, 4f, 1f));
		Box("RayBoxMiddle", new Vector3(0f, 1f, 40f), new Vector3(4f, 4f, 1f));
		Box("RayBoxRight", new Vector3(8f, 1f, 40f), new Vector3(4f, 4f, 1f));

		// Animation clips: P plays CubeTest2Circle (2 s), O plays CubeTest (1 s).
		GameObject animatedCube = new GameObject("AnimatedCube");
		animatedCube.transform.position = new Vector3(-4f, 1f, 10f);
		Animation animation = animatedCube.AddComponent<Animation>();
		animation.AddClip("CubeTest", 1f);
		animation.AddClip("CubeTest2Circle", 2f);
		animatedCube.AddComponent<AnimationTest>();

		// The button hit test: the mouse over x 760..920, y 500..560.
		GameObject button = new GameObject("ButtonTest");
		button.AddComponent<GUITexture>().pixelInset = new Rect(760f, 500f, 160f, 60f);
		button.AddComponent<ButtonTest>();
		new GameObject("ChildGOTest").transform.parent = button.transform;

		// Reflection: W calls Dog on the asteroid and reads its HasEaten; S feeds it.
		GameObject asteroid = new GameObject("ReflectionTestAsteroid");
		asteroid.transform.position = new Vector3(10f, 0f, 0f);
		ReflectionTestAsteroid asteroidScript = asteroid.AddComponent<ReflectionTestAsteroid>();
		GameObject sattelite = new GameObject("ReflectionTestSattelite");
		sattelite.transform.position = new Vector3(12f, 0f, 0f);
		sattelite.AddComponent<ReflectionTestSattelite>();
		new GameObject("ReflectionTest").AddComponent<ReflectionTest>().TargetObjectScript = asteroidScript;

		// Delegates: Z opens the door, X closes it.
		new GameObject("SubscriberTest").AddComponent<SubscriberTest>();

		// NGUI tweens: W plays the colour from its start, S resets it; W and D play the position
		// forward, A backward, S resets it.
		GameObject colorSprite = new GameObject("ColorTweenSprite");
		colorSprite.AddComponent<UISprite>();
		TweenColor tweenColor = colorSprite.AddComponent<TweenColor>();
		tweenColor.from = Color.white;
		tweenColor.to = Color.red;
		tweenColor.duration = 1f;
		new GameObject("TweenColorTest").AddComponent<TweenColorTest>().tcScript = tweenColor;
		GameObject positionLabel = new GameObject("PositionTweenLabel");
		positionLabel.AddComponent<UILabel>().text = "tweened";
		TweenPosition tweenPosition = positionLabel.AddComponent<TweenPosition>();
		tweenPosition.from = Vector3.zero;
		tweenPosition.to = new Vector3(0f, 200f, 0f);
		tweenPosition.duration = 1f;
		new GameObject("TweenPositionControlTest").AddComponent<TweenPositionControlTest>().tpScript = tweenPosition;

		// iTween: the cube starts at (0, 3, 0) and settles at (0, 1, 0) by 1.5 s; A, D, W and S
		// move it by 3, F along a path, Q and E shake it, X and Z fade its GUITexture. One D
		// takes it into the Obstacle, whose trigger logs and lifts the Obstacle 3 up.
		GameObject tweenCube = new GameObject("TweenCube");
		tweenCube.transform.position = new Vector3(0f, 3f, 0f);
		tweenCube.AddComponent<Rigidbody>().useGravity = false;
		tweenCube.AddComponent<BoxCollider>();
		tweenCube.AddComponent<GUITexture>();
		tweenCube.AddComponent<TweenTest01>();
		GameObject obstacle = Box("Obstacle", new Vector3(3f, 1f, 0f), Vector3.one);
		obstacle.GetComponent<BoxCollider>().isTrigger = true;
		obstacle.AddComponent<CamRiseOverObstacles>();
		obstacle.AddComponent<CameraImpactTest>();

		// A box falling 3 units onto a solid one that logs the collision.
		GameObject fallingBox = new GameObject("FallingBox");
		fallingBox.transform.position = new Vector3(-20f, 3f, 0f);
		fallingBox.AddComponent<Rigidbody>();
		fallingBox.AddComponent<BoxCollider>().center = new Vector3(0f, 0.5f, 0f);
		Box("LandingBox", new Vector3(-20f, -0.5f, 0f), new Vector3(4f, 1f, 4f)).AddComponent<CameraImpactTest>();

		// Full-screen GUI screens: GUIManager stretches each Background to the screen on Awake.
		// The intro screen is on screen; the other two rest below it, hidden, as MyGUI keeps them.
		GameObject manager = new GameObject("GUIManager");
		GUIManager guiManager = manager.AddComponent<GUIManager>();
		guiManager.IntroScreenScript = MakeScreen(manager, "IntroScreen", Vector3.zero);
		guiManager.TransitionScreenScript = MakeScreen(manager, "TransitionScreen", Vector3.down);
		guiManager.QuitScreenScript = MakeScreen(manager, "QuitScreen", Vector3.down);
		guiManager.TransitionScreenScript.gameObject.SetActive(false);
		guiManager.QuitScreenScript.gameObject.SetActive(false);

		// A child kept upright under a parent turned a quarter about y.
		GameObject parent = new GameObject("UprightParent");
		GameObject child = new GameObject("UprightChild");
		child.transform.parent = parent.transform;
		child.transform.localPosition = new Vector3(0f, 0f, 1f);
		parent.transform.rotation = Quaternion.Euler(0f, 90f, 0f);
		RotateChildUpright upright = parent.AddComponent<RotateChildUpright>();
		upright._parentTrans = parent.transform;
		upright._childTrans = child.transform;

		new GameObject("SimpleTrigger").AddComponent<SimpleTrigger>();
	}

	static GameObject Box(string name, Vector3 position, Vector3 size) {
		GameObject box = new GameObject(name);
		box.transform.position = position;
		box.AddComponent<BoxCollider>().size = size;
		return box;
	}

	static GUIScreen MakeScreen(GameObject manager, string name, Vector3 position) {
		GameObject screen = new GameObject(name);
		screen.transform.position = position;
		screen.transform.parent = manager.transform;
		GameObject background = new GameObject("Background");
		background.AddComponent<GUITexture>();
		background.transform.parent = screen.transform;
		GUIScreen script = screen.AddComponent<GUIScreen>();
		script.Background = background;
		return script;
	}
}
