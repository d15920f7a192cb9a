/*
 * Stores arrays of alternative assets for GameConstructor's asset fields on an ordinary component,
 * with no logic of its own. Each field shares its name with a GameConstructor field. Most hold an
 * array of that field's type, so one slot can offer several choices. Colors, strings,
 * countGemsPerAds, godmode and the scene arrays have no counterpart here.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace CyneVik.GameConstructor
{
	public class GameConstructorValues : MonoBehaviour {
		/// <summary>
		/// An array here, where GameConstructor holds a single AudioClip.
		/// </summary>
		public AudioClip[] menuMusic;
		/// <summary>
		/// gameMusic and gameBackgrounds keep GameConstructor's own array type rather than adding a
		/// level.
		/// </summary>
		public AudioClip[] gameMusic;
		public Sprite[] gameBackgrounds;
		public UnityEngine.Object[] windowBackground;
		public UnityEngine.Object[] spriteBigButon;
		public UnityEngine.Object[] closeButton;
		/// <summary>
		/// An array of UnityObjectCollection, each of which is itself an array of objects.
		/// </summary>
		public SettingTypes.UnityObjectCollection[] world;
		public UnityEngine.Object[] mapOverlayIcon_1;
		public UnityEngine.Object[] mapOverlayIcon_2;
		public UnityEngine.Object[] solidBlock;
		public UnityEngine.Object[] undestroyableBlock;
		public UnityEngine.Object[] wireBlock;
		public UnityEngine.Object[] thrivingBlock;

		public UnityEngine.Object[] items_01_simple;
		public UnityEngine.Object[] items_01_vert;
		public UnityEngine.Object[] items_01_horiz;
		public UnityEngine.Object[] items_01_extra;

		public UnityEngine.Object[] items_02_simple;
		public UnityEngine.Object[] items_02_vert;
		public UnityEngine.Object[] items_02_horiz;
		public UnityEngine.Object[] items_02_extra;

		public UnityEngine.Object[] items_03_simple;
		public UnityEngine.Object[] items_03_vert;
		public UnityEngine.Object[] items_03_horiz;
		public UnityEngine.Object[] items_03_extra;

		public UnityEngine.Object[] items_04_simple;
		public UnityEngine.Object[] items_04_vert;
		public UnityEngine.Object[] items_04_horiz;
		public UnityEngine.Object[] items_04_extra;

		public UnityEngine.Object[] items_05_simple;
		public UnityEngine.Object[] items_05_vert;
		public UnityEngine.Object[] items_05_horiz;
		public UnityEngine.Object[] items_05_extra;

		public UnityEngine.Object[] items_06_simple;
		public UnityEngine.Object[] items_06_vert;
		public UnityEngine.Object[] items_06_horiz;
		public UnityEngine.Object[] items_06_extra;

		public UnityEngine.Object[] ingridient_01;
		public UnityEngine.Object[] ingridient_02;
		public UnityEngine.Object[] progressBarStar;
		public UnityEngine.Object[] progressBarStarUnfilled;
		public UnityEngine.Object[] guiUp;
		public UnityEngine.Object[] guiDown;
		public UnityEngine.Object[] boosterBackground;
		public UnityEngine.Object[] boosterPlusButton;
		public UnityEngine.Object[] handBooster;
		public UnityEngine.Object[] bombBooster;
		public UnityEngine.Object[] moveBooster;
		public UnityEngine.Object[] timeBooster;

		/// <summary>
		/// Same shape as world: one UnityObjectCollection per entry.
		/// </summary>
		public SettingTypes.UnityObjectCollection[] gemShopPack;
	}
}
