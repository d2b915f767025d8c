using UnityEngine;

public class Motorcycle_Controller : MonoBehaviour {

	public Rigidbody body, frontFork, rearFork, frontWheel, rearWheel;

	public static bool isControllable, crash, crashed;

	// A new ride starts controllable and not crashed
	void Start () {
		isControllable = true;
		crash = false;
		crashed = false;
	}
}
