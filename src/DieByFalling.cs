/*
 * Each frame raises the player-died event when the player's world y is at or below
 * DeathByFallDistance, which is -20 by default. Nothing latches, so the event is raised again on
 * every frame the player stays down there.
 */
using UnityEngine;

public class DieByFalling : MonoBehaviour {

    public Transform _playerTrans;
    public CamShakeScript _camShakeScript;
    public PlayerStateManager _playerStateMgr;
    public float DeathByFallDistance = -20.0f;

    public void Update()
    {
        CheckDeathByFall();
    }

    void CheckDeathByFall()
    {
        if (_playerTrans.position.y <= DeathByFallDistance)
        {
            Die();
        }
    }

    void Die()
    {
        Debug.Log("Died by falling.");
        EventManager.InvokePlayerDied();
    }
}
