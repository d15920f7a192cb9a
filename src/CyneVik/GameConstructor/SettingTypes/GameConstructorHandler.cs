/*
 * Copies GameConstructor values, looked up by the fieldName set in the inspector, into a sibling
 * SpriteRenderer, Text or Image when the object wakes, and picks a random background in Start.
 * UnityObjectCollection wraps an object array whose positions carry meaning: 0 for id and icon, 1
 * for texture.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class ColorSettingsType : MonoBehaviour {

	public string fieldName;
	
	void Awake () {
		SpriteRenderer spriteRenderer = GetComponent<SpriteRenderer>();
		if (spriteRenderer)
		{
			spriteRenderer.color = CyneVik.GameConstructor.GameConstructor.GetColor (fieldName);
		}
		Text text = GetComponent<Text>();
		if (text)
		{
			text.color = CyneVik.GameConstructor.GameConstructor.GetColor (fieldName);
		}
	}
}

public class ImageArraySettingsType : MonoBehaviour {

	public string fieldName;
	// Use this for initialization
	void Awake () {
		Image image = GetComponent<Image>();
		if (image)
		{
			// Takes element 0 only; an empty array throws.
			image.sprite = CyneVik.GameConstructor.GameConstructor.GetValue<Sprite[]>(fieldName)[0];
		}
	}
}

public class RandomBackground : MonoBehaviour {

	void Start () {
		Image image = GetComponent<Image>();
		if (image)
		{
			Sprite[] backgrounds = CyneVik.GameConstructor.GameConstructor.Instance.gameBackgrounds;
			// Integer Random.Range excludes the max, so 5 backgrounds give indices 0 to 4.
			image.sprite = backgrounds[UnityEngine.Random.Range(0, backgrounds.Length)];
		}
	}
}

namespace CyneVik.GameConstructor.SettingTypes
{
	public class TextSettingsType : MonoBehaviour {
		
		public string fieldName;
		
		void Awake () {
			// Throws if the object has no Text component.
			GetComponent<Text>().text = GameConstructor.GetString (fieldName);
		}
	}

    [Serializable]
	public class UnityObjectCollection
	{
		public UnityEngine.Object[] collection;


        public string GetId() {
            return collection[0].name;
        }
		
		[Obsolete("Use GetId instead.")]
		public string GetName()
		{
			return collection[0].name;
		}
		
		public Sprite GetIcon()
		{
			return collection[0] as Sprite;
		}

		public Texture GetTexture()
		{
			return collection[1] as Texture;
		}
	}
	
}
