/*
 * Opens a fixed social-media profile page in the browser when this UI element is clicked.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class On_Twitter_Click : MonoBehaviour,IPointerClickHandler{

    public void OnPointerClick(PointerEventData iPointerData)
    {
        Application.OpenURL ("https://twitter.com/ExampleStudio");
    }

}
