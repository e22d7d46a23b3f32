/*
 * Static helpers for GUI screens kept at world positions: a screen sits on-screen at the origin
 * and off-screen one unit below or above. The Move methods step a screen a little per call at two
 * units per second, so they are called each frame until they return true. Reaching the up or down
 * position also deactivates the screen. The remaining helpers show, hide or resize legacy
 * GUITexture objects and look one up by child name.
 */
using UnityEngine;

/// <summary>
/// GUI screen helpers.
/// </summary>
public class MyGUI {
	private MyGUI() {}
	
	private static string TAG = "MyGUI";
	
	// on screen, default is arbitrary
	private static readonly Vector3 OnScreen = Vector3.zero; // screens use (0,0,_)
	// all screens start this way
	private static readonly Vector3 DownScreen = Vector3.down;
	// screens animation setups off of this
	private static readonly Vector3 UpScreen = Vector3.up;
	
	private static readonly float moveSpeed = 2f;
	
	/// <summary>
	/// Same effect as JumpToDownScreen.
	/// </summary>
	public static void ResetScreen (GameObject screen, Transform screenTrans) {
		screenTrans.position = DownScreen;
		screen.SetActive(false);
	}
	public static void JumpToDownScreen (GameObject screen, Transform screenTrans) {
		screenTrans.position = DownScreen;
		screen.SetActive(false);
	}
	public static void JumpToOnScreen (GameObject screen, Transform screenTrans) {
		// Activated before moving, so the screen appears at its target at once.
		screen.SetActive(true);
		screenTrans.position = OnScreen;
	}
	
	public static bool MoveToUpScreen(GameObject screen, Transform screenTrans) {
		// Time.deltaTime is zero while timeScale is zero, so the move makes no progress during a
		// pause; from OnScreen the one-unit trip takes 0.5 seconds.
		screenTrans.position = Vector3.MoveTowards(screenTrans.position, UpScreen, Time.deltaTime*moveSpeed);
		// MoveTowards returns the target itself once it is within one step, so the comparison
		// becomes true on arrival.
		if (screenTrans.position == UpScreen) {
			screen.SetActive(false);
			return true;
		}
		else return false;
	}
	public static bool MoveToDownScreen(GameObject screen, Transform screenTrans) {
		screenTrans.position = Vector3.MoveTowards(screenTrans.position, DownScreen, Time.deltaTime*moveSpeed);
		if (screenTrans.position == DownScreen) {
			screen.SetActive(false);
			return true;
		}
		else return false;
	}
	public static bool MoveToOnScreen(GameObject screen, Transform screenTrans) {
		// Activates the screen on every call, including before it arrives.
		screen.SetActive(true);
		screenTrans.position = Vector3.MoveTowards(screenTrans.position, OnScreen, Time.deltaTime*moveSpeed);
		return (screenTrans.position == OnScreen ? true : false);
	}
	
	public static void ShowGUITexture(GUITexture[] listOfTextures, bool show){
		foreach (GUITexture myTexture in listOfTextures){
			// Null entries are skipped.
			if (myTexture != null){
				myTexture.gameObject.SetActive(show);
			}
		}
	}
	public static void ShowGUITexture(GUITexture myTexture, bool show){
		if (myTexture != null){
			myTexture.gameObject.SetActive(show);
		}
	}
	
	public static void StretchGUITextureToFullscreen (GUITexture guiTexture)
	{
		// The inset covers the whole screen, measured in pixels from the bottom-left.
		guiTexture.pixelInset = new Rect(0, 0, Screen.width, Screen.height);
	}
	
	public static GUITexture GetGUITextureFromChild(GameObject parentObject, string childObjectName) {
		// Find matches a direct child name or a slash-separated path, and the texture may sit on
		// that child or any active descendant.
		Transform childTrans = parentObject.transform.Find(childObjectName);
		if (childTrans) {
			GUITexture childGuiTexture = childTrans.GetComponentInChildren<GUITexture>();
			if (childGuiTexture) {
				return childGuiTexture;
			} else {
				Debug.Log(TAG + " could not find GUITexture component to resize in child gameobject" );
				return null;
			}
		} else {
			Debug.Log(TAG + " couldn't find child gameobject named " + childObjectName + " in parent gameobject " + parentObject.name);
			return null;
		}
	}
}
