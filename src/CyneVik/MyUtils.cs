/*
 * Static helpers that convert colors to and from six-digit hex strings and find descendants of a
 * GameObject by exact or prefix name.
 */
using UnityEngine;

namespace CyneVik
{
	public class MyUtils 
	{
		public static string ColorToHex(Color32 color)
		{
			// Alpha is dropped: (255, 128, 0, any) gives "#FF8000".
			string hex = "#" + 
				color.r.ToString("X2") + 
				color.g.ToString("X2") + 
				color.b.ToString("X2");
			return hex;
		}
		
		public static Color HexToColor(string hex)
		{
			int startIndex = 0;
			if (hex.StartsWith("#"))
			{
				startIndex = 1;
			}
			// "#FF8000" sets startIndex to 1 and parses FF, 80 and 00. Alpha is always 255, and a
			// shorter string throws ArgumentOutOfRangeException.
			byte r = byte.Parse(hex.Substring(startIndex, 2), System.Globalization.NumberStyles.HexNumber);
			byte g = byte.Parse(hex.Substring(2 + startIndex, 2), System.Globalization.NumberStyles.HexNumber);
			byte b = byte.Parse(hex.Substring(4 + startIndex, 2), System.Globalization.NumberStyles.HexNumber);
			
			return new Color32(r, g, b, 255);
		}

		public static GameObject GetChildGameObject(GameObject fromGameObject, string withName) 
		{
			// Includes fromGameObject itself and, by default, skips inactive children.
			Transform[] ts = fromGameObject.transform.GetComponentsInChildren<Transform>();
			foreach (Transform t in ts) 
			{
				if (t.gameObject.name == withName)
				{
					return t.gameObject;
				}
			}
			return null;
		}

		public static Transform FindByNameStarts(Transform parent, string nameStarts)
		{
			// Checks each node before its children, depth first, so the first prefix match in that
			// order wins.
			if(parent.name.StartsWith(nameStarts))
			{
				return parent;
			}
			else
			{
				foreach(Transform child in parent)
				{
					Transform t = FindByNameStarts(child, nameStarts);
					if(t != null)
					{
						return t;
					}
				}
			}
			return null;
		}
	}
}
