using UnityEngine;
//This class works with the tween position script.
//Pass it the TweenPosition script
//component of the object you want to manipulate
//and this script will allows you to play, pause,
//and reset your object's tween.
public class TweenPositionControlTest : MonoBehaviour {
	public TweenPosition tpScript;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.W)){
			Debug.Log("Play");
			
			// Play(true) plays forward and Play(false) plays backward; W and D do the same thing.
			tpScript.Play(true);
		}
		else if(Input.GetKeyDown(KeyCode.A)){
			Debug.Log("PlayBackwards");
			
			tpScript.Play(false);
		}
		else if(Input.GetKeyDown(KeyCode.S)){
			Debug.Log("Reset");
			
			// Reset alone returns the tween to its start without playing it.
			tpScript.Reset();
		}
		else if(Input.GetKeyDown(KeyCode.D)){
			Debug.Log("Play");
			
			tpScript.Play(true);
		}
	}
}
