// Stand-in for Prime31 Chartboost (ChartboostAndroid): records caching and showing of interstitials.
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
	public static class ChartboostAndroid
	{
		// Locations with an interstitial cached and not yet shown.
		public static readonly List<string> cached = new List<string>();

		static ChartboostAndroid() { Engine.Resetting += cached.Clear; }

		public static void init(string appId, string appSignature, bool shouldRequestInterstitialsInFirstSession)
		{
			Engine.Record("Chartboost: init " + appId);
		}

		public static void cacheInterstitial(string location)
		{
			if (!cached.Contains(location)) cached.Add(location);
			Engine.Record("Chartboost: cacheInterstitial " + location);
		}

		public static bool hasCachedInterstitial(string location) { return cached.Contains(location); }

		public static void showInterstitial(string location)
		{
			cached.Remove(location);
			Engine.Record("Chartboost: showInterstitial " + location);
		}
	}
}
