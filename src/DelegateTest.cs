/*
 * Holds two static door events and a raise method for each; a raise does nothing when its event
 * has no subscribers, because the null check skips the call.
 */
using UnityEngine;

public class DelegateTest : MonoBehaviour {

	public delegate void MyDelegate01();
    public static event MyDelegate01 DoorOpens;
    public static event MyDelegate01 DoorCloses;
	
    public static void TriggerDoorOpens()
    {
        if (DoorOpens != null)
        { 
            DoorOpens();
        }
    }

    public static void TriggerDoorCloses()
    {
        if (DoorCloses != null)
        {
            DoorCloses();
        }
    }
}
