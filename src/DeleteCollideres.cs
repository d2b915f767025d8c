/*
 * Removes one Collider per update, in edit mode as well, logging each one, until the scene has
 * none left.
 */
using UnityEngine;


[ExecuteInEditMode]
public class DeleteCollideres : MonoBehaviour {

	void Update () {

        Collider col = FindObjectOfType<Collider>();

        if(col)
        {
             print("Collider of " + col.name + " deleted");

        	DestroyImmediate(col);
        }
	}
}
