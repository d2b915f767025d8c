/*
 * Runs a level's end states. It applies the saved skins at start. On a crash it stops the timer
 * and either offers a rewarded-video restart from the last checkpoint or hands over to the UI
 * crash screen. On finish it awards one to three stars. The static crash counters and retry flag
 * it sets are read by Loading_Manager when deciding whether to show an interstitial.
 */
using UnityEngine;

using UnityEngine.Advertisements;

public class GameManager : MonoBehaviour {

    public Score_Manager SM;
    public Timer T;
    public UI_Manager UM; 
    public int MaxSeconds = 60;
    public int levelStars;
    public GameObject Popup_Crash;
    public Color ColorON;
    public Color ColorOFF;
    public int SelectedLevel;

    public int SelectedBike;
    public int SelectedPlayer;

    public Renderer rPlayer, rBike;

    Colors_Textures CT;

    public static int maxCrash;
    public static int currentCrash;
    public static bool isRetry;


    //Unity's Rewarded Video    
     public string RewardedVideoID = "rewardedVideo";



    void Awake()
    {

        Popup_Crash.SetActive(false);
        CT = Camera.main.GetComponent <Colors_Textures> ();

        Advertisement.debugLevel = UnityEngine.Advertisements.Advertisement.DebugLevel.Info;
    }

    private void Start()
    {

        SelectedLevel = PlayerPrefs.GetInt("SelectedLevel", 1);

        SelectedBike = PlayerPrefs.GetInt("Selected_Bike_Skin", 0);
        SelectedPlayer = PlayerPrefs.GetInt("Selected_Player_Skin", 0);

        // Saved skin indices must be within the texture lists, or indexing throws.
        rBike.material.mainTexture = CT.Tex_Bike[SelectedBike];
        rPlayer.material.mainTexture = CT.Tex_Player[SelectedPlayer];
    }




    public void OnCrash()
    {
         T.Stop_Timer();

        // The popup is offered only when a checkpoint has been reached and the rewarded placement
        // is ready; otherwise the plain crash screen shows.
        if(Camera.main.GetComponent <Level_Manager>().lastCheckPoint)
        {
            
                if(Advertisement.IsReady(RewardedVideoID))
                     
                    Popup_Crash.SetActive(true);
                    
                else        
                    Camera.main.GetComponent<UI_Manager>().OnCrash();

        
        }

        else        
            Camera.main.GetComponent <UI_Manager>().OnCrash();

      

        isRetry = true;
        currentCrash++;

      AnalyticsManager.LogEvent_GA("Crash", "Level_" + SelectedLevel, "Crashed");
    }


    public void Show_Ad_For_Checkpoint()
    {

        // Setting maxCrash to 1 means the next retry passes the currentCrash check in
        // Loading_Manager.Show_Ad_Now and shows an interstitial.
        maxCrash = 1;  
        Popup_Crash.SetActive(false);

        ShowOptions options = new ShowOptions {resultCallback = Give_Reward_1};


        Advertisement.Show(RewardedVideoID, options);
    }


    void Give_Reward_1(ShowResult result)
    {

        // Only a finished video restores the run; a skipped or failed one falls back to the crash
        // screen.
        switch(result)
        {

            case ShowResult.Finished:
                Restart_From_Checkpoint();
              break;

            case ShowResult.Skipped:
                Camera.main.GetComponent<UI_Manager>().OnCrash();
              break;


            case ShowResult.Failed:
                Camera.main.GetComponent<UI_Manager>().OnCrash();
              break;

        }


    }



    void Restart_From_Checkpoint()
    {
        Camera.main.GetComponent <Level_Manager>().RestartFromCheckpoint();
    }




    public void OnFinish()
    {

        // One star for finishing, one for a time of 75 seconds or less and one for collecting
        // every coin; e.g. 80 s with all coins gives 2.
        levelStars = 0;

        levelStars ++;

        if(T.CurrentSeconds <= 75)

        levelStars ++;

        if(SM.CollectedCoins >= SM.TotalCoins)

        levelStars ++;

        UM.Set_Stars(levelStars);
        UM.Show_Level_Finish();
    }

}
