// Stand-in for the AdColony SDK (Ads, AppOptions, AdOptions, InterstitialAd, AdOrientationType): fills requests at once, records shows.
using System;
using UnityEngine;

namespace AdColony
{
	public enum AdOrientationType { AdColonyOrientationAll }

	public class AppOptions
	{
		public string UserId;
		public AdOrientationType AdOrientation;
	}

	public class AdOptions
	{
		public bool ShowPrePopup;
		public bool ShowPostPopup;
	}

	public class InterstitialAd
	{
		public string ZoneId;
		// Requested with AdOptions: the rewarded zone.
		internal bool rewarded;
		internal bool shown;
	}

	public static class Ads
	{
		public static event Action<InterstitialAd> OnRequestInterstitial;
		public static event Action<InterstitialAd> OnOpened;
		public static event Action<string, bool, string, int> OnRewardGranted;

		static Ads() { UnityEngine.Engine.Resetting += () => { OnRequestInterstitial = null; OnOpened = null; OnRewardGranted = null; }; }

		public static void Configure(string appId, AppOptions appOptions, string[] zoneIds)
		{
			Engine.Record("AdColony: configure " + appId + " zones " + string.Join(",", zoneIds));
		}

		public static void RequestInterstitialAd(string zoneId, AdOptions adOptions)
		{
			Engine.Record("AdColony: requestInterstitialAd " + zoneId);
			if (OnRequestInterstitial != null) OnRequestInterstitial(new InterstitialAd { ZoneId = zoneId, rewarded = adOptions != null });
		}

		// An ad plays once; a rewarded one grants its reward when it has played.
		public static void ShowAd(InterstitialAd ad)
		{
			if (ad.shown) { Engine.Record("AdColony: ad already shown " + ad.ZoneId); return; }
			ad.shown = true;
			Engine.Record("AdColony: showAd " + ad.ZoneId);
			if (OnOpened != null) OnOpened(ad);
			if (ad.rewarded && OnRewardGranted != null) OnRewardGranted(ad.ZoneId, true, "reward", 1);
		}
	}
}
