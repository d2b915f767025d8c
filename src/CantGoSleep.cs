using UnityEngine;

public class CantGoSleep : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
		// Stops the device dimming or locking the screen while this app runs.
		Screen.sleepTimeout = SleepTimeout.NeverSleep; 
	}
}
