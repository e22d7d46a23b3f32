/*
 * Raises the player-died event on any frame in which the SlaveCollider reports contact with a
 * fatal obstacle, once FatalityRate seconds of MyTime have passed since this component was
 * enabled.
 */
using UnityEngine;

public class DieByFatalCollision : MonoBehaviour {
	    
    public SlaveCollider _slaveCollider;
    public CamShakeScript _camShakeScript;
    public PlayerStateManager _playerStateMgr;
    public float FatalityRate = 0.5f;
    public string SharepointKeyForFatalCollisionSFX = "FatalCollision";

    private float nextFatality;
	
    void OnEnable() 
	{
        // This is the only place the time is set, so the delay (0.5 seconds by default) applies
        // once per enable; after it, every frame is checked.
        nextFatality = MyTime.CurrentTime + FatalityRate;
	}

    public void Update() 
	{
		if (MyTime.CurrentTime >= nextFatality) 
		{
			CheckSlaveColliderForFatalCollision();
		}
	}

	void CheckSlaveColliderForFatalCollision() 
	{
		if (_slaveCollider.IsCollidedWithFatal) 
		{
			Die();
		}
	}
	
	void Die() 
	{
		Debug.Log("Died by fatal head-on collision.");
        EventManager.InvokePlayerDied();
	}
}
