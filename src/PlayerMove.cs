/*
 * Drives the car on each physics step. It drops x and y velocity on ramps, moves the car forward
 * by the scroll speed while snapping it to the current lane's z, turns it toward the lane when
 * grounded, handles wall grazes on either side and finally clamps its rotation. Grazes come from
 * the two SlaveCollider flags and are throttled by nextRebound, which OnEnable and each rebound
 * push ReboundRate seconds ahead.
 */
using UnityEngine;

public class PlayerMove : MonoBehaviour {
	
	public SlaveCollider _slaveColliderLeft;
	public SlaveCollider _slaveColliderRight;
	public Transform _playerTrans;
	public Rigidbody _playerRigidbody;
	public PlayerStateManager _playerStateMgr;
	public GroundSensor _groundSensor;
	public CamShakeScript _camShakeScript;
	
	/// <summary>
	/// These are limits in degrees on localEulerAngles, which run from 0 to 360. The CW value caps
	/// angles up to 180, and the CCW value is the floor for angles above 180, so 320 allows 40
	/// degrees the other way.
	/// </summary>
	public int maxZRotationCW = 40;
	public int maxZRotationCCW = 320;
	public int maxYRotationCW = 50;
	public int maxYRotationCCW = 310;
	public int maxXRotationCW = 16;
	public int maxXRotationCCW = 300;
	public float rotationCorrectionSmooth = 5.0f;
	public float collisionReboundPushback = 0.5f;
	public float PlayerRotationSpeed = 45.0f;
	public float ReboundRate = 0.5f;
    public string SharepointKeyForSideCollisionSFX = "SideCollision";
	
	private float nextRebound;
	/// <summary>
	/// The yaw targets for a graze are 359 on the left and 1 on the right, one degree either side
	/// of 0.
	/// </summary>
	private readonly float leftSideCollisionRotationTarget = 359.0f;
	private readonly float rightSideCollisionRotationTarget = 1.0f;
    public readonly float sideCollisionVelocity = 1.0f;	

	private enum CollisionSide { left, right };
	
	void OnEnable() 
	{
		nextRebound = MyTime.CurrentTime + ReboundRate;
	}
	
	public void FixedUpdate() 
	{
		// On a ramp only the z velocity is kept, so the rigidbody carries no x or y speed there.
		if (_groundSensor.IsOnRamp) 
		{
			_playerRigidbody.velocity = new Vector3(0.0f, 0.0f, _playerRigidbody.velocity.z);		
		}

		
		Move();
		
		// After each rebound the next one waits ReboundRate, so a graze counts once per ReboundRate.
		if (MyTime.CurrentTime >= nextRebound) 
		{
			CheckSlaveCollidersForReboundCollision();
		}

		ClampCarRotation();
	}
	
	/// <summary>
	/// When grounded, the car keeps the full sideways part of its forward step and turns toward the
	/// lane. When airborne, it keeps half and does not turn.
	/// </summary>
	void Move() 
	{	
		if (_groundSensor.IsTouchingGround) 
		{
			MoveCarHorizontally(1.0f);
			RotateCarToFaceLane();
		}
		else
		{
			MoveCarHorizontally(0.5f);
		}
	}

	void MoveCarHorizontally(float horizontalMovementScale)
	{
		// The forward step is taken in local space only to measure the world x it produces, and is
		// then undone. x then gets that change times the scale, and z jumps straight to the lane's
		// z. For example, an airborne step that moves x by 0.4 adds 0.2 to x.
		Vector3 oldPos = _playerTrans.position;
        _playerTrans.Translate(0.0f, 0.0f, GameManager.Instance.ScrollVelocity * MyTime.DeltaTime, Space.Self);
        float deltaX = (_playerTrans.position.x - oldPos.x) * horizontalMovementScale;
		_playerTrans.position = oldPos;
		float deltaZ = LaneManager.Instance.GetCurrentLanePos().z - _playerTrans.position.z;
		_playerTrans.Translate(new Vector3(deltaX, 0.0f, deltaZ), Space.World);
	}
	
	void RotateCarToFaceLane()
	{
		// The step passed to RotateToward is DeltaTime * PlayerRotationSpeed, which is 0.9 at the
		// default 45 with a 0.02 step.
		_playerTrans.rotation = MyQuaternion.RotateToward
            (_playerTrans, LaneManager.Instance.GetCurrentLaneFace(), MyTime.DeltaTime * PlayerRotationSpeed);
    }
	
	void ClampCarRotation() 
	{
		// Each axis is read in the 0 to 360 range: angles up to 180 are clamped to 0..CW and
		// larger ones to CCW..360. For example, a z of 60 becomes 40, a z of 350 stays, and a z of
		// 300 becomes 320.
		if (_playerTrans.localEulerAngles.z <= 180)
		{
			_playerTrans.localEulerAngles = new Vector3(_playerTrans.localEulerAngles.x, 
        	                                        _playerTrans.localEulerAngles.y, 
        	                                        Mathf.Clamp(_playerTrans.localEulerAngles.z, 0, maxZRotationCW));
		}
		else 
		{
			_playerTrans.localEulerAngles = new Vector3(_playerTrans.localEulerAngles.x, 
        	                                        _playerTrans.localEulerAngles.y, 
        	                                        Mathf.Clamp(_playerTrans.localEulerAngles.z, maxZRotationCCW, 360));
		}
        
		if (_playerTrans.localEulerAngles.y <= 180)
		{
			_playerTrans.localEulerAngles = new Vector3(_playerTrans.localEulerAngles.x, 
        	                                        Mathf.Clamp(_playerTrans.localEulerAngles.y, 0, maxYRotationCW), 
        	                                        _playerTrans.localEulerAngles.z);
		}
		else if (_playerTrans.localEulerAngles.y > 180)
		{
            _playerTrans.localEulerAngles = new Vector3(_playerTrans.localEulerAngles.x,
                                                    Mathf.Clamp(_playerTrans.localEulerAngles.y, maxYRotationCCW, 360), 
        	                                        _playerTrans.localEulerAngles.z);
		}

		if (_playerTrans.localEulerAngles.x <= 180)
		{
			_playerTrans.localEulerAngles = new Vector3(Mathf.Clamp(_playerTrans.localEulerAngles.x, 0, maxXRotationCW), 
        	                                        _playerTrans.localEulerAngles.y, 
        	                                        _playerTrans.localEulerAngles.z);
		}
		else if (_playerTrans.localEulerAngles.x > 180)
		{
            _playerTrans.localEulerAngles = new Vector3(Mathf.Clamp(_playerTrans.localEulerAngles.x, maxXRotationCCW, 360), 
        	                                        _playerTrans.localEulerAngles.y, 
        	                                        _playerTrans.localEulerAngles.z);
		}
}
	
	void CheckSlaveCollidersForReboundCollision() 
	{
		// Left is checked first, so if both sides touch in one step only the left rebound runs.
		// Either branch counts one graze and raises its own side event.
		if (_slaveColliderLeft.IsCollidedWithRebound) 
		{
			CollisionRotationCorrection(CollisionSide.left);
			GameManager.Instance.IncrementGrazeCount();
            EventManager.InvokeLeftSideCollided();
        } 
		else if (_slaveColliderRight.IsCollidedWithRebound) 
		{
			CollisionRotationCorrection(CollisionSide.right);
			GameManager.Instance.IncrementGrazeCount();
            EventManager.InvokeRightSideCollided();
        }
    }
	
	void CollisionRotationCorrection(CollisionSide sourceOfCollision) 
	{	
		float angle = 0.0f; 
		float reboundVelocityX = 0.0f;
		float pushbackX = 0.0f;
		// This is reset first, so this graze blocks further checks for ReboundRate seconds.
		nextRebound = MyTime.CurrentTime + ReboundRate;
		
		// A left graze eases yaw toward 359, sets x velocity to -1 and pushes +0.5 along the car's
		// local x; the right side mirrors all three.
		if (sourceOfCollision == CollisionSide.left) 
		{
			angle = leftSideCollisionRotationTarget;
            reboundVelocityX = -sideCollisionVelocity;
            pushbackX = collisionReboundPushback;
		}
		else
		{
			angle = rightSideCollisionRotationTarget;
            reboundVelocityX = sideCollisionVelocity;
            pushbackX = -collisionReboundPushback;
        }
		
		// LerpAngle takes the short way across 0 and 360 to the side targets 359 and 1, which sit
		// just either side of straight.
		float newAngle = Mathf.LerpAngle
            (_playerTrans.localEulerAngles.y, angle, rotationCorrectionSmooth * MyTime.DeltaTime);

        _playerTrans.localEulerAngles = new Vector3(_playerTrans.localEulerAngles.x, newAngle, _playerTrans.localEulerAngles.z);
		// Translate defaults to local space, so pushbackX moves the car along its own x axis, away
		// from the wall it touched.
		_playerTrans.Translate(pushbackX, 0.0f, 0.0f);
        _playerRigidbody.velocity = new Vector3(reboundVelocityX, _playerRigidbody.velocity.y, _playerRigidbody.velocity.z);
    }
}
