/*
 * Logs the clips on the legacy Animation component at start, plays the "CubeTest2Circle" clip on P
 * and "CubeTest" on O, and shows on each GUI pass whether any clip is playing. Start also stores
 * this instance in the static singleton, which is the only place it is assigned.
 */
using UnityEngine;

public class AnimationTest : MonoBehaviour {
	
    private static AnimationTest singleton;

    public static AnimationTest Instance 
    { 
       get { return singleton; }
       private set {}
    }
    
	public void Start() 
	{
        singleton = this;
        int clipCount = animation.GetClipCount();
        Debug.Log("Number of animation clips found:" + clipCount);
        foreach(AnimationState state in animation)
        {
            Debug.Log("animation clip name=" + state.name);
        }
	}
	
	public void Update() 
	{
        if (Input.GetKeyDown(KeyCode.P))
        { 
            animation.Play("CubeTest2Circle"); 
        }

        if (Input.GetKeyDown(KeyCode.O))
		{
			animation.Play("CubeTest");
		}		
	}
	
	public void OnGUI()
	{
		GUI.Label(new Rect(0, 0, 300, 30), " Animation Is Playing? =" + animation.isPlaying.ToString());
    }
}
