/*
 * Shows a loading panel, waits the given delay, then loads a scene by build index asynchronously.
 * OnLevelWasLoaded then either shows the button screen for game scenes or hides every panel.
 * Show_Ad_Now covers the screen with the black screen and then picks an ad. It shows a skippable
 * video on every 16th call. On retries it shows an interstitial only once the crash count reaches
 * GameManager.maxCrash, and otherwise it shows an interstitial.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;


using UnityEngine.SceneManagement;


public class Loading_Manager : MonoBehaviour {

    public AsyncOperation async;

    public GameObject Loading_Screen, Loading_Advance, Black_Screen, Button_Screen;

    public bool isGameScene;

    public int LvlToLoad;

    int PlayNumber;


    void Start()
    { 
        Loading_Screen.SetActive(false);
        Loading_Advance.SetActive(false);
    }


	public void Load_Level (int LevelNumber , float Delay , bool ShowBlack = false)
	{
        // ShowBlack picks the advanced panel and marks the load as a game scene, which decides
        // what OnLevelWasLoaded shows.
        isGameScene = ShowBlack;

        if(isGameScene)
        Loading_Advance.SetActive(true);

        else
        Loading_Screen.SetActive(true);

        LvlToLoad = LevelNumber;        


        Invoke("Load_Now", Delay);
	}



    void Load_Now()
    {

        StartCoroutine(Load_Level_Dynamically(LvlToLoad));
    }




    IEnumerator Load_Level_Dynamically (int LevelToLoad)
    {
        async = SceneManager.LoadSceneAsync(LevelToLoad);

        while (async.isDone == true)
        {
            print(async.progress);

            yield return null;
        }
    }


    void OnLevelWasLoaded()
    {

        if(isGameScene)

        Button_Screen.SetActive(true);


        else
        {
            Loading_Advance.SetActive(false);
            Loading_Screen.SetActive(false);
            Button_Screen.SetActive(false);
        }


    }

    public void Show_Ad_Now()
    {

        // The counter lives only on this instance; e.g. calls 1 to 15 skip the video branch, and
        // call 16 shows the video and resets the counter to 0.
        PlayNumber ++;


        Black_Screen.SetActive(true);
        Loading_Advance.SetActive(false);
        Loading_Screen.SetActive(false);
        Button_Screen.SetActive(false);

       if(PlayNumber > 15)
       {

           PlayNumber = 0;
           Show_Skippable_Video_Ad();
       }

       else if(GameManager.isRetry)
       {
         print("Its Retry");


         print("Current Crash : " + GameManager.currentCrash);


         // Reaching the limit resets the count and shows an interstitial; below it the black
         // screen is simply lifted.
         if(GameManager.currentCrash >= GameManager.maxCrash)
         {
            GameManager.currentCrash = 0;
            Ad_Interstitial.instance.ShowInterstitial_Ad();
         }


         else
        
            Black_Screen.SetActive(false);

        }


       else
       Ad_Interstitial.instance.ShowInterstitial_Ad();

    }

    void Show_Skippable_Video_Ad()
    {

        if(UnityEngine.Advertisements.Advertisement.IsReady("video"))
        {

        UnityEngine.Advertisements.ShowOptions options = new UnityEngine.Advertisements.ShowOptions {resultCallback = Give_Free_Time};


            UnityEngine.Advertisements.Advertisement.Show("video", options);
        }

        else
        Ad_Interstitial.instance.ShowInterstitial_Ad();

    }


    void Give_Free_Time (UnityEngine.Advertisements.ShowResult result)
    {

        // Every result lifts the black screen, so the player continues whether or not the video
        // was watched.
        switch(result)
        {

            case UnityEngine.Advertisements.ShowResult.Finished:
              Black_Screen.SetActive(false);
              break;

            case UnityEngine.Advertisements.ShowResult.Skipped:
              Black_Screen.SetActive(false);
              break;


            case UnityEngine.Advertisements.ShowResult.Failed:
              Black_Screen.SetActive(false);
              break;

        }

    }
}
