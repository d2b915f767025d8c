/*
 * Drives the main menu. Play and Back show a loading panel and, after half a second, swap between
 * the home and level-selection panels. Escape opens a quit prompt that stops time until Yes quits
 * or No resumes.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using GoogleMobileAds.Api;

public class SceneHandler2 : MonoBehaviour
{
    public GameObject levelSelection;
    public GameObject home;
    public GameObject quitConfirm;
    public GameObject loading;

    void Update()
    {
        // GetKey is true on every frame while Escape is held, so the prompt is reactivated each
        // frame.
        if (Input.GetKey(KeyCode.Escape))
        {
            QuitClicked();
        }
    }

    IEnumerator LevelSelection()
    {
        // WaitForSeconds uses scaled time, so with timeScale at 0 the swap waits until time
        // resumes.
        yield return new WaitForSeconds(0.5f);
        levelSelection.SetActive(true);
        home.SetActive(false);
        loading.SetActive(false);
    }

    IEnumerator GoBack()
    {
        yield return new WaitForSeconds(0.5f);
        levelSelection.SetActive(false);
        home.SetActive(true);
        loading.SetActive(false);
    }

    public void PlayClicked()
    {
        loading.SetActive(true);
        StartCoroutine(LevelSelection());
    }

    public void MoreGamesClicked()
    {
        Time.timeScale = 1.0f;
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
    }

    public void QuitClicked()
    {
        quitConfirm.SetActive(true);
        Time.timeScale = 0.0f;
    }

    public void YesClicked()
    {
        Application.Quit();
    }

    public void NoClicked()
    {
        Time.timeScale = 1.0f;
        quitConfirm.SetActive(false);
    }

    public void BackClicked()
    {
        loading.SetActive(true);
        StartCoroutine(GoBack());
    }
}
