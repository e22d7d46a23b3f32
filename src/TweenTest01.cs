using UnityEngine;

public class TweenTest01 : MonoBehaviour {
	private Vector3 [] v3List = new Vector3[3]{
		new Vector3(2,2,2),
		new Vector3(3,5,1),
		new Vector3(4,2,8)
	};
	// Use this for initialization
	void Start () {
		// Moves to (0,1,0) over 1 second after a 0.5 second delay; the delay and time arguments
		// are placed as in the other calls here.
		iTweenExtensions.MoveTo(this.gameObject, new Vector3(0,1,0), 1, 0.5f, EaseType.spring);
	}
	
	private void ShakeComplete(){
		Debug.Log("startup shake completed.");
	}
		// Update is called once per frame
		//if using builtin c# tweening, you need to call
	//the tween function in the update function, not the start
	//function
	void Update () {
		// A relative move starts once a press; GetKey is true on every frame a key is held, so the
		// other tweens are started again each frame for as long as their key stays down.
		if(Input.GetKeyDown(KeyCode.A)){
			// MoveAdd moves relative to the current position, so repeated presses add up: three A
			// presses move 9 units left.
			iTweenExtensions.MoveAdd(this.gameObject, new Vector3(-3,0,0), 0.5f, 0, EaseType.spring);
		}
		else if(Input.GetKeyDown(KeyCode.D)){
			iTweenExtensions.MoveAdd(this.gameObject, new Vector3(3,0,0), 0.3f, 0, EaseType.linear);
		}
		else if(Input.GetKey(KeyCode.F)){
			Debug.Log("bezier mode!!");
			// Moves through the three points in v3List in order over 2 seconds.
			iTweenExtensions.MoveTo(this.gameObject, v3List, 2, 0.2f, EaseType.linear);
		}
		else if(Input.GetKeyDown(KeyCode.W)){
			iTweenExtensions.MoveAdd(this.gameObject, new Vector3(0,3,0), 0.5f, 0, EaseType.easeInBounce);
		}
		else if(Input.GetKeyDown(KeyCode.S)){
			iTweenExtensions.MoveAdd(this.gameObject, new Vector3(0,-3,0), 0.5f, 0, EaseType.easeOutBounce);
		}
		else if(Input.GetKey(KeyCode.Q)){
			iTweenExtensions.ShakePosition(this.gameObject, new Vector3(1,0.25f,1), 2.0f, 0.0f);
		}
		else if(Input.GetKey(KeyCode.E)){
			iTweenExtensions.ShakeRotation(this.gameObject, new Vector3(10,10,10), 2.0f, 0.0f);
		}
		else if(Input.GetKey(KeyCode.X)){
			// The same call is given 0 here and 255 under Z as the target value.
			iTweenExtensions.FadeTo(this.gameObject, 0, 2.0f, 0.0f);
		}
		else if(Input.GetKey(KeyCode.Z)){
			iTweenExtensions.FadeTo(this.gameObject, 255, 2.0f, 0.0f);
		}
	}
}
