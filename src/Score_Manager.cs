/*
 * Rewrites the coin label every frame as "collected / total"; GameManager compares the same two
 * counts when awarding the coin star.
 */
using UnityEngine;
using UnityEngine.UI;

public class Score_Manager : MonoBehaviour {
	
	  public Text T_Conis;
	  
	  public int CurrentScore;
	  
	  public int TotalCoins;
	  
	  public int CollectedCoins;

	  
	  
	  
	  void Update () {
	  
	      T_Conis.text = CollectedCoins.ToString() + " / " + TotalCoins.ToString();
	  }
}
