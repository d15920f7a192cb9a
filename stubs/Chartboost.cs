// Stand-in for the Chartboost SDK (ChartboostSDK), which runs only on a device: an ad is cached at a location,
// and showing it logs it and uses it up; with auto-cache on, a shown ad is cached again.
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		public static readonly CBLocation MainMenu = new CBLocation("MainMenu");

		readonly string name;

		CBLocation(string name) => this.name = name;

		public override string ToString() => name;
	}

	public static class Chartboost
	{
		/// <summary>
		/// Auto-cache starts off here; the real SDK has it on by default.
		/// </summary>
		internal static bool initialized, autoCache;
		internal static readonly HashSet<string> cached = new HashSet<string>();

		public static void CreateWithAppId(string appId, string appSignature)
		{
			initialized = true;
			Debug.Log("Chartboost: created with app id " + appId + " and signature " + appSignature);
		}

		public static bool isInitialized() => initialized;

		public static void setAutoCacheAds(bool autoCacheAds) => autoCache = autoCacheAds;

		public static void cacheInterstitial(CBLocation location) => cached.Add("interstitial at " + location);
		public static void cacheRewardedVideo(CBLocation location) => cached.Add("rewarded video at " + location);
		public static void cacheMoreApps(CBLocation location) => cached.Add("more apps at " + location);

		public static bool hasInterstitial(CBLocation location) => cached.Contains("interstitial at " + location);
		public static bool hasRewardedVideo(CBLocation location) => cached.Contains("rewarded video at " + location);
		public static bool hasMoreApps(CBLocation location) => cached.Contains("more apps at " + location);

		public static void showInterstitial(CBLocation location) => Show("interstitial at " + location);
		public static void showRewardedVideo(CBLocation location) => Show("rewarded video at " + location);
		public static void showMoreApps(CBLocation location) => Show("more apps at " + location);

		static void Show(string ad)
		{
			if (!cached.Remove(ad))
			{
				Debug.Log("Chartboost: no " + ad + " cached");
				return;
			}
			Debug.Log("Chartboost: show " + ad);
			if (autoCache)
				cached.Add(ad);
		}
	}
}
