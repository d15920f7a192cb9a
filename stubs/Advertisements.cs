// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), which runs only inside the engine: a placement
// is ready once the SDK is initialised, unless held back in notReady; Show logs what it shows and reports the
// outcome to the caller.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static bool isSupported = true;
		public static bool isInitialized;
		/// <summary>
		/// The stand-in's own: the outcome that a show of a ready placement reports.
		/// </summary>
		public static ShowResult nextResult = ShowResult.Finished;
		/// <summary>
		/// The stand-in's own: placements that are not ready although the SDK is initialised.
		/// </summary>
		public static readonly HashSet<string> notReady = new HashSet<string>();

		public static void Initialize(string gameId)
		{
			isInitialized = true;
			Debug.Log("Unity Ads: initialised with game id " + gameId);
		}

		public static bool IsReady() => IsReady("video");

		public static bool IsReady(string placementId) => isInitialized && !notReady.Contains(placementId);

		public static void Show(string placementId) => Show(placementId, new ShowOptions());

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = IsReady(placementId) ? nextResult : ShowResult.Failed;
			Debug.Log("Unity Ads: show " + placementId + ": " + result);
			options.resultCallback?.Invoke(result);
		}
	}
}
