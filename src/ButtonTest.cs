/*
 * Logs at start whether a child named ChildGOTest exists under this transform. Each GUI pass
 * prints the mouse position and adds a hit label when the GUITexture on this object contains that
 * position.
 */
using UnityEngine;

public class ButtonTest : MonoBehaviour {
	
	private static ButtonTest singleton;
    public static ButtonTest Instance
    {
        get
        {
            return singleton;
        }
        private set
        {

        }
    }

    private GUITexture component;

    public void Start()
    {
        singleton = this;
        Debug.Log(name + " Start()");
        if (transform.Find("ChildGOTest"))
        {
            Debug.Log("Find GO in children successful!");
        }
        else
        {
            Debug.Log("failed find GO");
        }
    }

    public void Update()
    {

    }

    public void OnCollisionEnter(Collision collision)
    {
    }

    public void OnGUI()
    {
        GUI.Label(new Rect(0, 0, 300, 100), "mouse=" + Input.mousePosition.ToString());
        // HitTest is given Input.mousePosition in screen pixels, and the hit label is drawn 100
        // pixels below the mouse label.
        if (guiTexture.HitTest(Input.mousePosition))
        {
            GUI.Label(new Rect(0, 100, 300, 100), "Hit! ! ! ! ! ! ! ! ! ! ! ! !");
        }
    }
}
