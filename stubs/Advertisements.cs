// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements), which runs only inside the engine: a placement
// is ready once the SDK is initialised; Show logs what it shows and reports the outcome to the caller.
using System;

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

		public static void Initialize(string gameId)
		{
			isInitialized = true;
			Debug.Log("Unity Ads: initialised with game id " + gameId);
		}

		public static bool IsReady() => isInitialized;

		public static bool IsReady(string placementId) => isInitialized;

		public static void Show(string placementId) => Show(placementId, new ShowOptions());

		public static void Show(string placementId, ShowOptions options)
		{
			ShowResult result = IsReady(placementId) ? nextResult : ShowResult.Failed;
			Debug.Log("Unity Ads: show " + placementId + ": " + result);
			options.resultCallback?.Invoke(result);
		}
	}
}
