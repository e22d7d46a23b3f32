/*
 * On left click, casts a ray from the main camera through the mouse, logs any hit within 50 units,
 * and labels the last ray on screen.
 */
using UnityEngine;

public class RayTestScript : MonoBehaviour {
	/// <summary>
	/// Default ray shown by OnGUI until the first click replaces it.
	/// </summary>
	private Ray screenRay = new Ray(Vector3.zero, Vector3.forward);
	// Use this for initialization
	void Start() {
	}
	
	// Update is called once per frame
	void Update() {
		if (Input.GetKeyDown(KeyCode.Mouse0)){
			Debug.Log("left mouse button was hit");
			screenRay = Camera.main.ScreenPointToRay(Input.mousePosition);
			RaycastHit hit;
			if(Physics.Raycast(screenRay, out hit, 50)){
				Debug.DrawRay(screenRay.origin, Vector3.forward * 100, Color.green, 3);
				Debug.Log("ray was cast and hit:" + hit.transform.gameObject.name.ToString());
			}
			else{
				Debug.Log("raycast hit empty air.");
			}
		}
	}
	void OnGUI() {
		GUI.Label(new Rect(0, 0, 500, 500), "ray: " + screenRay.origin.ToString() + ", " + screenRay.direction.ToString());
	}
}
