/*
 * Shows whether a rewarded video can be offered by checking every 0.2 seconds if either ad source
 * has one ready. When none is, it fades and locks the object's CanvasGroup and stops its shine
 * effect.
 */
using UnityEngine;
using UnityEngine.UI;

public class Check_RewardedVideo : MonoBehaviour {

	CanvasGroup CG;
	ShineScript SS;

	void OnEnable () {

		if(!CG && GetComponent<CanvasGroup>())      
		      CG = GetComponent<CanvasGroup> ();

		if(!SS && GetComponent<ShineScript>())      
		      SS = GetComponent<ShineScript> ();   
		
		CheckForVideoAd ();    
    }

  
    void CheckForVideoAd()
    {

 		if(UnityEngine.Advertisements.Advertisement.IsReady())
     
 			  MakeItEnable();

 		else if (null != Ad_Rewarded.instance.rewardBasedVideo_Overall && Ad_Rewarded.instance.rewardBasedVideo_Overall.IsLoaded())    

              MakeItEnable(); 

        else
    	
    		 MakeItDisable();


         // Re-arms itself, so after the first OnEnable call the check keeps repeating.
         Invoke("CheckForVideoAd", 0.2f);
    }


    void MakeItEnable()
    {
    	 CG.interactable = true;
    	 CG.alpha = 1f;
    	 if(SS)SS.enabled = true;
    }

    void MakeItDisable()
    {
         CG.interactable = false;
         CG.alpha = 0.3f;

         if(SS)SS.enabled = false;
    }
}
