/*
 * Forwards Show to AdManager.Instance.ShowMoreAppsOrAd without checks of its own.
 */
using UnityEngine;

public class ShowMoreAppsOrAd : MonoBehaviour {

	public void Show()
	{
		AdManager.Instance.ShowMoreAppsOrAd();
	}
}
