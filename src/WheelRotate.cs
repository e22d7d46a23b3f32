/*
 * Animates the car's wheel models on each physics step. All four wheels spin by the distance the
 * scroll velocity covers, and the two front rotators steer toward the current lane face. The
 * rear-right wheel is spun and its local angles are copied to the other three, and the front-right
 * rotator copies the front-left one.
 */
using UnityEngine;

public class WheelRotate : MonoBehaviour {

    public Transform _playerTrans;
    public Transform _playerWheelFLModelTrans;
    public Transform _playerWheelFRModelTrans;
    public Transform _playerWheelRLModelTrans;
    public Transform _playerWheelRRModelTrans;
    public Transform _playerWheelFLRotatorTrans;
    public Transform _playerWheelFRRotatorTrans;
    public readonly float MaxTurnAngle = 20.0f;
    public readonly float MinDistanceForWheelTurn = 0.8f;
    public readonly float TurnSmooth = 7.0f;
    private readonly float zeroTurnAngle = 180.0f;
    /// <summary>
    /// This gives 0.75 wheel turns per metre. At a scroll velocity of 20 with a 0.02 step the car
    /// covers 0.4, giving 0.3 turns, or 108 degrees.
    /// </summary>
    private readonly float rotationsPerMeterTravelled = (1.0f / 20.0f) * 15.0f;
    private readonly float degreesPerRotation = 360.0f;
	
	public void FixedUpdate() 
	{
        RotateWheels();
        TurnWheels();	
	}
	
	void RotateWheels() 
	{
        float distanceTravelled = GameManager.Instance.ScrollVelocity * MyTime.DeltaTime;
        float numberOfRotations = distanceTravelled * rotationsPerMeterTravelled;
		float degrees = numberOfRotations * degreesPerRotation;
		_playerWheelRRModelTrans.Rotate(-degrees, 0, 0);
		_playerWheelRLModelTrans.localEulerAngles = _playerWheelRRModelTrans.localEulerAngles;
		_playerWheelFLModelTrans.localEulerAngles = _playerWheelRRModelTrans.localEulerAngles;
		_playerWheelFRModelTrans.localEulerAngles = _playerWheelRRModelTrans.localEulerAngles;	
	}

    void TurnWheels() 
	{
		Vector3 laneFace = LaneManager.Instance.GetCurrentLaneFace();
		float carPivotX = _playerTrans.position.x;
		float lanePivotX = laneFace.x;
		float distanceBetweenPivots = carPivotX - lanePivotX;
		float turnDirection;
		turnDirection = (distanceBetweenPivots) > 0 ? -1.0f : 1.0f;
		
		// Steering is all or nothing around the straight-ahead 180. A car whose x is 1.0 greater
		// than the lane face's x gets 160, one 1.0 smaller gets 200, and one within 0.8 gets 180.
		float angle = (Mathf.Abs(distanceBetweenPivots) >= MinDistanceForWheelTurn) ? MaxTurnAngle : 0.0f;
		angle = zeroTurnAngle + angle * turnDirection;
		
		// Lerp on the raw y angle closes TurnSmooth * DeltaTime of the gap per step, which is 0.14
		// of it with a 0.02 step.
		float newAngle = Mathf.Lerp
            (_playerWheelFLRotatorTrans.localEulerAngles.y, angle, TurnSmooth * MyTime.DeltaTime);
       _playerWheelFLRotatorTrans.localEulerAngles 
            = new Vector3(_playerWheelFLRotatorTrans.localEulerAngles.x, newAngle, _playerWheelFLRotatorTrans.localEulerAngles.z);
        _playerWheelFRRotatorTrans.localEulerAngles = _playerWheelFLRotatorTrans.localEulerAngles;
    }
}
