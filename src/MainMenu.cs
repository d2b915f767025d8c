/*
 * Drives the main menu and level select. It unlocks level buttons up to the saved progress, shows
 * each one's saved stars and scrolls the level panel to the latest unlocked level. It stores the
 * chosen 1-based level in PlayerPrefs before asking Loading_Manager to load the game scene. Coming
 * back with Store.isPlay set opens level select directly.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class MainMenu : MonoBehaviour
{

  /// <summary>
  /// Button order must match level order, since position in this list decides unlocking and star
  /// keys.
  /// </summary>
  public List<Button> Levels = new List <Button>();
  public List <Vector3> Pos = new List <Vector3>();
  
  public int levelsUnlocked;
  
  
  public Transform Panel;
  
  public Color Col_Enable;
  public Color Col_Disable;
  
  public GameObject PanelMainMenu;
  public GameObject PanelLevelSelection;





  void Start()
  {

       GameManager.isRetry = false;

      // The flag is consumed here, so later visits open the main menu.
      if(Store.isPlay)
      {
          Store.isPlay = false;

          PanelMainMenu.SetActive(false);
          PanelLevelSelection.SetActive(true);

          Invoke("Set_Pos_Now",0.1f);
      }

      else
      {

          PanelMainMenu.SetActive(true);
          PanelLevelSelection.SetActive(false);
      }


      levelsUnlocked = PlayerPrefs.GetInt("LevelsUnlocked" , 0);

      for(int i = 0 ; i <  Levels.Count; i++)
      {

          // Index i is level i+1, and with the default of 0 the first button is always unlocked;
          // e.g. levelsUnlocked 4 unlocks buttons 0 to 4.
          if(i <= levelsUnlocked)
          {
              Levels[i].interactable = true;

              Levels[i].GetComponent<Image>().color = Col_Enable;

              Levels[i].GetComponentInChildren<Text>().color = Col_Enable;

                
                // Any saved star count other than 1, 2 or 3 leaves all three stars hidden.
                int LS = PlayerPrefs.GetInt("Level_" + (i+1).ToString() + "_Stars" , 0);

                Levels[i].GetComponent <levelButton>().Star1.SetActive(false);
                Levels[i].GetComponent <levelButton>().Star2.SetActive(false);
                Levels[i].GetComponent <levelButton>().Star3.SetActive(false);

                if(LS == 1)
                {
                    Levels[i].GetComponent <levelButton>().Star1.SetActive(true);
                    Levels[i].GetComponent <levelButton>().Star2.SetActive(false);
                    Levels[i].GetComponent <levelButton>().Star3.SetActive(false);
                }

                else if(LS == 2)
                {
                    Levels[i].GetComponent <levelButton>().Star1.SetActive(true);
                    Levels[i].GetComponent <levelButton>().Star2.SetActive(true);
                    Levels[i].GetComponent <levelButton>().Star3.SetActive(false);

                }

                else if(LS == 3)
                {
                    Levels[i].GetComponent <levelButton>().Star1.SetActive(true);
                    Levels[i].GetComponent <levelButton>().Star2.SetActive(true);
                    Levels[i].GetComponent <levelButton>().Star3.SetActive(true);

                }

          }

          else
          {

               Levels[i].GetComponent<Image>().color = Col_Disable;

              Levels[i].GetComponentInChildren<Text>().color = Col_Disable;

              Levels[i].interactable = false;

                Levels[i].GetComponent <levelButton>().Star1.SetActive(false);
                Levels[i].GetComponent <levelButton>().Star2.SetActive(false);
                Levels[i].GetComponent <levelButton>().Star3.SetActive(false);

          }
      }




  }



  void Set_Pos_Now()
  {
      // Pos needs 25 entries; progress beyond 24 is clamped to the last position.
      if(levelsUnlocked < 25)

          Panel.localPosition = Pos[levelsUnlocked];

      else 
          Panel.localPosition = Pos[24];
  }


  
  public void OnDirectPlay()
  {

      GameManager.isRetry = false;

      // Plays the level after the saved progress, capped at 25; e.g. levelsUnlocked 4 starts level
      // 5, and 30 starts level 25.
      if(levelsUnlocked < 25)
      {
         PlayerPrefs.SetInt("SelectedLevel" , levelsUnlocked + 1);
         PlayerPrefs.Save();
         // Scene 2 loads after one second behind the game loading panel, so the button screen
         // follows.
         FindObjectOfType <Loading_Manager>().Load_Level(2,1,true);
      }

      else
      {
        PlayerPrefs.SetInt("SelectedLevel" , 25);
        PlayerPrefs.Save();
        FindObjectOfType <Loading_Manager>().Load_Level(2,1,true);

      }


  }
  
  
  public void OnPlay()
  {
      Invoke("Set_Pos_Now",0.1f);

      PanelLevelSelection.SetActive(true);
      PanelMainMenu.SetActive(false);
   
  }
  
  
  
  public void OnBack()
  {   
      PanelMainMenu.SetActive(true);
      PanelLevelSelection.SetActive(false);
  }
  
  
  public void OnStore()
  {   
     // Scene 3 loads after one second behind the plain loading panel, so no button screen follows.
     FindObjectOfType <Loading_Manager>().Load_Level(3,1,false);
  }

  public void OnMoreGames()
  {
      Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
  }
  
  
  
  public void OnQuit()
  {
      Application.Quit();
  }
  
  
  
  public void OnLevelClick(int Number)
  {
      GameManager.isRetry = false;

      // Number is 1-based, matching how Level_Manager indexes its level lists.
      PlayerPrefs.SetInt("SelectedLevel" , Number);
      PlayerPrefs.Save();
      FindObjectOfType <Loading_Manager>().Load_Level(2,1,true);   

      AnalyticsManager.LogEvent_GA("Level_Select","Level_" + Number,"Selected");
  }
}
