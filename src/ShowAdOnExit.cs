using UnityEngine;

/// <summary>
/// Escape maps to the Android back button.
/// </summary>
public class ShowAdOnExit : MonoBehaviour {

	void Update () {
		// If "back" was pressed...
		if (Input.GetKeyDown(KeyCode.Escape))
		{
			AdManager.Instance.ShowMoreAppsOrAd();
		}
	}

}
