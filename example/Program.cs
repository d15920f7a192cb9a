// The start: does the engine's part through the stand-ins in stubs/. It registers the GameConstructor prefab,
// builds the first scene and runs one frame of one second for each line of standard input, whose words are
// the keys pressed in it (KeyCode names, such as Escape); at the end of input the application quits.
using System;
using CyneVik;
using CyneVik.GameConstructor;
using CyneVik.GameConstructor.SettingTypes;
using UnityEngine;
using UnityEngine.UI;

GameObject prefab = new GameObject("GameConstructor");
GameConstructor settings = prefab.AddComponent<GameConstructor>();
settings.gameTitle = "Example Game";
settings.titleColor = MyUtils.HexToColor("#FF8000");
settings.gameBackgrounds = new Sprite[5];
for (int i = 0; i < settings.gameBackgrounds.Length; i++)
	settings.gameBackgrounds[i] = new Sprite { name = "background " + (i + 1) };
Engine.AddAsset("Prefabs/GameConstructor", prefab);

GameObject ads = new GameObject("AdManager");
ads.AddComponent<AdManager>();
ads.AddComponent<ShowAdOnExit>();
new GameObject("YandexMetricaManager").AddComponent<YandexMetricaManager>();
GameObject title = new GameObject("Title");
Text text = title.AddComponent<Text>();
title.AddComponent<TextSettingsType>().fieldName = "gameTitle";
title.AddComponent<ColorSettingsType>().fieldName = "titleColor";
GameObject background = new GameObject("Background");
Image image = background.AddComponent<Image>();
background.AddComponent<RandomBackground>();

for (int frame = 1; Console.ReadLine() is string line; frame++)
{
	Engine.Frame(1f, Array.ConvertAll(line.Split(' ', StringSplitOptions.RemoveEmptyEntries), Enum.Parse<KeyCode>));
	if (frame == 1)
		Console.WriteLine("Title: \"" + text.text + "\" in " + MyUtils.ColorToHex(text.color) + "; background: " + image.sprite.name);
}
Application.Quit();
