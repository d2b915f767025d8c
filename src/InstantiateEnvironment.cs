/*
 * The static flag makes Env spawn only once per run, even when this scene loads again.
 */
using UnityEngine;

public class InstantiateEnvironment : MonoBehaviour {

	public GameObject Env;

	public static bool isInstantiated;

	void Awake () {

		if(!isInstantiated)
		{

			isInstantiated = true;

			Instantiate(Env);
		}
	}
}
