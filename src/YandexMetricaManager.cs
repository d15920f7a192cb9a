/*
 * Keeps the first instance across scene loads; later copies destroy themselves in Awake.
 */
using UnityEngine;

public class YandexMetricaManager : MonoBehaviour {
	public static YandexMetricaManager Instance = null;

	void Awake()
	{
		if (Instance != null)
		{
			DestroyImmediate (gameObject);
			return;
		}
		DontDestroyOnLoad (gameObject);
		Instance = this;
	}

}
