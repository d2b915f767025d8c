using UnityEngine;
using GoogleMobileAds.Api;

public class Ad_Interstitial : MonoBehaviour {

	public InterstitialAd interstitial_Arcade;
	string ID_Interstitial_Arcade = "YOUR_ADMOB_INTERSTITIAL_UNIT_ID";
	
	public Loading_Manager LM;

	public static Ad_Interstitial instance;

	public void Awake() {
		instance = this;
	}

	void Start () {
		Invoke("RequestInterstitial_Arcade",0.5f);
	}

	public void RequestInterstitial_Arcade()
	{
		#if UNITY_ANDROID
		if(interstitial_Arcade == null)
		{
			interstitial_Arcade = new InterstitialAd(ID_Interstitial_Arcade);
			
			interstitial_Arcade.OnAdOpening += Interstitial_OnAdOpening_Arcade;
			interstitial_Arcade.OnAdClosed += Interstitial_OnAdClosed_Arcade;
			interstitial_Arcade.OnAdLoaded += Interstitial_OnAdLoaded_Arcade;
			interstitial_Arcade.OnAdFailedToLoad += Interstitial_OnAdFailedToLoad_Arcade;

			interstitial_Arcade.LoadAd(createAdRequest());
		}
		#else
		#endif
	}

	private void Interstitial_OnAdLoaded_Arcade(object sender, System.EventArgs e)
	{
	}

	private void Interstitial_OnAdFailedToLoad_Arcade(object sender, AdFailedToLoadEventArgs e)
	{
		#if UNITY_ANDROID
		interstitial_Arcade = null;
		#else
		#endif
	}

	private void Interstitial_OnAdClosed_Arcade(object sender, System.EventArgs e)
	{
		LM.Black_Screen.SetActive(false);

		#if UNITY_ANDROID
		interstitial_Arcade = null; 
		Invoke("RequestInterstitial_Arcade",0.5f);
		#else
		#endif
	}

	private void Interstitial_OnAdOpening_Arcade(object sender, System.EventArgs e)
	{
		LM.Black_Screen.SetActive(false);
	}

	void OnDisable ()
	{
		#if UNITY_ANDROID	
		if(interstitial_Arcade != null)
		{
			interstitial_Arcade.OnAdOpening -= Interstitial_OnAdOpening_Arcade;
			interstitial_Arcade.OnAdClosed -= Interstitial_OnAdClosed_Arcade;
			interstitial_Arcade.OnAdLoaded -= Interstitial_OnAdLoaded_Arcade;
			interstitial_Arcade.OnAdFailedToLoad -= Interstitial_OnAdFailedToLoad_Arcade;
		}
		#else
		#endif
	}

	private AdRequest createAdRequest()
	{
		return new AdRequest.Builder().Build();
	}

	public void ShowInterstitial_Ad()
	{
		#if UNITY_ANDROID
		if( Application.platform == RuntimePlatform.Android && PlayerPrefs.GetInt("SelectedLevel",0) >= 2 )
		{
			if(interstitial_Arcade != null ) {
				if( interstitial_Arcade.IsLoaded() ) {
					interstitial_Arcade.Show();
					return;
				}else{
					// No Ad
					LM.Black_Screen.SetActive(false);
				}
			}else {
				// No Ad
				LM.Black_Screen.SetActive(false);
				RequestInterstitial_Arcade();
			}
		}else {
			// No Ad
			print ("Show Interstitial() called : Arcade");
			LM.Black_Screen.SetActive(false);
		}
		#else
			// No Ad
		LM.Black_Screen.SetActive(false);
		#endif
	}
}
