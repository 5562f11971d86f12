// The start: plays the host's part and no more. It runs the settings server replacement where
// RALVENIXGameConstants.dynamicDataLink points, opens the first scene of src/Scenes.txt the way Unity
// loads it, then takes one user action a line from standard input (back, click NAME, wait SECONDS) and
// runs frames until Application.Quit or the end of input.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

public static class Program
{
	public static int Main(string[] args)
	{
		Host.Reset();
		Host.persistentDataPath = Path.GetFullPath(args.Length > 0 ? args[0] : "save");
		using SettingsServer server = SettingsServer.Start(new Uri(RALVENIXGameConstants.dynamicDataLink).Port);
		BuildIntro();
		Host.Frame();
		string line;
		while (!Host.quit && (line = Console.ReadLine()) != null)
		{
			string[] words = line.Trim().Split(new[] { ' ' }, 2);
			if (words[0] == "back") { Host.PressKey(KeyCode.Escape); Host.Frame(); }
			else if (words[0] == "click" && words.Length == 2) { Click(words[1]); Host.Frame(); }
			else if (words[0] == "wait" && words.Length == 2) Wait(float.Parse(words[1], CultureInfo.InvariantCulture));
			else if (words[0] != "") Console.WriteLine("Actions: back | click NAME | wait SECONDS");
		}
		// The user leaving the game: Android keeps the prefs, as Unity saves them when the player closes.
		PlayerPrefs.Save();
		return 0;
	}

	// Frames at 30 a second in real time, as the device runs them, so that downloads arrive meanwhile.
	static void Wait(float seconds)
	{
		for (int i = 0; i < (int)Math.Ceiling(seconds / Host.FrameTime - 1e-3) && !Host.quit; i++)
		{
			Host.Frame();
			System.Threading.Thread.Sleep((int)(Host.FrameTime * 1000));
		}
	}

	// The handler wired to the active, interactable button of that name.
	public static void Click(string name)
	{
		GameObject go = GameObject.Find(name);
		Button button = go == null ? null : go.GetComponent<Button>();
		if (button == null || !button.interactable) Console.WriteLine("No button to click: " + name);
		else button.onClick.Invoke();
	}

	static GameObject Make(string name, Transform parent, bool active)
	{
		GameObject go = new GameObject(name);
		go.SetActive(active);
		if (parent != null) go.transform.SetParent(parent, false);
		return go;
	}

	static void MakeButton(string name, Transform parent, UnityAction handler)
	{
		Make(name, parent, true).AddComponent<Button>().onClick.AddListener(handler);
	}

	// The persistent objects the game expects from its first scene: analytics, dates, level loading with the
	// cars catalogue (CarProperties keeps itself through the level loader's object), remote settings,
	// promo images, store prices and the back key.
	public static void BuildPersistentObjects()
	{
		Make("GAv4", null, true).AddComponent<GoogleAnalyticsV4>();
		Make("DateMaster", null, true).AddComponent<DateMaster>();
		GameObject levelData = Make("LevelDataManager", null, true);
		levelData.AddComponent<LevelDataManager>();
		GameObject catalogue = Make("CarProperties", levelData.transform, false);
		catalogue.AddComponent<CarProperties>().Cars = Catalogue();
		catalogue.SetActive(true);
		Make("RALVENIXDynamic", null, true).AddComponent<RALVENIXDynamic>();
		Make("YoYoCaching", null, true).AddComponent<RALVENIXYoYocaching>();
		Make("G2WIAPHelper", null, true).AddComponent<G2WIAPHelper>();
		Make("BackButtonHelper", null, true).AddComponent<RALVENIXBackButtonHelper>();
	}

	// The cars as the inspector lists them, in garage order: the first is owned from the start, the blueprint
	// cars are won with blueprints, the others bought with coins; each but the last can be bought in the store.
	static _CarProperties[] Catalogue()
	{
		string[] names = { "AstonMartinAMRB", "AstonMartinDP100", "BMW_i8", "Chevrolet_FNR", "Ferrari512SM", "HondaFCEV",
			"Infinity_gran_turismo", "Lamborghini_egoista", "MercedesBenzVisionTokyo", "Mersedes_biome", "Nissan_2020",
			"Renault_Alpine_Vision_Gran_Turismo", "RenaultCoupeC", "ToyotaFcv" };
		string[] ids = { RALVENIXGameConstants.IAP_AstonMartinAMRB, RALVENIXGameConstants.IAP_Aston_Martin_DP100, RALVENIXGameConstants.IAP_BMWi8,
			RALVENIXGameConstants.IAP_Chevrolet, RALVENIXGameConstants.IAP_Ferrari512SM, RALVENIXGameConstants.IAP_HondaFCEV,
			RALVENIXGameConstants.IAP_Infinity_Turismo, RALVENIXGameConstants.IAP_Egoista_Lamborghini, RALVENIXGameConstants.IAP_Vision_Tokyo,
			RALVENIXGameConstants.IAP_Mersedes_Ben, RALVENIXGameConstants.IAP_Nissan_2020, RALVENIXGameConstants.IAP_Renault_Gran_Turismo,
			RALVENIXGameConstants.IAP_Renault_Coupe_C, null };
		string[] blueprintCars = { "BMW_i8", "Lamborghini_egoista", "Mersedes_biome", "Renault_Alpine_Vision_Gran_Turismo" };
		_CarProperties[] cars = new _CarProperties[names.Length];
		for (int i = 0; i < names.Length; i++)
		{
			bool blueprints = Array.IndexOf(blueprintCars, names[i]) >= 0;
			cars[i] = new _CarProperties { _CarName = names[i], _IsCarUnlocked = i == 0, _UnlockByBluePrints = blueprints,
				_UnlockByCoin = i > 0 && !blueprints, _UnlockByIAP = i > 0 && ids[i] != null, _IAP_id = ids[i],
				_CarNumbInGarage = i + 1, _Health = 3 + i % 4, _Speed = 120 + 5 * i };
		}
		return cars;
	}

	// The Intro scene: the persistent objects, then the title screen with its exit popup and first-time
	// intro panel (holding the character select), and the push helper.
	public static void BuildIntro()
	{
		BuildPersistentObjects();
		GameObject root = Make("Intro", null, false);
		Intro intro = root.AddComponent<Intro>();
		intro.exitGamePanel = Make("ExitGamePanel", root.transform, false);
		MakeButton("ExitGameYes", intro.exitGamePanel.transform, intro.ExitGameYes);
		MakeButton("ExitGameNo", intro.exitGamePanel.transform, intro.ExitGameNo);
		MakeButton("StaticExitAd", intro.exitGamePanel.transform, intro.StaticExitAd);
		intro.gameItroPanel = Make("GameIntroPanel", root.transform, false);
		intro.CharacterSelectPanel = Make("CharacterSelectPanel", intro.gameItroPanel.transform, true);
		MakeButton("CharacterSelectContinue", intro.CharacterSelectPanel.transform, intro.CharacterSelectContinue);
		intro.driveNowText = Make("DriveNowText", intro.gameItroPanel.transform, true).AddComponent<RectTransform>();
		MakeButton("GotoLevelSelect", intro.gameItroPanel.transform, intro.GotoLevelSelect);
		MakeButton("TapToContinue", root.transform, intro.TapToContinue);
		Make("G2WPNSAndroid", root.transform, true).AddComponent<G2WPNSAndroid>();

		root.SetActive(true);
	}
}
