/*
 * Builds the whole game scene in code. Build runs numbered steps in order: the shared data keys,
 * then the managers, camera, sounds, level, lanes and car, then the app and game state screens,
 * and last the event triggers. Components made early are kept in locals and assigned into the
 * fields of later ones. Segment, Ground and Tutorial produce fifty inactive segment blueprints for
 * InfinityLevelFactory. The small helpers at the end create named children, so object names double
 * as DataSharepoint keys for buttons and as the names Commands looks up, such as "Car" and "BGM1".
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Creates and wires the game's objects as the editor's scene would, in an order that lets every
/// Awake find what it reads.
/// </summary>
public static class GameLayout {
	/// <summary>
	/// GroundBox puts every ground box on this layer; obstacles, cones and triggers made by Box
	/// keep the default layer.
	/// </summary>
	const int GroundLayer = 8;
	/// <summary>
	/// Each blueprint spans z -240 to 0 under its root. Tutorial writes 240 as a literal, so the
	/// two must change together.
	/// </summary>
	const float SegmentLength = 240f;
	/// <summary>
	/// One order serves three uses: the names of the car's normal and crushed mesh children, the
	/// Car Color option's labels, and so the colour name Commands.Show prints. Index i of the
	/// option therefore names normalMeshes[i].
	/// </summary>
	static readonly string[] colours = { "Red", "Blue", "Green", "Yellow", "Black", "White" };

	/// <summary>
	/// Sixteen tips, indexes 0 to 15, shown on the GameOver screen's Tip label through the
	/// gameOverTip referable int.
	/// </summary>
	static readonly string[] tips = {
		"Orange cones add the point value times your combo multiplier.",
		"Blue cones take points away and break your combo; points never drop below zero.",
		"Collect orange cones quickly to fill the combo meter; it drains every second.",
		"Combo Boost raises the highest combo level you can reach.",
		"Point Value Up makes cones worth more once you drive far enough in one life.",
		"Walls between lanes push you back when your side scrapes them.",
		"Barriers are deadly head-on: change lanes before you reach them.",
		"A gap in the road is a fall: steer onto solid ground.",
		"Ride up a ramp to get some air.",
		"Checkpoints save your distance and points; Continue takes you back to the last one.",
		"Each Continue uses an extra life; the Extra Lives upgrade gives you more.",
		"The points of every run are banked as credits for the shop.",
		"The road gets faster the farther you drive.",
		"Buy car colours in the shop, then pick one in Options.",
		"Achievements reward long drives, big scores and a tricked-out car.",
		"Press W, S, Up, Down, Enter or Esc to pause a run."
	};

	/// <summary>
	/// Later steps read locals made by earlier ones (shake, fov, meshes, playerStates, factory,
	/// marker, pointBurst). Moving a step above the one that creates what it uses breaks the
	/// wiring.
	/// </summary>
	public static void Build(BuildControlValues.TargetPlatform platform) {
		// 1-2. Build settings and the shared data.
		new GameObject("Build").AddComponent<BuildControlValues>().ReleasePlatform = platform;
		// The key lists below are split on single spaces, so a doubled space would add an empty
		// key.
		DataSharepoint data = new GameObject("Data").AddComponent<DataSharepoint>();
		// Every Button made below is named after one of these keys: the menu, options, shop,
		// pause, tutorial, game over and play overlay buttons, and each upgrade's buy button.
		data.BoolKeys = Words("play tutorial shop achieve options quit resetData achievementBack optionSounds optionCarColors optionBack upgradePointValueUp upgradeExtraLives upgradeComboBoost upgradeCarColors upgradeDisableAds upgradeGetPoints shopBack gameplayOverlayPause gameplayOverlayLeft gameplayOverlayRight pausedContinue pausedRestart pausedQuit pausedForTutorialOk gameOverContinue gameOverRestart gameOverQuit");
		data.IntKeys = new string[0];
		// These are the values with levels: the upgrade and achievement star meters read these
		// keys, and so do the Sound and Car Color index labels.
		data.RangedIntKeys = Words("upgradePointValueUp upgradeExtraLives upgradeComboBoost upgradeCarColors upgradeDisableAds achievementInterstateHauler achievementLoneRoadSurvivor achievementGetawayDriver achievementTrickedOutRider achievementKingOfTheRoad optionSounds optionCarColors optionDisableAds");
		// Each DataLabel below that uses SharepointDataType.ReferableInt reads a key from this
		// list, and the Tip label reads gameOverTip with its KeyType set to match.
		data.ReferableIntKeys = Words("accumulatedPointsInThisApp highestAccumulatedPointsInOneGame achievementEarnedThisLife ComboLevel gameplayExtraLivesThisSession newHighScoreEarnedThisLife newFarthestDistanceEarnedThisLife gameplayAccumulatedPointsThisGame gameplayPointValueUpCurrentLevel gameOverTip");
		// The Distance and Farthest Distance labels read these keys as ReferableFloat.
		data.ReferableFloatKeys = Words("farthestDistanceAchievedInOneLife BuildNumber gameplayDistanceTravelledThisLife");
		// GameJoltInterface reads GJUsername and GJToken through GetReferableString, and the
		// tutorial panel's label shows tutorialMessage as a ReferableString.
		data.ReferableStringKeys = Words("GJUsername GJToken tutorialMessage");

		// 3. The app, saved progress and achievements.
		new GameObject("App").AddComponent<AppManager>();
		GameObject progress = new GameObject("Progress");
		// The achievement checks and GameJoltInterface share this object with AchievementManager;
		// GameJoltInterface sets its static Instance in its Awake.
		progress.AddComponent<AchievementManager>();
		progress.AddComponent<AchievementCheckRENLABEX>();
		progress.AddComponent<GameJoltAchievementCheckRENLABEX>();
		progress.AddComponent<GameJoltInterface>();

		// 4. The game's rules.
		GameObject game = new GameObject("Game");
		// This GameManager is kept to take the camera scripts, the factory and the player state
		// manager as they are made.
		GameManager gameMgr = game.AddComponent<GameManager>();
		game.AddComponent<CheckpointRENLABEX>();
		game.AddComponent<ComboRENLABEX>();
		game.AddComponent<DistanceRENLABEX>();
		game.AddComponent<ExtraLivesRENLABEX>();
		game.AddComponent<PointRENLABEX>();
		game.AddComponent<PointValueRENLABEX>();
		game.AddComponent<SessionPointsToAppPointsRENLABEX>();
		game.AddComponent<SoundSettingsRENLABEX>();
		game.AddComponent<TipManager>();
		game.AddComponent<TutorialMessageRENLABEX>();

		// 5. The camera; its CamMove states are wired to the car once it exists.
		GameObject cam = new GameObject("Main Camera");
		// Camera.main finds the camera by this tag. Commands.Show reads the field of view and the
		// CamShakeScript through Camera.main, and prints fov 0 when it finds none.
		cam.tag = "MainCamera";
		cam.transform.position = new Vector3(0.85f, 4f, -9f);
		cam.AddComponent<Camera>();
		cam.AddComponent<AudioListener>();
		cam.AddComponent<MainCamera>();
		CamFOVSpeedAdjustmentScript fov = cam.AddComponent<CamFOVSpeedAdjustmentScript>();
		CamShakeScript shake = cam.AddComponent<CamShakeScript>();
		CamStateManager camStates = cam.AddComponent<CamStateManager>();
		camStates.InitialState = (int)CamStateManager.StateName.Standby;
		// Three CamMove states, each an inactive child with its own offset. Their Player and
		// LookAtMarker are filled in at step 9, once the car exists.
		CamMove[] camMoves = {
			CamState(cam, "OpeningShot", new Vector3(0f, 4f, -9f)),
			CamState(cam, "ThirdPerson", new Vector3(0f, 2.73f, -4f)),
			CamState(cam, "Overwatch", new Vector3(0f, 14f, -3f))
		};
		// The array order is OpeningShot, ThirdPerson, Overwatch, Standby, DeathShake. Standby and
		// DeathShake are plain inactive children with no script of their own.
		camStates.State = new GameObject[] { camMoves[0].gameObject, camMoves[1].gameObject, camMoves[2].gameObject, Inactive(Child(cam, "Standby")), Inactive(Child(cam, "DeathShake")) };
		// GameManager gets the same shake and FOV scripts the camera carries, not copies.
		gameMgr._camShakeScript = shake;
		gameMgr._camFOVadjust = fov;

		// 6. Sounds. Landing and collisions get louder with the scroll speed (the players' default
		// range, 15 to 30); the cone sound's pitch range maps the combo pitch table onto itself.
		GameObject sfx = new GameObject("SFX");
		// BGM1 is the name ShowEffects looks up. Music counts as on when any AudioSource under it
		// is playing, so either of the A and B sources that Sound adds can turn the flag on.
		SFXSequencePlayer bgm = Sound(sfx, "BGM1", SFXSequencePlayer.ScaleType.None);
		SFXSequencePlayer deathSmokeSound = Sound(sfx, "DeathSmoke", SFXSequencePlayer.ScaleType.None);
		SFXSequencePlayer landing = Sound(sfx, "Landing", SFXSequencePlayer.ScaleType.VolumeOnly);
		// Only these three sounds are registered by key here. Keys and SFXScripts are filled in
		// the same order, so entry i of one names entry i of the other.
		SFXSharepoint sfxSharepoint = sfx.AddComponent<SFXSharepoint>();
		sfxSharepoint.Keys = new string[] { "BGM1", "DeathSmoke", "Landing" };
		sfxSharepoint.SFXScripts = new SFXSequencePlayer[] { bgm, deathSmokeSound, landing };
		SFXSequencePlayer pointsAdd = Sound(sfx, "PointsAdd", SFXSequencePlayer.ScaleType.PitchOnly);
		pointsAdd.PitchArgMin = pointsAdd.PitchEffectMin = 1f;
		pointsAdd.PitchArgMax = pointsAdd.PitchEffectMax = 1.03f;
		// The sounds from here on stay out of SFXSharepoint; each one is handed straight to its
		// event trigger in step 12.
		SFXSequencePlayer pointsSubtract = Sound(sfx, "PointsSubtract", SFXSequencePlayer.ScaleType.None);
		SFXSequencePlayer sideCollision = Sound(sfx, "SideCollision", SFXSequencePlayer.ScaleType.VolumeOnly);
		SFXSequencePlayer fatalCollision = Sound(sfx, "FatalCollision", SFXSequencePlayer.ScaleType.VolumeOnly);
		SFXSequencePlayer purchase = Sound(sfx, "Purchase", SFXSequencePlayer.ScaleType.None);
		SFXSequencePlayer denied = Sound(sfx, "Denied", SFXSequencePlayer.ScaleType.None);

		// 7. The level: two blank segments to start with, the factory's mesh sets, its states.
		GameObject level = new GameObject("Level");
		LevelManager levelMgr = level.AddComponent<LevelManager>();
		InfinityLevelFactory factory = level.AddComponent<InfinityLevelFactory>();
		levelMgr._infinityLvlFactory = factory;
		// The two blank segments are empty children of Level with no ground, handed to
		// LevelManager as its first segments.
		levelMgr.listOfLevelSegments = new List<GameObject> { Child(level, "Blank Segment 1"), Child(level, "Blank Segment 2") };
		// Fifty sets with one blueprint each. InfinityLevelFactory clamps any index above 49 to
		// set 49.
		for (int set = 0; set < 50; set++) {
			factory.MeshSets.Add(new GameObject[] { Segment(set) });
		}
		// GameManager, LevelManager and the Playing and Standby level states all hold this one
		// factory, so they share its pools and its current set index.
		gameMgr._infinityLvlFactory = factory;
		LevelStateManager levelStates = level.AddComponent<LevelStateManager>();
		levelStates.InitialState = (int)LevelStateManager.StateName.Initializaing;
		GameObject levelPlaying = Child(level, "Playing");
		LevelManagerPlayingState scroll = levelPlaying.AddComponent<LevelManagerPlayingState>();
		scroll._lvlMgrTrans = level.transform;
		scroll._infinityLvlFactory = factory;
		GameObject levelStandby = Child(level, "Standby");
		levelStandby.AddComponent<LevelManagerStandbyState>()._infinityLvlFactory = factory;
		// The array order is Initializing, Playing, Standby. Initializing is made here by
		// State<T>; the other two were built above so their scripts could be wired first.
		levelStates.State = new GameObject[] { State<LevelManagerInitializingState>(level, "Initializing"), levelPlaying, levelStandby };

		// 8. Seven lanes and the marker that follows the chosen one.
		GameObject lanes = new GameObject("Lanes");
		LaneManager laneMgr = lanes.AddComponent<LaneManager>();
		// Lane i sits at x LaneX(i), and its facing target sits at the same x, 10 ahead in z.
		for (int i = 0; i < 7; i++) {
			laneMgr.LanePositions.Add(Child(lanes, "Lane " + i, new Vector3(LaneX(i), 0f, 0f)).transform);
			laneMgr.LaneFacings.Add(Child(lanes, "Lane " + i + " Facing", new Vector3(LaneX(i), 0f, 10f)).transform);
		}
		// Lane 3 is the middle of lanes 0 to 6, at x 1, where the car starts.
		laneMgr.InitLane = 3;
		laneMgr.CurrentLane = 3;
		// The marker starts on lane 3's facing point, (1, 0, 10), because Lanes sits at the
		// origin.
		GameObject markerGO = Child(lanes, "LaneMarker", laneMgr.LaneFacings[3].position);
		LaneMarker marker = markerGO.AddComponent<LaneMarker>();
		marker.InitLaneTrackedTrans = laneMgr.LaneFacings[3];
		marker.ArrowRed01 = Child(markerGO, "ArrowRed01");
		marker.ArrowRed02 = Child(markerGO, "ArrowRed02");
		marker.ArrowRed03 = Child(markerGO, "ArrowRed03");
		marker.ArrowRed04 = Child(markerGO, "ArrowRed04");
		marker.ArrowWhite01 = Child(markerGO, "ArrowWhite01");
		marker.ArrowWhite02 = Child(markerGO, "ArrowWhite02");
		marker.ArrowWhite03 = Child(markerGO, "ArrowWhite03");
		marker.ArrowWhite04 = Child(markerGO, "ArrowWhite04");
		// Commands.Show prints the marker's x through LaneManager's _laneMarker.
		laneMgr._laneMarker = marker;

		// 9. The car and its states.
		GameObject car = new GameObject("Car");
		// x 1 is LaneX(3), the starting lane. y 0.1 sets the car just above the ground's top at y
		// 0.
		car.transform.position = new Vector3(1f, 0.1f, 0f);
		Rigidbody body = car.AddComponent<Rigidbody>();
		BoxCollider carBox = car.AddComponent<BoxCollider>();
		// Around the car's origin, the main box spans x -0.5 to 0.5, y 0 to 1 and z -1 to 1.
		carBox.center = new Vector3(0f, 0.5f, 0f);
		carBox.size = new Vector3(1f, 1f, 2f);
		car.AddComponent<CollectPylons>()._camShakeScript = shake;
		car.AddComponent<TutorialTrigger>();
		GroundSensor sensor = car.AddComponent<GroundSensor>();
		// These triggers sit just outside the main box: Left spans x -1.3 to -0.7, Right 0.7 to
		// 1.3, and Front z 1.0 to 2.0.
		SlaveCollider left = Slave(car, "Left", new Vector3(-1f, 0.5f, 0f), new Vector3(0.6f, 1f, 1.6f));
		SlaveCollider right = Slave(car, "Right", new Vector3(1f, 0.5f, 0f), new Vector3(0.6f, 1f, 1.6f));
		SlaveCollider front = Slave(car, "Front", new Vector3(0f, 0.5f, 1.5f), new Vector3(0.8f, 1f, 1f));
		// LookAt lies 12 ahead of the car and moves with it; every CamMove gets it as its
		// LookAtMarker.
		GameObject lookAt = Child(car, "LookAt", new Vector3(0f, 0.5f, 12f));
		marker.PlayerTrans = car.transform;
		foreach (CamMove move in camMoves) {
			move.Player = car.transform;
			move.LookAtMarker = lookAt.transform;
		}

		GameObject carBody = Child(car, "Body");
		carBody.AddComponent<GOLimitRotation>().GOBody = carBody.transform;
		CarMeshManager meshes = carBody.AddComponent<CarMeshManager>();
		// Both arrays follow the colours order. Every mesh starts inactive, so Commands prints "-"
		// as the colour until something activates one.
		meshes.normalMeshes = new GameObject[colours.Length];
		meshes.crushedMeshes = new GameObject[colours.Length];
		for (int i = 0; i < colours.Length; i++) {
			meshes.normalMeshes[i] = Inactive(Child(carBody, colours[i]));
			meshes.crushedMeshes[i] = Inactive(Child(carBody, colours[i] + " Crushed"));
		}
		// Each front wheel hangs under its own rotator at x ±0.5, y 0.3, z 0.7. WheelRotate gets
		// both the front wheel and rotator transforms, but only the model transform for each rear
		// wheel.
		GameObject rotatorFL = Child(carBody, "WheelFL Rotator", new Vector3(-0.5f, 0.3f, 0.7f));
		GameObject rotatorFR = Child(carBody, "WheelFR Rotator", new Vector3(0.5f, 0.3f, 0.7f));
		GameObject wheelFL = Child(rotatorFL, "WheelFL");
		GameObject wheelFR = Child(rotatorFR, "WheelFR");
		GameObject wheelRL = Child(carBody, "WheelRL", new Vector3(-0.5f, 0.3f, -0.7f));
		GameObject wheelRR = Child(carBody, "WheelRR", new Vector3(0.5f, 0.3f, -0.7f));

		// The Sparks trigger is 2.6 wide, x -1.3 to 1.3, matching the outer reach of the Left and
		// Right triggers.
		GameObject sparks = Child(car, "Sparks", new Vector3(0f, 0.5f, 0f));
		BoxCollider sparksBox = sparks.AddComponent<BoxCollider>();
		sparksBox.size = new Vector3(2.6f, 1f, 1.6f);
		sparksBox.isTrigger = true;
		GameObject metalSparks = Child(sparks, "MetalSparks");
		metalSparks.AddComponent<ParticleSystem>().Play();
		metalSparks.SetActive(false);
		sparks.AddComponent<FXCollider>().ParticleMetalSparks = metalSparks.GetComponent<ParticleSystem>();
		GameObject driftSmoke = Child(car, "DriftSmoke");
		driftSmoke.AddComponent<ParticleSystem>().Play();
		DriftSmokeFX drift = driftSmoke.AddComponent<DriftSmokeFX>();
		drift._playerTrans = car.transform;
		drift._groundSensor = sensor;
		// Death smoke is not started here; the Dead state's trigger plays it on enable and stops
		// it on disable.
		ParticleSystem deathSmoke = Child(car, "DeathSmokeFX").AddComponent<ParticleSystem>();
		GameObject deathFire = Inactive(Child(car, "DeathFire"));
		deathFire.AddComponent<ParticleEmitter>();
		// PointBurst's trigger is handed to the PointGot add-points trigger in step 12.
		ManualTriggerForParticleSystemEmit pointBurst = Child(car, "PointBurst").AddComponent<ManualTriggerForParticleSystemEmit>();
		pointBurst.gameObject.AddComponent<ParticleSystem>();

		// The player state array below runs initializing, playing, dead, standby. Commands.Show
		// indexes it with (int)StateName.Standby to skip the road listing, so that enum value and
		// this order must agree.
		PlayerStateManager playerStates = car.AddComponent<PlayerStateManager>();
		playerStates.InitialState = (int)PlayerStateManager.StateName.Standby;
		gameMgr._playerStateMgr = playerStates;
		GameObject initializing = Inactive(Child(car, "Initializing"));
		// The three slave triggers are reset each time Initializing is entered, because the reset
		// fires on this object's OnEnable.
		SlaveColliderReset reset = initializing.AddComponent<SlaveColliderReset>();
		reset.ActivationEvent = SlaveColliderReset.ActivationType.OnEnable;
		reset._gameObjectsForActivation = new SlaveCollider[] { left, right, front };
		PlayerInitializingState init = initializing.AddComponent<PlayerInitializingState>();
		init._playerTrans = car.transform;
		init._playerRigidbody = body;
		init._playerStateMgr = playerStates;

		// Everything used while driving hangs off Playing, including the engine and drift sound
		// objects as its children. All of it is inactive outside that state.
		GameObject playing = Inactive(Child(car, "Playing"));
		PlayerMove playerMove = playing.AddComponent<PlayerMove>();
		playerMove._slaveColliderLeft = left;
		playerMove._slaveColliderRight = right;
		playerMove._playerTrans = car.transform;
		playerMove._playerRigidbody = body;
		playerMove._playerStateMgr = playerStates;
		playerMove._groundSensor = sensor;
		playerMove._camShakeScript = shake;
		DieByFalling fall = playing.AddComponent<DieByFalling>();
		fall._playerTrans = car.transform;
		fall._camShakeScript = shake;
		fall._playerStateMgr = playerStates;
		DieByFatalCollision crash = playing.AddComponent<DieByFatalCollision>();
		crash._slaveCollider = front;
		crash._camShakeScript = shake;
		crash._playerStateMgr = playerStates;
		AirTimeCamShake air = playing.AddComponent<AirTimeCamShake>();
		air._camShakeScript = shake;
		air._groundSensor = sensor;
		WheelRotate wheels = playing.AddComponent<WheelRotate>();
		wheels._playerTrans = car.transform;
		wheels._playerWheelFLModelTrans = wheelFL.transform;
		wheels._playerWheelFRModelTrans = wheelFR.transform;
		wheels._playerWheelRLModelTrans = wheelRL.transform;
		wheels._playerWheelRRModelTrans = wheelRR.transform;
		wheels._playerWheelFLRotatorTrans = rotatorFL.transform;
		wheels._playerWheelFRRotatorTrans = rotatorFR.transform;
		GameObject engineNoise = Child(playing, "EngineNoise");
		engineNoise.AddComponent<AudioSource>();
		engineNoise.AddComponent<SFXEngineNoise>()._groundSensor = sensor;
		GameObject driftNoise = Child(playing, "DriftNoise");
		// The drift noise starts silent at volume 0.
		driftNoise.AddComponent<AudioSource>().volume = 0f;
		SFXDriftNoise driftSound = driftNoise.AddComponent<SFXDriftNoise>();
		driftSound._playerTrans = car.transform;
		driftSound._groundSensor = sensor;

		GameObject dead = Inactive(Child(car, "Dead"));
		EnableTriggerForParticleSystemPlay smokeOn = dead.AddComponent<EnableTriggerForParticleSystemPlay>();
		smokeOn.TargetParticleSystems = new ParticleSystem[] { deathSmoke };
		smokeOn.ActionOnEnable = EnableTriggerForParticleSystemPlay.Action.Play;
		smokeOn.ActionOnDisable = EnableTriggerForParticleSystemPlay.Action.Stop;
		// The refresher on Dead gets the inactive DeathFire object, not a ParticleSystem.
		dead.AddComponent<ParticleSystemRefresher>().ParticleSystemGO = deathFire;
		// Standby is created here as the last child, matching its place at the end of the array.
		playerStates.State = new GameObject[] { initializing, playing, dead, Inactive(Child(car, "Standby")) };

		// 10. App states: the screens.
		GameObject splash = Inactive(Label(null, "Splash", "Lane Runner"));
		GameObject appStatesGO = new GameObject("App States");
		AppStateManager appStates = appStatesGO.AddComponent<AppStateManager>();
		appStates.InitialState = (int)AppStateManager.StateName.Launching;

		// App states are created in alphabetical order, AchievementScreen to TransitionToTutorial.
		// Children at the end of this step returns them in that creation order as the state array,
		// so inserting one in between shifts every later index.
		GameObject achievementScreen = ScreenState(appStatesGO, "AchievementScreen", "Achievements");
		achievementScreen.AddComponent<AppAchievementScreenState>();
		Button(achievementScreen, "achievementBack");
		foreach (string goal in Words("InterstateHauler LoneRoadSurvivor GetawayDriver TrickedOutRider KingOfTheRoad")) {
			// Each goal gets five stars, Level 0 to Level 4, reading its achievement ranged key.
			// GameJoltInterface keeps four trophy ids for each of the same five goals.
			Stars(achievementScreen, goal, "achievement" + goal, 5);
		}

		GameObject launching = Child(appStatesGO, "Launching");
		launching.AddComponent<AppLaunchingState>()._carMeshMgr = meshes;
		EnableTriggerForGOSetActive showSplash = launching.AddComponent<EnableTriggerForGOSetActive>();
		showSplash._gameObjectsForActivation = new GameObject[] { splash };
		showSplash.ActionOnEnable = EnableTriggerForGOSetActive.Action.Activate;
		showSplash.ActionOnDisable = EnableTriggerForGOSetActive.Action.Deactivate;

		GameObject mainMenu = ScreenState(appStatesGO, "MainMenu", "Main Menu");
		mainMenu.AddComponent<AppMainMenuState>()._camFOVAdjust = fov;
		// Entering the main menu also moves the game state to Standby.
		EnableTriggerForTransitionGameState toStandby = mainMenu.AddComponent<EnableTriggerForTransitionGameState>();
		toStandby.newState = GameStateManager.StateName.Standby;
		toStandby.TransitionOnEnable = true;
		foreach (string key in Words("play tutorial shop achieve options")) {
			Button(mainMenu, key);
		}
		// Quit is hidden on the web player and Game Jolt web platforms.
		Button(mainMenu, "quit").AddComponent<BuildControlGOSetActive>().DisableThisGOForPlatform = new BuildControlValues.TargetPlatform[] { BuildControlValues.TargetPlatform.WebPlayer, BuildControlValues.TargetPlatform.WebOnlineForGameJolt };
		// Reset Data is hidden for the public beta and public final audiences.
		Button(mainMenu, "resetData").AddComponent<BuildControlGOSetActive>().DisableThisGOForBuildAudience = new BuildControlValues.BuildAudience[] { BuildControlValues.BuildAudience.PublicBeta, BuildControlValues.BuildAudience.PublicFinal };
		DataLabel(mainMenu, "Credits", "accumulatedPointsInThisApp", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		DataLabel(mainMenu, "Best Points", "highestAccumulatedPointsInOneGame", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		DataLabel(mainMenu, "Farthest Distance", "farthestDistanceAchievedInOneLife", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableFloat);

		GameObject options = ScreenState(appStatesGO, "OptionsScreen", "Options");
		options.AddComponent<AppOptionsScreenState>()._carMeshMgr = meshes;
		foreach (string key in Words("optionSounds optionCarColors optionBack")) {
			Button(options, key);
		}
		// optionSounds picks from three strings (0 off, 1 effects only, 2 music and effects);
		// optionCarColors picks from the colour names, in the order the car meshes use.
		IndexLabel(options, "Sound", "optionSounds", new string[] { "off", "effects only", "music and effects" });
		IndexLabel(options, "Car Color", "optionCarColors", colours);

		// These three states carry only a script, with no screen or title.
		State<AppPlayFromGameStartState>(appStatesGO, "PlayFromGameStart");
		State<AppPlayFromTutorialState>(appStatesGO, "PlayFromTutorial");
		State<AppQuittingState>(appStatesGO, "Quitting");

		GameObject shop = ScreenState(appStatesGO, "ShopScreen", "Shop");
		shop.AddComponent<AppShopScreenState>();
		// PointValueUp, ExtraLives and ComboBoost get five levels, CarColors four and DisableAds
		// two. Each key is "upgrade" plus the name, for example upgradeComboBoost.
		Upgrade(shop, "PointValueUp", 5);
		Upgrade(shop, "ExtraLives", 5);
		Upgrade(shop, "ComboBoost", 5);
		Upgrade(shop, "CarColors", 4);
		Upgrade(shop, "DisableAds", 2);
		// The get-points button has no meter and is never hidden when maxed.
		Button(shop, "upgradeGetPoints");
		Button(shop, "shopBack");
		GameObject shopCredits = DataLabel(shop, "Credits", "accumulatedPointsInThisApp", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		// A denied purchase flashes the credits label from red to white over half a second, on top
		// of the Denied sound wired in step 12.
		TweenColor flash = shopCredits.AddComponent<TweenColor>();
		flash.from = Color.red;
		flash.to = Color.white;
		flash.duration = 0.5f;
		EventTriggerForNGUITweenColorPlay flashOnDenied = shopCredits.AddComponent<EventTriggerForNGUITweenColorPlay>();
		flashOnDenied.EventToListenFor = EventManager.TypesOfEvent.ShopPurchaseFailed;
		flashOnDenied.tweenColorScript = flash;

		// TransitionToGameStart fires GameStartFromBeginning on enable, and the Events trigger
		// moves the game to StartFromBeginning. That state's launcher fires
		// GamePlayFromBeginningOrTutorial, and this state's trigger then moves the app to
		// PlayFromGameStart. The tutorial path runs the same way.
		Transition<AppTransitionGameStartState>(appStatesGO, "TransitionToGameStart", AppStateManager.StateName.PlayFromGameStart, EventManager.TypesOfEvent.GameStartFromBeginning);
		Transition<AppTransitionToTutorialState>(appStatesGO, "TransitionToTutorial", AppStateManager.StateName.PlayFromTutorial, EventManager.TypesOfEvent.GameStartFromTutorial);
		// Collects the ten app states in creation order.
		appStates.State = Children(appStatesGO);

		// 11. Game states.
		GameObject gameStatesGO = new GameObject("Game States");
		// Game states are also created alphabetically, GameOver to StartFromTutorial, and Children
		// collects them in that order.
		GameStateManager gameStates = gameStatesGO.AddComponent<GameStateManager>();
		gameStates.InitialState = (int)GameStateManager.StateName.Standby;

		GameObject gameOver = ScreenState(gameStatesGO, "GameOver", "Game Over");
		GameOverState gameOverState = gameOver.AddComponent<GameOverState>();
		gameOver.AddComponent<HighScoreRENLABEX>();
		// Continue is the button GameOverState keeps as its RetryButton.
		gameOverState.RetryButton = Button(gameOver, "gameOverContinue");
		Button(gameOver, "gameOverRestart");
		Button(gameOver, "gameOverQuit");
		// Finds the label that ScreenState named Title; if that name changes, Find returns null
		// and this line throws.
		TweenColor titleFlash = gameOver.transform.Find("Title").gameObject.AddComponent<TweenColor>();
		// Only the start colour is set here. The trigger below resets the tween and plays it again
		// each time GameOver is entered.
		titleFlash.from = Color.red;
		EnableTriggerForTweenColorAction titleOn = titleFlash.gameObject.AddComponent<EnableTriggerForTweenColorAction>();
		titleOn.tweenColorScript = titleFlash;
		titleOn.ActionOnEnable = EnableTriggerForTweenColorAction.Action.ResetThenPlay;
		DataLabel(gameOver, "Points", "gameplayAccumulatedPointsThisGame", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		DataLabel(gameOver, "Distance", "gameplayDistanceTravelledThisLife", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableFloat);
		DataLabel(gameOver, "Best Points", "highestAccumulatedPointsInOneGame", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		DataLabel(gameOver, "Farthest Distance", "farthestDistanceAchievedInOneLife", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableFloat);
		DataLabel(gameOver, "New High Score", "newHighScoreEarnedThisLife", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		DataLabel(gameOver, "New Farthest Distance", "newFarthestDistanceEarnedThisLife", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		DataLabel(gameOver, "Achievement Earned", "achievementEarnedThisLife", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		// Only this index label sets KeyType, because gameOverTip is a referable int.
		GUIDisplayStringBasedOnIndexFromSharepointData tip = IndexLabel(gameOver, "Tip", "gameOverTip", tips);
		tip.KeyType = GUIDisplayStringBasedOnIndexFromSharepointData.SharepointDataType.ReferableInt;

		GameObject paused = ScreenState(gameStatesGO, "Paused", "Paused");
		paused.AddComponent<GamePausedState>()._playerStateMgr = playerStates;
		// Time is paused while Paused is active and resumed when it is left.
		TimePause(paused);
		foreach (string key in Words("pausedContinue pausedRestart pausedQuit")) {
			Button(paused, key);
		}

		// No title here; the screen's text comes from the panel's tutorialMessage label.
		GameObject pausedForTutorial = Child(gameStatesGO, "PausedForTutorial");
		pausedForTutorial.AddComponent<GamePausedForTutorialState>();
		TimePause(pausedForTutorial);
		GameObject panel = Child(pausedForTutorial, "Tutorial Panel");
		TweenPosition slide = panel.AddComponent<TweenPosition>();
		// The panel starts at y -600 and tweens over 0.3 seconds. The tween sits on the panel but
		// its trigger sits on the state, so each entry resets and replays it.
		slide.from = new Vector3(0f, -600f, 0f);
		slide.duration = 0.3f;
		EnableTriggerForTweenPositionAction slideIn = pausedForTutorial.AddComponent<EnableTriggerForTweenPositionAction>();
		slideIn.tweenPositionScript = slide;
		slideIn.ActionOnEnable = EnableTriggerForTweenPositionAction.Action.ResetThenPlay;
		DataLabel(panel, "Tutorial", "tutorialMessage", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableString);
		Button(panel, "pausedForTutorialOk");

		GameObject play = Child(gameStatesGO, "Play");
		play.AddComponent<GamePlayingState>()._camFOVadjust = fov;
		foreach (string key in Words("gameplayOverlayPause gameplayOverlayLeft gameplayOverlayRight")) {
			Button(play, key);
		}
		DataLabel(play, "Points", "gameplayAccumulatedPointsThisGame", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		DataLabel(play, "Distance", "gameplayDistanceTravelledThisLife", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableFloat);
		DataLabel(play, "Extra Lives", "gameplayExtraLivesThisSession", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		DataLabel(play, "Combo Level", "ComboLevel", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		DataLabel(play, "Point Value Level", "gameplayPointValueUpCurrentLevel", GUIDisplayDataFromSharepoint.SharepointDataType.ReferableInt);
		// Commands prints this meter as "sprite Combo Meter/Foreground fill 0.00", the parent/name
		// form it uses for any sprite with a parent.
		GameObject comboMeter = Child(play, "Combo Meter");
		GameObject foreground = Child(comboMeter, "Foreground");
		UIFilledSprite fill = foreground.AddComponent<UIFilledSprite>();
		comboMeter.AddComponent<UISlider>().foreground = foreground.transform;
		GUIComboMeterBinder binder = comboMeter.AddComponent<GUIComboMeterBinder>();
		binder.foregroundObject = fill;
		binder._gameMgr = gameMgr;
		// The checkpoint banner starts hidden; step 12 shows it on CheckpointReached and hides it
		// on PlayerDied.
		GameObject checkpointBanner = Inactive(Label(play, "Checkpoint", "Checkpoint!"));

		GameObject restart = Child(gameStatesGO, "RestartFromCheckpoint");
		GameRestartFromCheckpointState restartState = restart.AddComponent<GameRestartFromCheckpointState>();
		restartState._playerStateMgr = playerStates;
		restartState._camShakeScript = shake;
		// Like both start states, restarting from a checkpoint resets the player when it is left
		// and launches play when it is entered.
		StartOfPlay(restart);
		State<GameStandbyState>(gameStatesGO, "Standby");
		// StartOfPlay returns the state object, so its start script can be fetched and wired in
		// the same line.
		StartOfPlay(State<GameStartFromBeginningState>(gameStatesGO, "StartFromBeginning")).GetComponent<GameStartFromBeginningState>()._playerStateMgr = playerStates;
		StartOfPlay(State<GameStartFromTutorialState>(gameStatesGO, "StartFromTutorial")).GetComponent<GameStartFromTutorialState>()._playerStateMgr = playerStates;
		gameStates.State = Children(gameStatesGO);

		// 12. Events, heard all the time.
		GameObject events = new GameObject("Events");
		// The start events move the game into a start state, whose launcher raises
		// GamePlayFromBeginningOrTutorial.
		On<EventTriggerForTransitionGameState>(events, EventManager.TypesOfEvent.GameStartFromBeginning).newState = GameStateManager.StateName.StartFromBeginning;
		On<EventTriggerForTransitionGameState>(events, EventManager.TypesOfEvent.GameStartFromTutorial).newState = GameStateManager.StateName.StartFromTutorial;
		// GamePlayFromBeginningOrTutorial moves the game to Play and the camera to its opening
		// shot.
		On<EventTriggerForTransitionGameState>(events, EventManager.TypesOfEvent.GamePlayFromBeginningOrTutorial).newState = GameStateManager.StateName.Play;
		On<EventTriggerForTransitionCamState>(events, EventManager.TypesOfEvent.GamePlayFromBeginningOrTutorial).newState = CamStateManager.StateName.OpeningShot;
		On<EventTriggerForTransitionGameState>(events, EventManager.TypesOfEvent.GamePlayFromPaused).newState = GameStateManager.StateName.Play;
		On<EventTriggerForTransitionGameState>(events, EventManager.TypesOfEvent.GamePaused).newState = GameStateManager.StateName.Paused;
		On<EventTriggerForTransitionGameState>(events, EventManager.TypesOfEvent.GameRestartFromCheckpoint).newState = GameStateManager.StateName.RestartFromCheckpoint;

		// A death fans out to seven triggers: the GameOver state, the Dead player state, the
		// DeathShake camera, the fatal collision and death smoke sounds, a large shake, and hiding
		// the checkpoint banner.
		On<EventTriggerForTransitionGameState>(events, EventManager.TypesOfEvent.PlayerDied).newState = GameStateManager.StateName.GameOver;
		On<EventTriggerForTransitionPlayerState>(events, EventManager.TypesOfEvent.PlayerDied).newState = PlayerStateManager.StateName.Dead;
		On<EventTriggerForTransitionCamState>(events, EventManager.TypesOfEvent.PlayerDied).newState = CamStateManager.StateName.DeathShake;
		On<EventTriggerForSFXFatalCollision>(events, EventManager.TypesOfEvent.PlayerDied).SfxScaledScript = fatalCollision;
		On<EventTriggerForSFXGenericPlay>(events, EventManager.TypesOfEvent.PlayerDied).SfxScaledScript = deathSmokeSound;
		Shake(events, EventManager.TypesOfEvent.PlayerDied, shake, CamShakeScript.ShakeIntensity.Large);
		EventTriggerForGOSetActive hideBanner = On<EventTriggerForGOSetActive>(events, EventManager.TypesOfEvent.PlayerDied);
		hideBanner.targetGO = new GameObject[] { checkpointBanner };
		hideBanner.enable = false;

		// Leaving for the main menu sends the app, player, camera and level state managers to
		// their resting states at once.
		On<EventTriggerForTransitionAppState>(events, EventManager.TypesOfEvent.GameExitToMainMenu).newState = AppStateManager.StateName.MainMenu;
		On<EventTriggerForTransitionPlayerState>(events, EventManager.TypesOfEvent.GameExitToMainMenu).newState = PlayerStateManager.StateName.Standby;
		On<EventTriggerForTransitionCamState>(events, EventManager.TypesOfEvent.GameExitToMainMenu).newState = CamStateManager.StateName.Standby;
		On<EventTriggerForTransitionLevelState>(events, EventManager.TypesOfEvent.GameExitToMainMenu).newState = LevelStateManager.StateName.Standby;

		On<EventTriggerForMoveToLeftLane>(events, EventManager.TypesOfEvent.LaneSwitchLeft);
		On<EventTriggerForMoveToRightLane>(events, EventManager.TypesOfEvent.LaneSwitchRight);

		// A cone gained adds points and fires the PointBurst particles, and its sound takes the
		// combo pitch set in step 6.
		On<EventTriggerForAddPoints>(events, EventManager.TypesOfEvent.PointGot)._particleSystemTrigger = pointBurst;
		On<EventTriggerForSFXPointGot>(events, EventManager.TypesOfEvent.PointGot).SfxScaledScript = pointsAdd;
		On<EventTriggerForSubtractPoints>(events, EventManager.TypesOfEvent.PointLost);
		On<EventTriggerForSFXGenericPlay>(events, EventManager.TypesOfEvent.PointLost).SfxScaledScript = pointsSubtract;

		// Both sides get the same sound and a small shake.
		foreach (EventManager.TypesOfEvent side in new EventManager.TypesOfEvent[] { EventManager.TypesOfEvent.LeftSideCollided, EventManager.TypesOfEvent.RightSideCollided }) {
			On<EventTriggerForSFXSideCollision>(events, side).SfxScaledScript = sideCollision;
			Shake(events, side, shake, CamShakeScript.ShakeIntensity.Small);
		}

		On<EventTriggerForSFXGenericPlay>(events, EventManager.TypesOfEvent.ShopPurchaseSucceeded).SfxScaledScript = purchase;
		GameObject purchaseBurst = Child(events, "PurchaseBurst");
		purchaseBurst.AddComponent<ParticleSystem>();
		// The emit trigger sits on the PurchaseBurst child, the object that carries the burst's
		// ParticleSystem, not on Events.
		On<EventTriggerForParticleSystemEmit>(purchaseBurst, EventManager.TypesOfEvent.ShopPurchaseSucceeded);
		On<EventTriggerForSFXGenericPlay>(events, EventManager.TypesOfEvent.ShopPurchaseFailed).SfxScaledScript = denied;

		EventTriggerForGOSetActive showBanner = On<EventTriggerForGOSetActive>(events, EventManager.TypesOfEvent.CheckpointReached);
		showBanner.targetGO = new GameObject[] { checkpointBanner };
		showBanner.enable = true;
		// On each checkpoint, the CheckpointFX system under Events is played.
		EventTriggerForParticleSystemPlay confetti = On<EventTriggerForParticleSystemPlay>(events, EventManager.TypesOfEvent.CheckpointReached);
		confetti.TargetParticleSystems = new ParticleSystem[] { Child(events, "CheckpointFX").AddComponent<ParticleSystem>() };
		confetti.ActionList = new EventTriggerForParticleSystemPlay.ValidAction[] { EventTriggerForParticleSystemPlay.ValidAction.Play };
	}

	// ---- level segments (blank art) -----------------------------------------------------------

	public static float LaneX(int lane) {
		// Lanes are 2.5 apart with lane 3 at x 1, so lane 0 is at -6.5 and lane 6 at 8.5. A lane
		// spans its x ± 1.25.
		return 1f + 2.5f * (lane - 3);
	}

	/// <summary>
	/// A segment blueprint: pivot at its far end, reaching 240 back; a ground of layer 8 with its
	/// top at y 0; sets 0 to 2 hold the tutorial, sets 3 and up a row of each kind of obstacle
	/// placed by the set's number (twelve orange cones in a row, enough for combo level 2).
	/// Blueprints stay inactive; the factory hands out copies.
	/// </summary>
	static GameObject Segment(int set) {
		// The root keeps its pivot at z 0; every part is placed at a negative z, back to -240.
		GameObject root = new GameObject("Segment " + set);
		root.AddComponent<LevelSegmentScript>();
		if (set <= 2) {
			Ground(root, -1, 0f);
			Tutorial(root, set);
		} else {
			// Holes appear only in odd sets from 5 up. holeLane = (set + 4) % 6 runs 0 to 5, so
			// the gap's second lane, holeLane + 1, is at most 6. Set 5 opens lanes 3 and 4, from x
			// -0.25 to 4.75.
			bool hole = set >= 5 && set % 2 == 1;
			int holeLane = (set + 4) % 6;
			// Sets without a hole pass -1 and get one whole ground box. A holeStart of -40 puts
			// the gap in the last 40 before the far end.
			Ground(root, hole ? holeLane : -1, -40f);
			// Twelve orange cones, 5 apart at z -220 to -165, in lane set % 7; set 3 puts them in
			// lane 3.
			for (int i = 0; i < 12; i++) {
				Cone(root, "PointAddObstacle", set % 7, -220f + 5f * i);
			}
			// Two blue cones, 6 apart, in the next lane round, (set + 1) % 7.
			Cone(root, "PointSubtractObstacle", (set + 1) % 7, -140f);
			Cone(root, "PointSubtractObstacle", (set + 1) % 7, -134f);
			// The wall stands at LaneX(set % 6) + 1.25, on the line between that lane and the
			// next, and % 6 keeps it inside lane 6's edge. It is 0.2 thick and 1.5 high from the
			// ground, and runs 16 long around z -120.
			Box(root, "Wall", "ReboundObstacle", new Vector3(LaneX(set % 6) + 1.25f, 0.75f, -120f), new Vector3(0.2f, 1.5f, 16f), false);
			// The ramp is 2 wide, 1 high and 8 long in lane (set + 2) % 7 at z -90.
			Box(root, "Ramp", "RampObstacle", new Vector3(LaneX((set + 2) % 7), 0.5f, -90f), new Vector3(2f, 1f, 8f), false);
			if (set >= 5) {
				// From set 5 up, a barrier 1.8 high goes in lane (set + 3) % 7 at z -60; set 7,
				// whose gap takes lanes 5 and 6, puts it in lane 3.
				Box(root, "Barrier", "FatalObstacle", new Vector3(LaneX((set + 3) % 7), 0.9f, -60f), new Vector3(2f, 1.8f, 1f), false);
			}
			if (hole) {
				// Marks where the gap begins for the `show` command, far below the road.
				Box(root, "Hole", "Hole", new Vector3(LaneX(holeLane) + 1.25f, -40f, -40f), new Vector3(5f, 1f, 1f), true);
			}
		}
		// The root is deactivated only after all its parts are made, so the blueprint and
		// everything under it stay inactive.
		root.SetActive(false);
		return root;
	}

	/// <summary>
	/// The ground: one box over all lanes, but from holeStart to the far end two lanes are left
	/// out when holeLane is a lane.
	/// </summary>
	static void Ground(GameObject root, int holeLane, float holeStart) {
		// The ground reaches 3.25 past the outer lane centres, from x -9.75 to 11.75, 21.5 wide.
		float leftEdge = LaneX(0) - 3.25f, rightEdge = LaneX(6) + 3.25f;
		if (holeLane < 0) {
			GroundBox(root, leftEdge, rightEdge, -SegmentLength, 0f);
			return;
		}
		// A full-width box covers the near end up to holeStart, then two side pieces run from
		// holeStart to 0. For holeLane 3 the pieces end at x -0.25 and start at 4.75, leaving
		// lanes 3 and 4 open.
		GroundBox(root, leftEdge, rightEdge, -SegmentLength, holeStart);
		GroundBox(root, leftEdge, LaneX(holeLane) - 1.25f, holeStart, 0f);
		GroundBox(root, LaneX(holeLane + 1) + 1.25f, rightEdge, holeStart, 0f);
	}

	static void GroundBox(GameObject root, float x0, float x1, float z0, float z1) {
		// Centre y -0.5 with height 1 puts the top at y 0. The ground is tagged Untagged, so
		// Commands.Show leaves it out of the road-ahead list.
		Box(root, "Ground", "Untagged", new Vector3((x0 + x1) / 2f, -0.5f, (z0 + z1) / 2f), new Vector3(x1 - x0, 1f, z1 - z0), false).layer = GroundLayer;
	}

	/// <summary>
	/// The tutorial's triggers in the order of its eleven messages, spread over sets 0 to 2 (a run
	/// meets set k from distance 240k - 10), with cones, a ramp and blue cones between them.
	/// </summary>
	static void Tutorial(GameObject root, int set) {
		// Trigger distances per set, 4 + 2 + 5 for the eleven messages, in run distance rather
		// than segment z.
		float[][] triggers = { new float[] { 25f, 60f, 130f, 170f }, new float[] { 250f, 420f }, new float[] { 480f, 560f, 580f, 660f, 685f } };
		// end is the run distance at the segment's far end, z 0, 240 past where set k begins at
		// 240k - 10. With z = distance - end, set 0's trigger at 25 sits at z -205, and set 2's at
		// 685 sits at -25.
		float end = 240f * set + 230f;
		foreach (float distance in triggers[set]) {
			// Centred on x 1 and 20 wide, each trigger spans x -9 to 11, across all seven lanes.
			Box(root, "Tutorial", "TutorialTrigger", new Vector3(1f, 0.75f, distance - end), new Vector3(20f, 1.5f, 1f), true);
		}
		if (set == 0) {
			// Set 0: rows at z -40 to -10, ten apart, giving four rows of seven cones.
			ConeRows(root, "PointAddObstacle", 190f - end, 220f - end, 10f, 0, 6);
		} else if (set == 1) {
			// Set 1: rows from z -200 to -70 every 12, giving eleven rows of seven, the last at
			// -80.
			ConeRows(root, "PointAddObstacle", 270f - end, 400f - end, 12f, 0, 6);
		} else {
			// Set 2: a 20-wide ramp across every lane at z -190, then blue cones at -100, -85 and
			// -70 in lanes 2 to 4.
			Box(root, "Ramp", "RampObstacle", new Vector3(1f, 0.5f, 520f - end), new Vector3(20f, 1f, 8f), false);
			ConeRows(root, "PointSubtractObstacle", 610f - end, 640f - end, 15f, 2, 4);
		}
	}

	static void ConeRows(GameObject root, string tag, float z0, float z1, float step, int firstLane, int lastLane) {
		// z1 is included when the steps land on it exactly, as the whole-number values used here
		// do.
		for (float z = z0; z <= z1; z += step) {
			for (int lane = firstLane; lane <= lastLane; lane++) {
				Cone(root, tag, lane, z);
			}
		}
	}

	static void Cone(GameObject root, string tag, int lane, float z) {
		// Each cone is a 1 × 1 × 1 trigger centred at y 0.5, so it sits on the ground.
		Box(root, "Cone", tag, new Vector3(LaneX(lane), 0.5f, z), Vector3.one, true);
	}

	static GameObject Box(GameObject parent, string name, string tag, Vector3 center, Vector3 size, bool trigger) {
		// The collider is centred on the child, so center sets where the whole box lies relative
		// to the parent.
		GameObject go = Child(parent, name, center);
		go.tag = tag;
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		box.isTrigger = trigger;
		return go;
	}

	// ---- helpers ------------------------------------------------------------------------------

	static string[] Words(string text) {
		// A single space is the only separator; empty entries are kept.
		return text.Split(' ');
	}

	static GameObject Child(GameObject parent, string name) {
		return Child(parent, name, Vector3.zero);
	}

	static GameObject Child(GameObject parent, string name, Vector3 localPosition) {
		GameObject go = new GameObject(name);
		if (parent != null) {
			// Setting parent keeps the world position, so the local position is set afterwards to
			// make the given value relative to the parent. With no parent, it is a world position.
			go.transform.parent = parent.transform;
		}
		go.transform.localPosition = localPosition;
		return go;
	}

	static GameObject Inactive(GameObject go) {
		go.SetActive(false);
		return go;
	}

	static GameObject[] Children(GameObject parent) {
		List<GameObject> found = new List<GameObject>();
		// Enumerates direct children in sibling order. Child appends each new child last, so this
		// is creation order.
		foreach (Transform child in parent.transform) {
			found.Add(child.gameObject);
		}
		return found.ToArray();
	}

	static GameObject State<T>(GameObject parent, string name) where T : Component, new() {
		GameObject go = Child(parent, name);
		// The new() constraint lets each state type be named as a type argument; the component is
		// added with no settings.
		go.AddComponent<T>();
		return go;
	}

	/// <summary>A state that is a screen: the state object with a title label.</summary>
	static GameObject ScreenState(GameObject parent, string name, string title) {
		GameObject go = Child(parent, name);
		// GameOver finds this label by the name Title.
		Label(go, "Title", title);
		return go;
	}

	static GameObject Label(GameObject parent, string name, string text) {
		GameObject go = Child(parent, name);
		go.AddComponent<UILabel>().text = text;
		return go;
	}

	static GameObject DataLabel(GameObject parent, string name, string key, GUIDisplayDataFromSharepoint.SharepointDataType type) {
		// The text starts empty, and the key's type must match the list that holds the key.
		GameObject go = Label(parent, name, "");
		GUIDisplayDataFromSharepoint display = go.AddComponent<GUIDisplayDataFromSharepoint>();
		display.SharepointKey = key;
		display.KeyType = type;
		return go;
	}

	static GUIDisplayStringBasedOnIndexFromSharepointData IndexLabel(GameObject parent, string name, string key, string[] messages) {
		// The component is returned, not its object, so a caller can set KeyType.
		GUIDisplayStringBasedOnIndexFromSharepointData display = Label(parent, name, "").AddComponent<GUIDisplayStringBasedOnIndexFromSharepointData>();
		display.databaseKey = key;
		display.messages = messages;
		return display;
	}

	/// <summary>An NGUI button, named by its DataSharepoint key.</summary>
	static GameObject Button(GameObject parent, string key) {
		GameObject go = Child(parent, key);
		// The button reads the key it is named after and reacts on click.
		GUIClickEventReceiver receiver = go.AddComponent<GUIClickEventReceiver>();
		receiver.databaseKey = key;
		receiver.Trigger = GUIClickEventReceiver.TriggerType.OnClick;
		return go;
	}

	/// <summary>A star meter: one sprite a level, "Level 0" up, showing the level of a ranged value.</summary>
	static GameObject Stars(GameObject parent, string name, string key, int levels) {
		GameObject go = Child(parent, name);
		GUIStarMeter meter = go.AddComponent<GUIStarMeter>();
		meter.DatabaseKey = key;
		meter.StarList = new GameObject[levels];
		for (int i = 0; i < levels; i++) {
			// Stars are named Level 0 up to levels - 1, each with a bare UISprite.
			meter.StarList[i] = Child(go, "Level " + i);
			meter.StarList[i].AddComponent<UISprite>();
		}
		return go;
	}

	/// <summary>An upgrade: its star meter, and its buy button, hidden at max.</summary>
	static void Upgrade(GameObject shop, string name, int levels) {
		GameObject group = Stars(shop, name, "upgrade" + name, levels);
		GUIDeactivateWhenMaxed maxed = group.AddComponent<GUIDeactivateWhenMaxed>();
		maxed.DatabaseKey = "upgrade" + name;
		maxed.DeactivationLevel = GUIDeactivateWhenMaxed.DeactivateOnLevel.Max;
		// The buy button is a child of the star group and is the only item hidden when the key
		// reaches its maximum.
		maxed.ItemsToDeactivate = new GameObject[] { Button(group, "upgrade" + name) };
	}

	static CamMove CamState(GameObject cam, string name, Vector3 offset) {
		// Each camera state starts inactive, and its CameraBody is the camera itself.
		GameObject go = Inactive(Child(cam, name));
		CamMove move = go.AddComponent<CamMove>();
		move.CameraBody = cam.transform;
		move.PositionOffset = offset;
		return move;
	}

	/// <summary>A sequence player with its two AudioSources on children.</summary>
	static SFXSequencePlayer Sound(GameObject sfx, string name, SFXSequencePlayer.ScaleType scale) {
		GameObject go = Child(sfx, name);
		SFXSequencePlayer player = go.AddComponent<SFXSequencePlayer>();
		player.SelectedScaleType = scale;
		// Two sources, A and B, on separate children.
		player.SFX = new AudioSource[] { Child(go, name + " A").AddComponent<AudioSource>(), Child(go, name + " B").AddComponent<AudioSource>() };
		return player;
	}

	static SlaveCollider Slave(GameObject car, string name, Vector3 center, Vector3 size) {
		GameObject go = Child(car, name, center);
		BoxCollider box = go.AddComponent<BoxCollider>();
		box.size = size;
		// Side and front colliders are triggers, so they report overlaps without pushing the car.
		box.isTrigger = true;
		return go.AddComponent<SlaveCollider>();
	}

	static void TimePause(GameObject state) {
		EnableTriggerForTimePause pause = state.AddComponent<EnableTriggerForTimePause>();
		// Enabling the state pauses time, and disabling it resumes.
		pause.ActionOnEnable = EnableTriggerForTimePause.Action.Pause;
		pause.ActionOnDisable = EnableTriggerForTimePause.Action.UnPause;
	}

	/// <summary>
	/// The end of a start or restart state: the player is reset when the state ends, and the state
	/// raises GamePlayFromBeginningOrTutorial as it begins, which moves on to Play.
	/// </summary>
	static GameObject StartOfPlay(GameObject state) {
		EnableTriggerForTransitionPlayerState player = state.AddComponent<EnableTriggerForTransitionPlayerState>();
		player.newState = PlayerStateManager.StateName.Initializing;
		// The player moves to Initializing when this state is left, not when it is entered.
		player.TransitionOnDisable = true;
		// The launcher fires as the state is enabled, so play starts as soon as this state does.
		Launcher(state, EventManager.TypesOfEvent.GamePlayFromBeginningOrTutorial);
		return state;
	}

	/// <summary>
	/// A transition screen: its state script, then a trigger that moves the app on once play
	/// begins, then the launcher that starts the game (the trigger listens before it fires).
	/// </summary>
	static void Transition<T>(GameObject parent, string name, AppStateManager.StateName next, EventManager.TypesOfEvent start) where T : Component, new() {
		GameObject go = State<T>(parent, name);
		// This trigger is added before the launcher below, matching the order the summary sets
		// out.
		On<EventTriggerForTransitionAppState>(go, EventManager.TypesOfEvent.GamePlayFromBeginningOrTutorial).newState = next;
		Launcher(go, start);
	}

	static void Launcher(GameObject go, EventManager.TypesOfEvent type) {
		EventLauncher launcher = go.AddComponent<EventLauncher>();
		launcher.TypeOfEvent = type;
		// The event fires each time the object is enabled, so re-entering the state fires it
		// again.
		launcher.FireEventOnEnable = true;
	}

	static T On<T>(GameObject go, EventManager.TypesOfEvent type) where T : EventTriggerGeneric, new() {
		// The trigger goes on the given object, which need not be Events.
		T trigger = go.AddComponent<T>();
		trigger.EventToListenFor = type;
		return trigger;
	}

	static void Shake(GameObject events, EventManager.TypesOfEvent type, CamShakeScript shake, CamShakeScript.ShakeIntensity intensity) {
		// The shake trigger drives the same CamShakeScript the camera and car scripts hold.
		EventTriggerForCamShake trigger = On<EventTriggerForCamShake>(events, type);
		trigger._camShakeScript = shake;
		trigger.shakeIntensity = intensity;
	}
}
