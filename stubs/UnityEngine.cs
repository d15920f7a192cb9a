// Stand-in for the Unity engine (UnityEngine, UnityEngine.UI), which can't be had outside Unity: only the
// objects, components and values that the project calls, and a player loop (Engine, the stand-in's own)
// that calls the lifecycle methods by name, as Unity does. Nothing is rendered; Debug.Log writes to stdout.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
	public class Object
	{
		internal bool destroyed;

		public virtual string name { get; set; }

		// A destroyed object equals null and tests false, as in Unity.
		public static implicit operator bool(Object o) => !ReferenceEquals(o, null) && !o.destroyed;
		public static bool operator ==(Object a, Object b) => ReferenceEquals(a, b) || (!a && !b);
		public static bool operator !=(Object a, Object b) => !(a == b);
		public override bool Equals(object other) => other is Object o && this == o;
		public override int GetHashCode() => base.GetHashCode();

		// Copies a prefab, with its components' field values, into the scene; the copies wake at once.
		public static GameObject Instantiate(GameObject original)
		{
			GameObject copy = new GameObject(original.name + "(Clone)");
			foreach (Component component in original.components.Where(c => c is not Transform))
			{
				Component clone = (Component)component.MemberwiseClone();
				clone.gameObject = copy;
				copy.components.Add(clone);
				if (clone is MonoBehaviour behaviour)
				{
					Engine.behaviours.Add(behaviour);
					behaviour.state = 1;
					Engine.Call(behaviour, "Awake");
				}
			}
			return copy;
		}

		public static void DestroyImmediate(Object obj)
		{
			obj.destroyed = true;
			if (obj is GameObject gameObject)
				gameObject.components.ForEach(c => c.destroyed = true);
		}

		// There is only one scene: nothing is unloaded.
		public static void DontDestroyOnLoad(Object target) {}
	}

	public sealed class GameObject : Object
	{
		internal readonly List<Component> components = new List<Component>();

		public bool activeSelf { get; private set; } = true;
		public Transform transform { get; }

		public GameObject(string name)
		{
			this.name = name;
			transform = AddComponent<Transform>();
		}

		// A behaviour added here takes Awake, then Start, at the next frame.
		public T AddComponent<T>() where T : Component, new()
		{
			T component = new T { gameObject = this };
			components.Add(component);
			if (component is MonoBehaviour behaviour)
				Engine.behaviours.Add(behaviour);
			return component;
		}

		public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

		public void SetActive(bool value) => activeSelf = value;
	}

	public class Component : Object
	{
		public GameObject gameObject { get; internal set; }
		public Transform transform => gameObject.transform;
		public override string name { get => gameObject.name; set => gameObject.name = value; }

		public T GetComponent<T>() => gameObject.GetComponent<T>();

		// The object itself included; inactive objects and their children skipped.
		public T[] GetComponentsInChildren<T>()
		{
			List<T> found = new List<T>();
			Collect(gameObject, found);
			return found.ToArray();
		}

		static void Collect<T>(GameObject gameObject, List<T> found)
		{
			if (!gameObject.activeSelf)
				return;
			found.AddRange(gameObject.components.OfType<T>());
			foreach (Transform child in gameObject.transform)
				Collect(child.gameObject, found);
		}
	}

	public class Transform : Component, IEnumerable
	{
		readonly List<Transform> children = new List<Transform>();

		public void SetParent(Transform parent) => parent.children.Add(this);

		public IEnumerator GetEnumerator() => children.GetEnumerator();
	}

	public class MonoBehaviour : Component
	{
		// 0: added, 1: awake, 2: started.
		internal int state;

		public void StartCoroutine(IEnumerator routine) => Engine.Resume(this, routine);
	}

	public struct Color
	{
		public float r, g, b, a;

		public Color(float r, float g, float b, float a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static implicit operator Color32(Color c) => new Color32(Byte(c.r), Byte(c.g), Byte(c.b), Byte(c.a));

		static byte Byte(float value) => (byte)Math.Round(Math.Clamp(value, 0f, 1f) * 255f);
	}

	public struct Color32
	{
		public byte r, g, b, a;

		public Color32(byte r, byte g, byte b, byte a)
		{
			this.r = r; this.g = g; this.b = b; this.a = a;
		}

		public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
	}

	public class Sprite : Object {}
	public class Texture : Object {}
	public class AudioClip : Object {}

	public class SpriteRenderer : Component
	{
		public Color color;
	}

	public enum KeyCode { None, Return, Escape, Space }

	public static class Debug
	{
		public static void Log(object message) => Console.WriteLine(message);
	}

	public static class Time
	{
		public static float time { get; internal set; }
	}

	public static class Input
	{
		internal static KeyCode[] keys = {};

		public static bool GetKeyDown(KeyCode key) => keys.Contains(key);
	}

	public class WaitForSeconds
	{
		internal readonly float seconds;

		public WaitForSeconds(float seconds) => this.seconds = seconds;
	}

	public static class Random
	{
		public static int Range(int min, int max) => System.Random.Shared.Next(min, max);
	}

	public static class Resources
	{
		internal static readonly Dictionary<string, Object> assets = new Dictionary<string, Object>();

		public static T Load<T>(string path) where T : Object => assets.GetValueOrDefault(path) as T;
	}

	public static class Application
	{
		public static void Quit()
		{
			foreach (MonoBehaviour behaviour in Engine.behaviours.ToArray())
				if (behaviour)
					Engine.Call(behaviour, "OnApplicationQuit");
		}
	}

	public class HeaderAttribute : Attribute { public HeaderAttribute(string header) {} }
	public class SpaceAttribute : Attribute { public SpaceAttribute(float height) {} }
	public class TooltipAttribute : Attribute { public TooltipAttribute(string tooltip) {} }
	public class HideInInspectorAttribute : Attribute {}

	/// <summary>
	/// The stand-in's own calls, for the host and the tests: the asset database and the player loop.
	/// </summary>
	public static class Engine
	{
		internal static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
		static readonly List<(MonoBehaviour owner, IEnumerator routine, float at)> routines = new List<(MonoBehaviour, IEnumerator, float)>();

		// Registers an asset under a Resources path; a GameObject so registered is a prefab and takes no lifecycle calls.
		public static void AddAsset(string path, Object asset)
		{
			Resources.assets[path] = asset;
			behaviours.RemoveAll(b => b.gameObject == asset);
		}

		// One frame: the clock advances by its length and the keys are those pressed in it.
		public static void Frame(float seconds, params KeyCode[] keys)
		{
			Time.time += seconds;
			Input.keys = keys;
			var due = routines.FindAll(r => r.at <= Time.time);
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b && b.state == 0) { b.state = 1; Call(b, "Awake"); }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b && b.state == 1) { b.state = 2; Call(b, "Start"); }
			foreach (MonoBehaviour b in behaviours.ToArray())
				if (b && b.state == 2) Call(b, "Update");
			foreach (var r in due)
			{
				routines.Remove(r);
				if (r.owner)
					Resume(r.owner, r.routine);
			}
		}

		// Destroys the scene, forgets the assets and sets the ad SDKs' stand-ins back; the clock runs on.
		public static void Reset()
		{
			behaviours.ForEach(b => Object.DestroyImmediate(b.gameObject));
			behaviours.Clear();
			routines.Clear();
			Resources.assets.Clear();
			Advertisements.Advertisement.isSupported = true;
			Advertisements.Advertisement.isInitialized = false;
			Advertisements.Advertisement.nextResult = Advertisements.ShowResult.Finished;
			Advertisements.Advertisement.notReady.Clear();
			ChartboostSDK.Chartboost.initialized = ChartboostSDK.Chartboost.autoCache = false;
			ChartboostSDK.Chartboost.cached.Clear();
		}

		internal static void Resume(MonoBehaviour owner, IEnumerator routine)
		{
			if (routine.MoveNext())
				routines.Add((owner, routine, Time.time + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
		}

		internal static void Call(MonoBehaviour behaviour, string method) => behaviour.GetType()
			.GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)
			?.Invoke(behaviour, null);
	}
}

namespace UnityEngine.UI
{
	public class Text : Component
	{
		public string text;
		public Color color;
	}

	public class Image : Component
	{
		public Sprite sprite;
	}
}
