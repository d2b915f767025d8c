/*
 * Authoring helper that is off by default. When enabled, each Space release stores the panel's
 * local position into the next of MainMenu's 25 Pos slots, which must already exist.
 */
using UnityEngine;

public class Set_Pos : MonoBehaviour {

	public MainMenu MM;

	public int currentPoint;
	public Transform Panel;


	void Start () {
	
		enabled = false;
	}
	
	
	void Update () {
	
		if(currentPoint < 25)
		{

			if(Input.GetKeyUp (KeyCode.Space))
			{
				MM.Pos[currentPoint] = Panel.localPosition;
				currentPoint++;
			}

		
		}
	}
}
