/*
 * Offers two public parameterless methods that only log a message.
 */
using UnityEngine;

public class ReflectionTestSattelite : MonoBehaviour {

	public void Dog(){
		Debug.Log("bark!!");
	}
	public void Cat(){
		Debug.Log("Meow!!");
	}
}
