// Stand-in for Prime31 AdMob (AdMobAndroid, AdMobAndroidAd, AdMobAdPlacement): records banners and interstitials.
using UnityEngine;

public enum AdMobAndroidAd { smartBanner }

public enum AdMobAdPlacement { BottomCenter }

namespace Prime31
{
	public static class AdMobAndroid
	{
		// Unit id of the banner on screen and of the loaded interstitial; null when none.
		public static string banner;
		public static string interstitial;

		static AdMobAndroid() { Engine.Resetting += () => { banner = null; interstitial = null; }; }

		public static void createBanner(string adUnitId, AdMobAndroidAd type, AdMobAdPlacement placement)
		{
			banner = adUnitId;
			Engine.Record("AdMob: createBanner " + type + " " + placement + " " + adUnitId);
		}

		public static void destroyBanner()
		{
			banner = null;
			Engine.Record("AdMob: destroyBanner");
		}

		public static void requestInterstitial(string adUnitId)
		{
			interstitial = adUnitId;
			Engine.Record("AdMob: requestInterstitial " + adUnitId);
		}

		public static bool isInterstitialReady() { return interstitial != null; }

		// Showing uses up the loaded interstitial.
		public static void displayInterstitial()
		{
			Engine.Record("AdMob: displayInterstitial " + interstitial);
			interstitial = null;
		}
	}
}
