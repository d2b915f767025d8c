/*
 * Marks a trigger checkpoint. It starts in the off colour and snaps onto the ground beneath it
 * shortly after start. On OnCrossed it switches to the on colour, plays its sound and stops
 * reacting.
 */
using UnityEngine;

public class Checkpoint : MonoBehaviour {

	public GameObject MyObject;
	public string objName;


	void Awake () {

		MyObject.GetComponent <Renderer>().material.color = Camera.main.GetComponent <GameManager>().ColorOFF;

		GetComponent <BoxCollider>().isTrigger = true;

		tag = "Checkpoint";

		MyObject.transform.localScale = new Vector3(2f, 2f, 2f);
	}



	void Start()
	{
		Invoke("SetPosition", 0.1f);
	}


	void SetPosition()
	{
        RaycastHit HIT;

        if(Physics.Raycast(transform.position, Vector3.down, out HIT))
        {
        	// The trigger sits 2 units above the hit point, while MyObject rests on it and is
        	// shifted 2 units along z; if the ray hits nothing, neither moves.
        	transform.position = new Vector3(transform.position.x, HIT.point.y + 2, transform.position.z);
        	MyObject.transform.position = new Vector3(MyObject.transform.position.x, HIT.point.y, MyObject.transform.position.z + 2);


            objName = HIT.collider.gameObject.name;
        }
	}

	public void OnCrossed()
	{

		// Disabling the collider first keeps the checkpoint from being triggered a second time.
		GetComponent <BoxCollider>().enabled = false;
		GetComponent <AudioSource>().Play();
		MyObject.GetComponent <Renderer>().material.color = Camera.main.GetComponent <GameManager>().ColorON;
		Destroy(GetComponent <Rigidbody>());
		MyObject.SetActive(true);
	}
}
