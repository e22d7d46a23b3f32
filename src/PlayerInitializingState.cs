/*
 * When enabled, puts the player back to the configured start position, rotation and velocity,
 * resets the lane, and then asks the state manager to move on to Playing.
 */
using UnityEngine;

public class PlayerInitializingState : MonoBehaviour {
	
	public Transform _playerTrans;
	public Rigidbody _playerRigidbody;
	public PlayerStateManager _playerStateMgr;
    public Vector3 InitPosition = new Vector3(1.0f, 0.1f, 0.0f);
    public Quaternion InitRotation = Quaternion.identity;
    public Vector3 InitVelocity = Vector3.zero;
	
	public void OnEnable() 
	{
        ResetPlayerVariables();
		// The reset runs first, so the Playing state starts from the reset values.
		_playerStateMgr.TransitionToState(PlayerStateManager.StateName.Playing);
	}
	
	void ResetPlayerVariables() 
	{
		_playerTrans.position = InitPosition;
		_playerTrans.rotation = InitRotation;
		_playerRigidbody.velocity = InitVelocity;
        LaneManager.Instance.ResetLane();
	}

}
