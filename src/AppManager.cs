using UnityEngine;

//important script, maintains the global instance for things like delta time, which control how fast games go across multiple device performance levels
public class AppManager : MonoBehaviour {

	public static AppManager Instance = null;

	//note there's a memory strategy to this if you don't want to let the user just wait until the vm decides to collect mem itself
	private readonly int frameFreq = 300;

//----------------------------------Monobehaviour Overrides
	
	void Awake()
	{
		Instance = this;
	}
	
	// Update is called once per frame
	void Update () {
		// This runs every frame, before anything that reads MyTime's delta.
		MyTime.UpdateRealDeltaTime();
		ManualGarbageCollect();
	}

//----------------------delegated instance management
	private void ManualGarbageCollect(){
		// This forces a full collection every 300 frames, about every 5 seconds at 60 fps, so
		// memory is freed at set times.
		if (Time.frameCount%frameFreq == 0) {
			System.GC.Collect();
		}
	}

}
