/*
 * Each trigger entry shifts the object by Dodge along its local axes.
 */
using UnityEngine;

public class CamRiseOverObstacles : MonoBehaviour {
    public Vector3 Dodge = new Vector3(0, 3, 0);
    public float DodgeSpeed = 5f;


   void OnTriggerEnter(Collider collider) {
        transform.Translate(Dodge);
    }
}
