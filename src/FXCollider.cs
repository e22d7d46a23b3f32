/*
 * Activates the metal-spark particle object when this trigger touches a collider tagged
 * ReboundObstacle; nothing in this class turns it off again.
 */
using UnityEngine;

public class FXCollider : MonoBehaviour {

    public ParticleSystem ParticleMetalSparks;
    private string reboundObstacleTag = "ReboundObstacle";

    public void Update()
    {
    }

    public void OnTriggerExit(Collider otherObject)
    {
    }

    public void OnTriggerEnter(Collider otherObject)
    {
        if (otherObject.gameObject.tag == reboundObstacleTag)
        {
            ParticleMetalSparks.gameObject.SetActive(true);
        }
    }
}
