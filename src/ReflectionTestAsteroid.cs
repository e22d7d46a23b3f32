using UnityEngine;

public class ReflectionTestAsteroid : MonoBehaviour {
	/// <summary>
	/// The setter is private, so only this class changes the value; it is read from outside through
	/// reflection.
	/// </summary>
	public int HasEaten { get; private set; }
	// Use this for initialization
	void Awake () {
		// Set in Awake, so the value is 20 before any Start call reads it.
		HasEaten = 20;
	}
	
	// Update is called once per frame
	void Update () {
		if(Input.GetKeyDown(KeyCode.S)){
			HasEaten = HasEaten + 1;
			Debug.Log("incremented HasEaten");
		}
	}
	public void Dog(){
		Debug.Log("Space Wooof!!");
	}
	public void Cat(){
		Debug.Log("Extraterrestrial nyaaa!!");
	}
}
