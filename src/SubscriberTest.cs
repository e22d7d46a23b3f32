using UnityEngine;

public class SubscriberTest : MonoBehaviour {
	// Use this for initialization
	void Start () {
		// Subscribes in Start and unsubscribes in OnDestroy, so the static events keep no
		// reference to this component after it is destroyed.
		DelegateTest.DoorOpens += DoormanSayWelcome;
		// Both handlers run on one door-open event, in the order they were added.
		DelegateTest.DoorOpens += BarkeepSayWelcome;
		DelegateTest.DoorCloses += BarFlySayGoodbye;
	}

	void OnDestroy () {
		DelegateTest.DoorOpens -= DoormanSayWelcome;
		DelegateTest.DoorOpens -= BarkeepSayWelcome;
		DelegateTest.DoorCloses -= BarFlySayGoodbye;
	}
	
	// Update is called once per frame
	public void Update () {
		ProcessInput();
	}
	private void ProcessInput(){
		if(Input.GetKeyDown(KeyCode.Z)){
			// Z is checked before X, so when both go down in the same frame only the door-open
			// event fires.
			DelegateTest.TriggerDoorOpens();
		}
		else if (Input.GetKeyDown(KeyCode.X)){
			DelegateTest.TriggerDoorCloses();
		}
	}
	private void DoormanSayWelcome(){
		Debug.Log("Doorman: Welcome.");
	}
	private void BarkeepSayWelcome(){
		Debug.Log("Barkeep: What can I git ya?.");
	}
	private void BarFlySayGoodbye(){
		Debug.Log("Barfly: before you go... got any spare change, man?");
	}
}
