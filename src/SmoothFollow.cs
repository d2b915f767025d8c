/*
 * Each LateUpdate moves this object part way toward a point height above and distance behind its
 * target; without a target it stays put.
 */
using UnityEngine;

public class SmoothFollow : MonoBehaviour {

	public Transform target;
	public float distance = 10.0f;
	public float height = 5.0f;
	public float damping = 2.0f;

	void LateUpdate () {
		if (!target)
			return;

		Vector3 wanted = new Vector3(target.position.x, target.position.y + height, target.position.z - distance);
		transform.position = Vector3.Lerp(transform.position, wanted, damping * Time.deltaTime);
	}
}
