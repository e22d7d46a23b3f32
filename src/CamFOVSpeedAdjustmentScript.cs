using UnityEngine;

public class CamFOVSpeedAdjustmentScript : MonoBehaviour {
	// Variables for FOV Adjustment
	public float defaultFOV = 45;					// default FOV for camera when the bike's at rest
	public float maxFOV = 60;						// FOV for camera when the bike's at max speed
	
	public float speedForDefaultFOV = 15;			// speed at which the camera's at default FOV
	public float speedForMaxFOV = 35;				// speed at which the camera's FOV hits MaxFOV

	public float speedFactor = 0;					// speed value we receive from GameplayState
	public float smoothForFOVchange = 1;			// adjusts the time it takes for FOV to move between inti and max
	private float computationDenominator;			// precalculated denominator for computations each frame
	
	void Awake() {
		InitComputations();
	}
	
	void LateUpdate() {
		AdjustFOV(speedFactor);
	}
	
	public void SetSpeedFactor(float speed) {
		speedFactor = speed;
	}
	
	
	void AdjustFOV(float speed) {
		// The speed above speedForDefaultFOV is clamped to 0..denominator, giving a fraction from
		// 0 to 1. With defaults the denominator is 20, so speed 25 gives 10/20 × 15 + 45 = 52.5.
		float speedRelativeToIntiFOV = Mathf.Clamp(speed - speedForDefaultFOV, 0, computationDenominator);
		// A maxFOV below defaultFOV clamps the range to 0, so the FOV stays at default.
		float degreeRangeForFOV = Mathf.Clamp(maxFOV - defaultFOV, 0, 9999);
		float newFOV = defaultFOV + speedRelativeToIntiFOV / computationDenominator * degreeRangeForFOV;
		// The step factor is smooth × delta. Values of 1 or more jump straight to the target.
		camera.fov = Mathf.Lerp(camera.fov, newFOV, smoothForFOVchange * MyTime.DeltaTime);
	}
	
	/// <summary>
	/// Computed once in Awake, so changing either speed at runtime has no effect on the
	/// denominator.
	/// </summary>
	void InitComputations() {
		computationDenominator = Mathf.Abs(speedForMaxFOV - speedForDefaultFOV);
	}
}
