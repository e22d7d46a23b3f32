/*
 * Each frame while Enable is true, checks W, A, S then D, taking at most one branch per frame.
 */
using UnityEngine;

public class SimpleTrigger : MonoBehaviour {
	public bool Enable = true;
	
	// Update is called once per frame
	void Update () {
		if(Enable == true){
			if(Input.GetKeyDown(KeyCode.W)){
			}
			else if(Input.GetKeyDown(KeyCode.A)){
			}
			else if(Input.GetKeyDown(KeyCode.S)){
			}
			else if(Input.GetKeyDown(KeyCode.D)){
			}
		}
	}
}
