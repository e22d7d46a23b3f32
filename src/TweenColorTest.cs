using UnityEngine;

public class TweenColorTest : MonoBehaviour {
	public TweenColor tcScript;
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.W)){
			// Reset comes before Play so that W always starts the colour tween from its beginning.
			tcScript.Reset();
			// Play(true) plays the tween forward.
			tcScript.Play(true);
		}
		else if(Input.GetKeyDown(KeyCode.S)){
			tcScript.Reset();
		}
	}
}
