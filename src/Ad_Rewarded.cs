using UnityEngine;
using GoogleMobileAds.Api;
using System;


public class Ad_Rewarded : MonoBehaviour
{
	public RewardBasedVideoAd rewardBasedVideo_Overall;
	private bool rewardBasedEventHandlersSet_Overall = false;
	
	public string RewardType;
	bool FailTry_Overall;
	public bool isRewardedVideoRequested_Overall;

	public static Ad_Rewarded instance;

	string ID_Rewarded_Overall = "YOUR_ADMOB_REWARDED_UNIT_ID";

	public void Start ()
	{
		instance = this;

		Invoke("RequestRewardedVideoNow_Overall",2);
	}

	public void RequestRewardBasedVideo_Overall()
	{
		#if UNITY_ANDROID
		if(!isRewardedVideoRequested_Overall)
		{
			isRewardedVideoRequested_Overall = true;
			
			rewardBasedVideo_Overall = RewardBasedVideoAd.Instance;
			AdRequest request = new AdRequest.Builder().Build();
			rewardBasedVideo_Overall.LoadAd(request, ID_Rewarded_Overall);			
			
			if( ! rewardBasedEventHandlersSet_Overall)
			{
				rewardBasedEventHandlersSet_Overall = true;

				rewardBasedVideo_Overall.OnAdLoaded += AdMobRewarded_OnVideoLoaded_Overall;
				rewardBasedVideo_Overall.OnAdFailedToLoad += AdMobRewarded_OnVideoFailedToLoad_Overall;
				rewardBasedVideo_Overall.OnAdOpening += AdMobRewarded_OnVideoOpen_Overall;
				rewardBasedVideo_Overall.OnAdStarted += AdMobRewarded_OnVideoStarted_Overall;
				rewardBasedVideo_Overall.OnAdRewarded += AdMobRewarded_OnVideoComplete_Overall;
				rewardBasedVideo_Overall.OnAdClosed += AdMobRewarded_OnVideoClosed_Overall;
				rewardBasedVideo_Overall.OnAdLeavingApplication += AdMobRewarded_OnLeaveGame_Overall;
			}
		}
		#else
		#endif
	}

	public void AdMobRewarded_OnVideoFailedToLoad_Overall( object sender, AdFailedToLoadEventArgs args)
	{
		#if UNITY_ANDROID
		isRewardedVideoRequested_Overall = false;
		rewardBasedVideo_Overall = null;
		if(!FailTry_Overall)
		{
			FailTry_Overall = true;
			Invoke("RequestRewardedVideoNow_Overall",2);
		}
		#else
		#endif
	}
	
	public void AdMobRewarded_OnVideoLoaded_Overall( object sender, EventArgs args)
	{

	}
	
	public void AdMobRewarded_OnVideoOpen_Overall( object sender, EventArgs args)
	{

	}

	public void AdMobRewarded_OnVideoStarted_Overall( object sender, EventArgs args)
	{

	}

	public void AdMobRewarded_OnVideoClosed_Overall( object sender, EventArgs args)
	{
		#if UNITY_ANDROID
		rewardBasedVideo_Overall = null;
		isRewardedVideoRequested_Overall = false;
		Invoke("RequestRewardedVideoNow_Overall",1);
		#else
		#endif
	}
	
	public void AdMobRewarded_OnLeaveGame_Overall( object sender, EventArgs args)
	{
		
	}
	
	public void AdMobRewarded_OnVideoComplete_Overall( object sender, Reward args)
	{
		#if UNITY_ANDROID
		if(RewardType == "Credits")
		{
			Invoke("GiveReward_ExtraCredits",0.3f);
		}

		rewardBasedVideo_Overall = null;
		isRewardedVideoRequested_Overall = false;
		Invoke("RequestRewardedVideoNow_Overall",1);
		#else
		#endif
	}

	void GiveReward_ExtraCredits() {
		FindObjectOfType<VideoAd_For_ExtraCredits>().GiveReward_ExtraCredits();
	}
	
	void RequestRewardedVideoNow_Overall()
	{
		RequestRewardBasedVideo_Overall();
	}

	public void Show_AdMobRewardedVideo_Overall( string Reward_Type  )
	{
		RewardType = Reward_Type;
		if( Application.platform == RuntimePlatform.Android )
		{
			if (rewardBasedVideo_Overall != null && rewardBasedVideo_Overall.IsLoaded())
			{
				rewardBasedVideo_Overall.Show();
			}
		} else {
			AdMobRewarded_OnVideoComplete_Overall(string.Empty, new Reward());
		}
	}
}
