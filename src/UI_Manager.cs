/*
 * Controls the in-level panels. Gameplay starts visible, and pause, crash and finish swap panels
 * and change the time scale. Finishing adds star bonuses to Score_Manager's score, stores the best
 * star count and the unlocked level count, then adds the score to the saved money. Navigation
 * buttons load scenes through Loading_Manager.
 */
using UnityEngine;
using UnityEngine.UI;

public class UI_Manager : MonoBehaviour {
	
	public GameObject Star_1,Star_2,Star_3;
	public GameObject Panel_Pause,Panel_Finish,Panel_GamePlay,Panel_Crash;
	public Score_Manager 	SM;
	public Timer 				T;

	public Text T_Coins,T_Score,T_Time;
	public GameObject EndText, NextButton;
	public int SelectedLevel;

	public int Reward_Star_1 = 200, Reward_Star_2 = 300 , Reward_Star_3 = 500;

	void Awake () {
		// Awake sets the panel states before any Start runs, so the level always opens on the
		// gameplay panel.
		Panel_Pause.SetActive(false);
		Panel_Finish.SetActive(false);
		Panel_GamePlay.SetActive(true);
		Panel_Crash.SetActive(false);
	}

	void Start () {
		// The level is read once here; OnNext writes the next number and reloads the scene instead
		// of changing this field.
		SelectedLevel = PlayerPrefs.GetInt("SelectedLevel",1);

	}

	public void OnCrash() {
		GameManager.maxCrash = 2;
		Panel_GamePlay.SetActive(false);
		Panel_Crash.SetActive(true);

		AnalyticsManager.LogEvent_GA("Level_Result","Failed","Level_" + SelectedLevel );
	}

	public void OnPause () {
		Time.timeScale = 0;
		Panel_Pause.SetActive(true);
		Panel_GamePlay.SetActive(false);
	}

	public void OnResume () {
		Time.timeScale = 1;
		Panel_Pause.SetActive(false);
		Panel_GamePlay.SetActive(true);
	}

	/// <summary>
	/// Unlike OnRestart, this leaves GameManager.isRetry as it was.
	/// </summary>
	public void OnRetry () {
		Time.timeScale = 1;
		FindObjectOfType<Loading_Manager>().Load_Level(2,1.0f,true);
	}

	public void OnRestart () {
		GameManager.isRetry = false;
		Time.timeScale = 1;
		FindObjectOfType<Loading_Manager>().Load_Level(2,1.0f,true);
	}

	public void OnNext() {
		GameManager.isRetry = false;
		// Stores the level plus one, e.g. 4 becomes 5, then reloads scene 2 through OnRestart.
		PlayerPrefs.SetInt("SelectedLevel", SelectedLevel + 1 );
		OnRestart();
	}

	public void OnMainMenu () {
		GameManager.isRetry = false;
		Time.timeScale = 1;
		FindObjectOfType<Loading_Manager>().Load_Level(1,0.1f,false);
	}

	public void OnStore() {
		Time.timeScale = 1;
		FindObjectOfType<Loading_Manager>().Load_Level(3,0.1f,false);
	}

	public void OnMoreGames() {
		Application.OpenURL ("https://play.google.com/store/apps/developer?id=Example+Studio");
	}

	public void Set_Stars(int count) {

		int LevelNumber = SelectedLevel;
		// A missing save reads as 1 star, so a stored 1 or 2 is only ever raised, never lowered; 3
		// stars is always written.
		int PreviousStars = PlayerPrefs.GetInt("Level_" + LevelNumber + "_Stars",1);
		
		// Counts other than 1, 2 or 3 leave the stars, the score and the save untouched.
		if( count == 1 ) {
			Star_1.SetActive(true);
			Star_2.SetActive(false);
			Star_3.SetActive(false);

			// Each tier adds only its own fixed bonus, not a sum of tiers; e.g. 2 stars adds 300.
			SM.CurrentScore += Reward_Star_1;

			if( PreviousStars <= 1 ) {
				PlayerPrefs.SetInt("Level_" + LevelNumber + "_Stars" , 1 );
				PlayerPrefs.Save();
			}
		}else if( count == 2 ) {
			Star_1.SetActive(true);
			Star_2.SetActive(true);
			Star_3.SetActive(false);
			
			SM.CurrentScore += Reward_Star_2;
			
			if( PreviousStars <= 2 ) {
				PlayerPrefs.SetInt("Level_" + LevelNumber + "_Stars" , 2 );
				PlayerPrefs.Save();
			}
		}else if( count == 3 ) {
			Star_1.SetActive(true);
			Star_2.SetActive(true);
			Star_3.SetActive(true);
			
			SM.CurrentScore += Reward_Star_3;
			
			PlayerPrefs.SetInt("Level_" + LevelNumber + "_Stars" , 3 );
			PlayerPrefs.Save();
		}

	}

	public void Show_Level_Finish () {

		// Levels Unlock
		if ( PlayerPrefs.GetInt("LevelsUnlocked",1) <= SelectedLevel ) {
			PlayerPrefs.SetInt("LevelsUnlocked", SelectedLevel );
			PlayerPrefs.Save();
		}

		// Level 25 or higher hides Next and shows the end text instead.
		if( SelectedLevel >= 25 ) {
			NextButton.SetActive(false);
			EndText.SetActive(true);
		}

		T_Coins.text = "Coins : " + SM.CollectedCoins + " / " + SM.TotalCoins;
		T_Score.text = "Score : " + SM.CurrentScore;
		T_Time.text = "Time : " + T.S_Minutes + " : " + T.S_Seconds;

		// Saving New Money
		int M = PlayerPrefs.GetInt("CurrentMoney",0);
		// The score, including any star bonus from an earlier Set_Stars call, is added to the
		// money; e.g. 1000 saved plus 800 scored saves 1800.
		M += SM.CurrentScore;

		PlayerPrefs.SetInt("CurrentMoney", M );
		PlayerPrefs.Save();

		Panel_GamePlay.SetActive(false);
		Panel_Finish.SetActive(true);

		AnalyticsManager.LogEvent_GA("Level_Result","Finished","Level_" + SelectedLevel );
	}

}
