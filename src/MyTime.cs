using UnityEngine;

public class MyTime {
	/// <summary>
	/// Never called, since the class is static-only.
	/// </summary>
	private MyTime() {
		UpdateRealDeltaTime();
	}
	
	private static float previousTimeSinceStartup; // previousTime for when not paused
	private static float realDeltaTime; // distance between currentRealTime and previousRealTime
	
	private static bool paused = false;	
	public static bool Paused {
		get { return paused; }
		// Empty setters, so these properties are read-only from outside.
		private set {}
	}
	
	public static float RealDeltaTime {
		get { return realDeltaTime; }
		private set {}
	}
	public static float CurrentTime {
		get { return Time.time; }
		private set {}
	}
	
	/// <summary>
	/// our own custom version of deltaTime frames in which the game is paused will return 0
	/// </summary>
	/// <value>The delta time.</value>
	public static float DeltaTime {
		get { 
			if (Paused) {
				return 0f;
			}
			return Time.deltaTime;
		}
		private set {}
	}
	
	/// <summary>
	/// Stores elapsed time beteen realtimeSinceStartup based on last frame update
	/// </summary>
	public static void UpdateRealDeltaTime () {
		float currentRealTime = Time.realtimeSinceStartup;
		realDeltaTime = currentRealTime - previousTimeSinceStartup;
		previousTimeSinceStartup = currentRealTime;
	}
		
	/// <summary>
	/// Also drives Time.timeScale, so Time.deltaTime and FixedUpdate stop while paused.
	/// </summary>
	public static void SetPaused (bool newValue) {
		paused = newValue;
		if (paused) {
			Time.timeScale = 0f;
		} else {
			Time.timeScale = 1f;
		}
	}
}
