/*
 * Records, as three flags, whether this trigger is currently inside a collider tagged rebound,
 * fatal or tutorial trigger; enter sets the matching flag and exit clears it. The movement and
 * death scripts poll these flags, and Reset clears all three.
 */
using UnityEngine;

public class SlaveCollider : MonoBehaviour {
	
    private readonly string reboundObstacleTag = "ReboundObstacle";
    private readonly string fatalObstacleTag = "FatalObstacle";
    private readonly string tutorialTriggerObstacleTag = "TutorialTrigger";
	
	public bool IsCollidedWithRebound { get; private set; }
    public bool IsCollidedWithFatal { get; private set; }
    public bool IsCollidedWithTutorialTrigger { get; private set; }

    public void OnTriggerEnter(Collider otherObject) 
	{
		string tag = otherObject.gameObject.tag;
		// The flags are plain bools, not counts: leaving any one object with a tag clears that
		// flag, even if another object with the same tag still overlaps.
		if (tag == reboundObstacleTag) 
		{
			IsCollidedWithRebound = true;
		}
		else if (tag == fatalObstacleTag) 
		{
			IsCollidedWithFatal = true;
		}
        else if (tag == tutorialTriggerObstacleTag)
        {
            IsCollidedWithTutorialTrigger = true;
        }
	}

    public void OnTriggerExit(Collider otherObject) 
	{
		string tag = otherObject.gameObject.tag;
		if (tag == reboundObstacleTag) 
		{
			IsCollidedWithRebound = false;
		}
		else if (tag == fatalObstacleTag) 
		{
			IsCollidedWithFatal = false;
		}
        else if (tag == tutorialTriggerObstacleTag)
        {
            IsCollidedWithTutorialTrigger = false;
        }
	} 
	
	public void Reset()
	{
		IsCollidedWithRebound = false;
		IsCollidedWithFatal = false;
        IsCollidedWithTutorialTrigger = false;
	}
}
