using System;
using UnityEngine;

/// <summary>
/// A component that is loaded on first use from the prefab its class's Prefab attribute names.
/// </summary>
public class SingletonPrefab<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T _instance;

    // Loads the prefab from Resources/Prefabs again once the instance has been destroyed.
    public static T Instance
    {
        get
        {
            if (_instance == null)
            {
                PrefabAttribute prefab = (PrefabAttribute)Attribute.GetCustomAttribute(typeof(T), typeof(PrefabAttribute));
                GameObject gameObject = Instantiate(Resources.Load<GameObject>("Prefabs/" + (prefab?.Name ?? typeof(T).Name)));
                _instance = gameObject.GetComponent<T>();
                DontDestroyOnLoad(gameObject);
            }
            return _instance;
        }
    }
}
