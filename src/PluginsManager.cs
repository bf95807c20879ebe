/*
 * Keeps one persistent ad controller alive across scenes, counting launches and driving AdMob
 * banners and interstitials, Chartboost interstitials, and AdColony interstitial and rewarded ads.
 * Start runs SetParameters first because launchCount and canRequestChartboost steer every later
 * request. AdColony callbacks fill the Ad and RewardedAd slots that the show methods consume, and
 * the Android back or menu key opens a quit dialog.
 */
using System;
using UnityEngine;
using AdColony;

public class PluginsManager : MonoBehaviour
{
	public static PluginsManager instance;
	/// <summary>
	/// Static, and nothing in this class sets it back to true, so once the ProVersion key or
	/// DisableAds clears it, it stays false for the session.
	/// </summary>
	public static bool canDisplayAd = true;
	[NonSerialized] public static int launchCount;
	bool canRequestChartboost;
	AdColony.InterstitialAd Ad;
	AdColony.InterstitialAd RewardedAd;

	void Awake()
	{
		instance = this;
		DontDestroyOnLoad(this);

		if (PlayerPrefs.HasKey("ProVersion"))
		{
			canDisplayAd = false;
		}
	}

	void Start()
	{
		SetParameters();

    Prime31.GoogleIAB.init("YOUR_GOOGLE_PLAY_PUBLIC_KEY");

		InitializeAdColony();

		 // Stores each loaded ad in the slot for its zone id so the matching show method can find
		 // it; ads from other zones are ignored.
		 AdColony.Ads.OnRequestInterstitial += ( AdColony.InterstitialAd ad_ ) =>
        {
			if (ad_.ZoneId == "YOUR_ADCOLONY_INTERSTITIAL_ZONE_ID")
			{
            	Ad = ad_;
			}
			if (ad_.ZoneId == "YOUR_ADCOLONY_REWARDED_ZONE_ID")
			{
				RewardedAd = ad_;
			}
        };

        // Opening an AdColony ad empties its slot, as a shown ad can't be shown again, and
        // triggers a fresh request round, so the next ad is loading while this one plays.
        AdColony.Ads.OnOpened += ( AdColony.InterstitialAd ad_ ) =>
        {
            if (ad_ == Ad) Ad = null;
            if (ad_ == RewardedAd) RewardedAd = null;
            CacheInterstial();
        };
        AdColony.Ads.OnRewardGranted += ( string zoneID, bool success, string name, int amount ) =>
		{
			if(success)
			{
				// Saves gemCount + 1 before incrementing, so the stored and in-memory totals both
				// end one higher; for example, 4 becomes 5 in both.
				PlayerPrefs.SetInt("GemTotal", CoinManager.instance.gemCount + 1);
				CoinManager.instance.gemCount += 1;
				foreach(UILabel label in UIManager.instance.freeGemLabels)
				{
					if(label.gameObject.activeInHierarchy)
					label.text = CoinManager.instance.gemCount.ToString();
				}
			}
		};
        Prime31.EtceteraAndroidManager.alertButtonClickedEvent += Quit;
	}

	void Update()
	{
	     if (Input.GetKeyDown(KeyCode.Escape) || Input.GetKeyDown(KeyCode.Menu))
	     {
	     	Prime31.EtceteraAndroid.showAlert("Quit Game", "Are you sure you want to quit?", "Yes", "No");
	     }
	}

	void Quit(string quit)
	{
		// Quits only when the string equals "Yes", the positive label given to showAlert in
		// Update.
		if(quit == "Yes")
		{
			Application.Quit();
		}

	}

	public void EnableBannerAds()
	{
		if(canDisplayAd == true)
		{
			// Because the test is launchCount < 3, launches 1 and 2 use the first banner id and
			// every later launch uses the second.
			if(launchCount < 3)
			{
				Prime31.AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_ID_1", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
			}
			else
			{
				Prime31.AdMobAndroid.createBanner("YOUR_ADMOB_BANNER_ID_2", AdMobAndroidAd.smartBanner, AdMobAdPlacement.BottomCenter);
			}
		}
	}

	public void DisableBannerAds()
	{
		Prime31.AdMobAndroid.destroyBanner();
	}

	public void CacheInterstial()
	{
		if(canDisplayAd == true)
		{
			if(launchCount < 3)
			{
				Prime31.AdMobAndroid.requestInterstitial("YOUR_ADMOB_INTERSTITIAL_ID_1");
			}
			else
			{
				Prime31.AdMobAndroid.requestInterstitial("YOUR_ADMOB_INTERSTITIAL_ID_2");
			}

			// The rewarded zone is requested with options that show a post-ad popup, while the
			// plain interstitial zone is requested with no options.
			AdColony.AdOptions options = new AdColony.AdOptions();
			options.ShowPrePopup = false;
			options.ShowPostPopup = true;
			AdColony.Ads.RequestInterstitialAd( "YOUR_ADCOLONY_REWARDED_ZONE_ID", options );
			AdColony.Ads.RequestInterstitialAd( "YOUR_ADCOLONY_INTERSTITIAL_ZONE_ID", null );

			if(canRequestChartboost == true)
			{
		    	Prime31.ChartboostAndroid.cacheInterstitial("Default");
			}
		}
	}

	public void ShowInterstitial()
	{
		if(canDisplayAd == true)
		{
			// AdMob is preferred, then Chartboost when it is enabled; with Chartboost enabled,
			// AdColony is never tried, even when Chartboost has nothing cached.
			if (Prime31.AdMobAndroid.isInterstitialReady())
			{
				Prime31.AdMobAndroid.displayInterstitial();
			}
			else if(canRequestChartboost == true)
			{
				if (Prime31.ChartboostAndroid.hasCachedInterstitial("Default"))
		    	{
		         	Prime31.ChartboostAndroid.showInterstitial("Default");
		     	}
			}

	        else if (Ad != null)
	        {
	            AdColony.Ads.ShowAd( Ad );      
	        }
		}
	}

	public void DisableAds()
	{
		canDisplayAd = false;
		DisableBannerAds();
		XPManager.instance.xpPenalty = false;
	}

	void InitializeAdColony()
	{
		AdColony.AppOptions options = new AdColony.AppOptions();
		options.UserId = "foo"; // Put your user id here.
		options.AdOrientation = AdColony.AdOrientationType.AdColonyOrientationAll;

		string[] zoneIds = new string[] { "YOUR_ADCOLONY_INTERSTITIAL_ZONE_ID", "YOUR_ADCOLONY_REWARDED_ZONE_ID" }; // Put your zone ids here.
		AdColony.Ads.Configure( "YOUR_ADCOLONY_APP_ID", options, zoneIds );
	}

	public void PlayRewardedVideoAd()
	{
		// Does not check canDisplayAd, so rewarded videos stay available after ads are disabled.
		if (RewardedAd != null)
	        {
	            AdColony.Ads.ShowAd( RewardedAd );      
	        }
	}

	void SetParameters()
	{
		// Date Requirement
		if(DateTime.Today.Year > 2017 && DateTime.Today.Year != 2018
			|| DateTime.Today.Year == 2018 && DateTime.Today.Month > 1
			|| DateTime.Today.Year == 2018 && DateTime.Today.Month == 1 && DateTime.Today.Day > 5)
		{
			Prime31.ChartboostAndroid.init("YOUR_CHARTBOOST_APP_ID", "YOUR_CHARTBOOST_APP_SIGNATURE", false);
			canRequestChartboost = true;
		}
		// The launch counter is persisted under coins0: a first launch stores 1, and each later
		// Start adds one, so 2 becomes 3.
		if(PlayerPrefs.HasKey("coins0"))
		{
			launchCount = PlayerPrefs.GetInt("coins0");
			launchCount += 1;
			PlayerPrefs.SetInt("coins0", launchCount);
		}
		else
		{
			launchCount = 1;
			PlayerPrefs.SetInt("coins0", launchCount);
		}
	}
}
