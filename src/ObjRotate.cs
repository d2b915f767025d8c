/*
 * Spins the object about its own Y axis at Speed degrees per second, independent of frame rate.
 */
using UnityEngine;

public class ObjRotate : MonoBehaviour {

    public float Speed;

	void Update () {
       

        transform.Rotate(0, Speed * Time.deltaTime, 0);
	}
}
