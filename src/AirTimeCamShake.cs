using UnityEngine;

public class AirTimeCamShake : MonoBehaviour
{
    public CamShakeScript _camShakeScript;
    public GroundSensor _groundSensor;

    bool playerWasAirborne;
    float airTime;

    public string SharepointKeyForLandingSFX = "Landing";

    // You need to have at least this amount of air time for the camera to shake.
    public float MinAirTimeForSmallShake = 0.1f;

    // If your air time is greater than this amount the camera will shake a bit harder.
    public float MinAirTimeForMediumShake = 5f;

    public void OnEnable()
    {
        airTime = 0f;
    }

    public void FixedUpdate()
    {
        AirCamShake();
    }

    /// <summary>
    /// Air time is counted in FixedUpdate, so a landing is seen on the first physics step after
    /// leaving the air.
    /// </summary>
    private void AirCamShake()
    {
        // If you just landed and are no longer in the air the camera should shake.
        if (_groundSensor.IsTouchingGround == true && playerWasAirborne == true)
        {
            // The medium check comes first because any air time that reaches it also passes the
            // small threshold.
            if (airTime >= MinAirTimeForMediumShake)
            {
                _camShakeScript.StartCameraShake(CamShakeScript.ShakeIntensity.Medium);
            }
            else if (airTime >= MinAirTimeForSmallShake)
            {
                _camShakeScript.StartCameraShake(CamShakeScript.ShakeIntensity.Small);
            }

            // The landing sound shares the small threshold, so a hop shorter than 0.1 seconds
            // gives neither shake nor sound.
            if (airTime >= MinAirTimeForSmallShake)
            {
                SFXSharepoint.Instance.Get(SharepointKeyForLandingSFX).Play(GameManager.Instance.ScrollVelocity, 0f);
            }

            playerWasAirborne = false;
            // Reset on landing so the next jump starts its count from zero.
            airTime = 0f;
        }

        // While you are in the air track your airTime.  After you land and have been in the air
        // long enough your camera will shake.
        else if (_groundSensor.IsTouchingGround == false)
        {
            playerWasAirborne = true;
            airTime += MyTime.DeltaTime;
        }
    }
}
