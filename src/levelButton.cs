/*
 * Level button that takes its number from its GameObject name, so each must be named with a plain
 * integer or int.Parse throws. It forwards clicks to MainMenu only while the button is
 * interactable.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;


public class levelButton : MonoBehaviour , IPointerClickHandler{

	  public GameObject Star1;
	  public GameObject Star2;
	  public GameObject Star3;
	  
	  
	  
	  public Text myNumber;
	  
	  public int levelNumber;
	  
	  
	  void Start()
	  {
		    levelNumber = int.Parse(name);
		    myNumber.text = name;
	  }
	  
	  
	  public void OnPointerClick(PointerEventData iEventData)
	  {
		   if(GetComponent<Button>().IsInteractable())
		   
		       Camera.main.GetComponent<MainMenu>().OnLevelClick(levelNumber);
	  }
	
}
