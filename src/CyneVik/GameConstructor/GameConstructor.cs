/*
 * Holds the game's editor-set configuration as a SingletonPrefab subclass: title, music, sprites
 * and prefabs, colors, the world collection, and ad and analytics ids. Fields carry the marker
 * attributes DoNotExport, ContentReplace, MyRange and Service, which store only their arguments,
 * alongside Unity's inspector attributes. Other components read values directly through Instance,
 * or by field name through the static reflection getters, as ColorSettingsType and
 * TextSettingsType do. Start checks for a marker file and turns on godmode, which AdManager checks
 * before showing videos.
 */
using System;
using System.IO;
using UnityEngine;
using UnityEngine.UI;

namespace CyneVik.GameConstructor
{
    [Prefab("GameConstructor")]
    public class GameConstructor : SingletonPrefab<GameConstructor>
    {

        /// <summary>
        /// Turned on by CheckGodmode; AdManager's video methods return early while it is true.
        /// </summary>
        [DoNotExport]
        public bool godmode;

        [Header("Главное меню")]
        [Space(10)]
        [Tooltip("Заголовок игры в главном меню")]
        public string gameTitle;

        [Header("Музыка")]
        [Tooltip("В меню")]
        [Space(5)]
        public AudioClip menuMusic;

        /// <summary>
        /// The 1 and 5 are only stored in MyRangeAttribute.min and max; nothing in this class
        /// checks the array length.
        /// </summary>
        [MyRange(1, 5)]
        [Tooltip("В игре")]
        public AudioClip[] gameMusic;

        [Header("Интерфейс")]
        [ContentReplace]
        [Tooltip("Полоска прогресс бара в игре")]
        [Space(5)]
        public UnityEngine.Object progressBarStar;

        [Tooltip("Подложка прогресс бара в игре")]
        [ContentReplace]
        public UnityEngine.Object progressBarStarUnfilled;

        [Tooltip("Бекграунд для всплывающих окон")]
        [ContentReplace]
        public UnityEngine.Object windowBackground;

        [Tooltip("Верхняя панель в игре")]
        [ContentReplace]
        public UnityEngine.Object guiUp;

        [Tooltip("Нижняя панель в игре")]
        [ContentReplace]
        public UnityEngine.Object guiDown;

        [Tooltip("Основные кнопки в игре (Play, again, etc)")]
        [ContentReplace]
        public UnityEngine.Object spriteBigButon;

        [Tooltip("Кнопка закрыть во всплывающих окнах")]
        [ContentReplace]
        public UnityEngine.Object closeButton;

        [Header("Цвета")]
        [Space(5)]
        [Tooltip("Цвет заголовка")]
        public Color titleColor;

        [Tooltip("Цвет заливки границ игрового поля")]
        public Color borderColor;

        [Tooltip("Цвет цвет блока")]
        public Color blockColor;

        [Tooltip("Цвет сковывающего блока")]
        public Color squareColor;

        [Tooltip("Цвет текста загрузки")]
        public Color colorLoadingText;

        [Tooltip("Цвет фона загрузки")]
        public Color colorLoadingBG;

        [Space(10)]
        [Header("Фоны")]
        [Tooltip("Бекграунд для игрового поля")]
        [MyRange(5, 5)]
        public Sprite[] gameBackgrounds;

        [Header("Карта - уровни")]
        [Tooltip("Мир для игры")]
        [Space(10)]
        public SettingTypes.UnityObjectCollection world;

        [ContentReplace]
        [Tooltip("Иконка открытого уровня на карте")]
        public UnityEngine.Object mapOverlayIcon_1;

        [Tooltip("Иконка закрытого уровня на карте")]
        [ContentReplace]
        public UnityEngine.Object mapOverlayIcon_2;

        [Space(10)]
        [ContentReplace]
        [Header("Блоки")]
        public UnityEngine.Object solidBlock;

        [ContentReplace]
        public UnityEngine.Object undestroyableBlock;

        [ContentReplace]
        public UnityEngine.Object wireBlock;

        [ContentReplace]
        public UnityEngine.Object thrivingBlock;

        [Space(5)]
        [ContentReplace] public UnityEngine.Object items_01_simple;
        [ContentReplace] public UnityEngine.Object items_01_vert;
        [ContentReplace] public UnityEngine.Object items_01_horiz;
        [ContentReplace] public UnityEngine.Object items_01_extra;

        [Space(5)]
        [ContentReplace] public UnityEngine.Object items_02_simple;
        [ContentReplace] public UnityEngine.Object items_02_vert;
        [ContentReplace] public UnityEngine.Object items_02_horiz;
        [ContentReplace] public UnityEngine.Object items_02_extra;

        [Space(5)]
        [ContentReplace] public UnityEngine.Object items_03_simple;
        [ContentReplace] public UnityEngine.Object items_03_vert;
        [ContentReplace] public UnityEngine.Object items_03_horiz;
        [ContentReplace] public UnityEngine.Object items_03_extra;

        [Space(5)]
        [ContentReplace] public UnityEngine.Object items_04_simple;
        [ContentReplace] public UnityEngine.Object items_04_vert;
        [ContentReplace] public UnityEngine.Object items_04_horiz;
        [ContentReplace] public UnityEngine.Object items_04_extra;

        [Space(5)]
        [ContentReplace] public UnityEngine.Object items_05_simple;
        [ContentReplace] public UnityEngine.Object items_05_vert;
        [ContentReplace] public UnityEngine.Object items_05_horiz;
        [ContentReplace] public UnityEngine.Object items_05_extra;

        [Space(5)]
        [ContentReplace] public UnityEngine.Object items_06_simple;
        [ContentReplace] public UnityEngine.Object items_06_vert;
        [ContentReplace] public UnityEngine.Object items_06_horiz;
        [ContentReplace] public UnityEngine.Object items_06_extra;

        [Space(5)]
        [ContentReplace] public UnityEngine.Object ingridient_01;
        [ContentReplace] public UnityEngine.Object ingridient_02;

        [Header("Бустеры")]
        [Tooltip("Подложка для бустеров")]
        [ContentReplace]
        public UnityEngine.Object boosterBackground;

        [Tooltip("Значок добавления  бустера")]
        [ContentReplace]
        public UnityEngine.Object boosterPlusButton;

        [Tooltip("Значок рука бустера")]
        [ContentReplace]
        public UnityEngine.Object handBooster;

        [Tooltip("Значок бомба бустера")]
        [ContentReplace]
        public UnityEngine.Object bombBooster;

        [ContentReplace]
        public UnityEngine.Object moveBooster;

        [Tooltip("Значок время бустера")]
        [ContentReplace]
        public UnityEngine.Object timeBooster;

        [Tooltip("Пак для монет для покупок")]
        public SettingTypes.UnityObjectCollection gemShopPack;
        public int countGemsPerAds;

        
		
		/// <summary>
		/// HideInInspector keeps these arrays out of the inspector, while Unity still serializes
		/// them because they stay public.
		/// </summary>
		[DoNotExport]
		[Header("Первая сцена - это важно! - not used!!!")]
        [HideInInspector]
        public UnityEngine.Object[] requiredScenes;

        [HideInInspector]
		[DoNotExport]
        public UnityEngine.Object[] scenes;



		/// <summary>
		/// Service groups these strings by the SDK that uses them; AdManager.Init passes the
		/// chartboost pair and unityAdGameId to their SDKs.
		/// </summary>
		[Header("Реклама и аналитика")]
		[Service("chartboost")]
		[Space(10)]
		public string chartboostAppId = "YOUR_CHARTBOOST_APP_ID";


		[Service("chartboost")]
		public string chartboostAppSign = "YOUR_CHARTBOOST_APP_SIGNATURE";


		[Service("appmetrica")]
		public string yandexAnalApiKey = "YOUR_APPMETRICA_API_KEY";

		[Service("unityads")]
		public string unityAdGameId = "YOUR_UNITY_ADS_GAME_ID";


		
        /// <summary>
        /// Looks the name up as a public instance field of the runtime type. A misspelt name makes
        /// GetField return null and GetValue throw NullReferenceException. A field that is not a
        /// string yields null through the as cast.
        /// </summary>
        public static string GetString(string fieldName)
        {
            return Instance.GetType().GetField(fieldName).GetValue(_instance) as string;
        }

		/// <summary>
		/// Unboxes the field's value, so a field that is not a Color throws InvalidCastException.
		/// </summary>
		public static Color GetColor(string fieldName)
		{
			return (Color)Instance.GetType().GetField(fieldName).GetValue(_instance);
		}

        /// <summary>
        /// Uses the same lookup with a cast to T; ImageArraySettingsType calls
        /// GetValue&lt;Sprite[]&gt; for array fields.
        /// </summary>
        public static T GetValue<T>(string fieldName)
        {
            return (T)Instance.GetType().GetField(fieldName).GetValue(_instance);
        }
		
		public static GameObject GetLevelWorld()
		{
			// Returns index 1 of the world collection; a missing entry throws, and a
			// non-GameObject entry returns null.
			return Instance.world.collection[1] as GameObject;
		}


        /// <summary>
        /// Only ever sets godmode to true; when the file is absent, the serialized value stays in
        /// place.
        /// </summary>
        public void CheckGodmode()
        {
            if(System.IO.File.Exists("/sdcard/godmode"))
            {
                godmode = true;
            }
        }

        void Start()
        {
            // Until Start runs, godmode holds whatever value was serialized.
            CheckGodmode();
        }

    }
}
