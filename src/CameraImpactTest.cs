/*
 * Logs a message whenever this object collides with something or enters a trigger.
 */
using UnityEngine;

public class CameraImpactTest : MonoBehaviour {
	void OnCollisionEnter(Collision collision){
		Debug.Log("Camera CollisionEnter()");
	}
	void OnTriggerEnter(Collider collider){
		Debug.Log("Camera OnTriggerEnter()");
	}
}
