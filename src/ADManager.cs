/*
 * Shows Unity Ads and Chartboost ads from one instance that survives scene loads, using SDK ids
 * read from GameConstructor. The video methods try a ready Unity Ads placement first and may fall
 * back to Chartboost. The outcome of a rewarded show reaches UnityAdCallback, which runs the two
 * static callbacks stored when that show began. The static nextAdTime spaces non-rewarded videos,
 * and godmode makes the video methods return early.
 */
using ChartboostSDK;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using CyneVik.GameConstructor;
using UnityEngine.Advertisements;

public class AdManager : MonoBehaviour
{
	public delegate void MyCallbackDeligate();
	public static AdManager Instance = null;

	/// <summary>
	/// Each ShowVideoRewarded call overwrites both callbacks, and only UnityAdCallback reads them.
	/// </summary>
	private static MyCallbackDeligate rewardedVideoFinishedCallback;
	private static MyCallbackDeligate rewardedVideoFailedCallback;

	/// <summary>
	/// Earliest Time.time at which a cooldown-checked video may play; a skippable video at
	/// Time.time 30 sets it to 210.
	/// </summary>
	private static float nextAdTime = 0f;
	private static float delayFromLastAd = 180f;

    void Awake()
    {
        if (Instance != null)
        {
            // A later AdManager destroys itself and returns, so Instance keeps the first one.
            DestroyImmediate(gameObject);
            return;
        }
        DontDestroyOnLoad(gameObject);
        Instance = this;
    }

    // Use this for initialization
    void Start()
    {
        Init();
    }

    void Init()
    {
        if (Advertisement.isSupported)
        {
            Advertisement.Initialize(GameConstructor.Instance.unityAdGameId);
        }
        else
        {
            Debug.Log("Unity ad is not Initialized");
        }

        if (!Chartboost.isInitialized())
        {
			Chartboost.CreateWithAppId (GameConstructor.Instance.chartboostAppId, GameConstructor.Instance.chartboostAppSign);
			Chartboost.setAutoCacheAds(true);
            Chartboost.cacheInterstitial(CBLocation.Default);
            Chartboost.cacheMoreApps(CBLocation.MainMenu);
        }
        else
        {
            Debug.Log("Chartboost is already Initialized");
        }
    }

	/// <summary>
	/// Ignores godmode and the cooldown, and leaves nextAdTime unchanged.
	/// </summary>
	public bool showInterstitial()
	{
		if (Chartboost.hasInterstitial (CBLocation.Default)) 
		{
			Chartboost.showInterstitial (CBLocation.Default);
			return true;
		}
		else
		{
			return false;
		}
	}

	public void ShowVideoRewarded()
	{
		if (GameConstructor.Instance.godmode || nextAdTime > Time.time) {
			Debug.Log ("can not show video");
			return;
		}

		// Clearing both callbacks keeps this show from running callbacks left by an earlier
		// two-argument call.
		rewardedVideoFinishedCallback = null;
		rewardedVideoFailedCallback = null;

		if (HasUnityRewardedVideo ()) 
		{
			StartCoroutine (ShowUnityAdRewardedCoroutine());
		}
		else
		{
			// Neither branch sets nextAdTime, so rewarded plays start no cooldown.
			Chartboost.showRewardedVideo (CBLocation.Default);
		}
	}

	/// <summary>
	/// This overload ignores the ad spacing and never falls back to Chartboost; the failed callback
	/// must be non-null when no Unity rewarded video is ready.
	/// </summary>
	public void ShowVideoRewarded(MyCallbackDeligate _rewardedVideoFinishedCallback, MyCallbackDeligate _rewardedVideoFailedCallback)
	{
		if (GameConstructor.Instance.godmode)
			return;
		
		rewardedVideoFinishedCallback = _rewardedVideoFinishedCallback;
		rewardedVideoFailedCallback = _rewardedVideoFailedCallback;

		if (HasUnityRewardedVideo ()) 
		{
			StartCoroutine (ShowUnityAdRewardedCoroutine());
		}
		else
		{
			// Runs before this method returns when no rewarded placement is ready.
			rewardedVideoFailedCallback.Invoke();
		}
	}

	public void ShowVideoSkippableOrFull()
	{
        if(GameConstructor.Instance.godmode || nextAdTime > Time.time) {
            Debug.Log ("can not show video");
            return;
        }
		
		if (HasUnityVideo ()) 
		{
			StartCoroutine (ShowUnityAdSkippableCoroutine());
		}
		else if (Chartboost.hasRewardedVideo (CBLocation.Default)) 
		{
			Chartboost.showRewardedVideo (CBLocation.Default);
		}
		else
		{
			showInterstitial();
		}

		// The cooldown is set even when nothing was shown or the Unity coroutine is still waiting.
		nextAdTime = Time.time + delayFromLastAd;
	}

	IEnumerator ShowUnityAdSkippableCoroutine()
	{
		// Polls every half second until the placement is ready, however long that takes.
		while (!HasUnityVideo())
		{
			yield return new WaitForSeconds (0.5f);
		}
            
		Advertisement.Show("video");

        // Restarts the 180 seconds from the moment the Unity show begins.
        nextAdTime = Time.time + delayFromLastAd;
	}

	public bool HasUnityVideo()
	{
		return Advertisement.isInitialized && Advertisement.IsReady();
	}

	public bool HasUnityRewardedVideo()
	{
		return Advertisement.isInitialized && Advertisement.IsReady("rewardedVideo");
	}

	IEnumerator ShowUnityAdRewardedCoroutine()
	{
		while (!HasUnityRewardedVideo())
		{
			yield return new WaitForSeconds (0.5f);
		}

		ShowOptions options = new ShowOptions ();
		
		options.resultCallback = UnityAdCallback;

		Advertisement.Show("rewardedVideo", options);
	}

	void UnityAdCallback (ShowResult result)
	{
		switch (result)
		{
			case ShowResult.Finished:
				if (rewardedVideoFinishedCallback != null)
				{
					rewardedVideoFinishedCallback.Invoke();
				}
				break;
			
			// A skip runs neither callback.
			case ShowResult.Skipped:
				break;

			case ShowResult.Failed:
				if (rewardedVideoFailedCallback != null)
				{
					rewardedVideoFailedCallback.Invoke();
				}
				break;

		}
	}

	void OnApplicationQuit()
	{
		ShowMoreAppsOrAd ();
	}

	public void ShowMoreAppsOrAd()
	{
		// This fallback is still subject to godmode and the cooldown.
		if (Chartboost.hasMoreApps(CBLocation.MainMenu)) 
		{
			Chartboost.showMoreApps (CBLocation.MainMenu);
		}
		else
		{
			ShowVideoSkippableOrFull ();
		}
	}

}
