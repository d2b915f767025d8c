/*
 * Loads build scene 1 a tenth of a second after the splash scene starts.
 */
using UnityEngine;

using UnityEngine.SceneManagement;

public class SplashWaitTime : MonoBehaviour {

	void Start () {

		
        Invoke("LoadNow", 0.1f);

	}
	
	void LoadNow () {
	
	    SceneManager.LoadScene(1);
	}
}
