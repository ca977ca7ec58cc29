using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityPlayer
{
	/// <summary>
	/// The player's scene table: for each scene, which game scripts sit on which named objects.
	/// Only what the game's own lookups imply; everything else is a blank placeholder (see README).
	/// </summary>
	public static partial class Scenes
	{
		public static readonly Dictionary<string, Action> table = new Dictionary<string, Action>
		{
			["Game"] = Game,
			["ChooseLevel"] = ChooseLevel,
			["NewProductImage"] = NewProductImage,
			["Intro"] = () => { Place("Canvas/Intro", typeof(mobile_intro)); Place("Canvas/newProduct", typeof(mobile_enlarge_single_item)); },
			["ChooseGameMode"] = () => Place("Canvas/ChooseGameMode", typeof(mobile_choose_game_mode)),
			["ChooseTrafficPattern"] = () => Place("Canvas/ChooseTrafficPattern", typeof(mobile_choose_traffic_pattern)),
			["HighScores"] = () => Place("Canvas/HighScores", typeof(mobile_highScores)),
			["LocalHighScores"] = () => Place("Canvas/LocalHighScores", typeof(mobile_localHighScores)),
			["Settings"] = () => Place("Canvas/Settings", typeof(mobile_settings_start)),
			["Tutorial"] = () => Place("Canvas/Tutorial", typeof(mobile_tutorial)),
			["Instructions1"] = () => Place("Canvas/Instructions1", typeof(mobile_instructions1)),
			["Instructions2"] = () => Place("Canvas/Instructions2", typeof(mobile_instructions2)),
			["Instructions3"] = () => Place("Canvas/Instructions3", typeof(mobile_instructions3)),
			["Instructions4"] = () => Place("Canvas/Instructions4", typeof(mobile_instructions4)),
		};

		public static bool Build(string name)
		{
			if (!table.TryGetValue(name, out var build)) return false;
			build();
			return true;
		}

		static GameObject Make(string name, Transform parent = null, params Type[] components)
		{
			var g = new GameObject(name, components);
			if (parent != null) g.transform.SetParent(parent, false);
			return g;
		}

		// Scripts on a blank placeholder at a path (a UI screen whose children are art).
		static GameObject Place(string path, params Type[] components)
		{
			var g = GameObject.Find(path);
			foreach (var t in components) g.AddComponent(t);
			return g;
		}

		static Camera MainCamera(string name, bool enabled, params Type[] components)
		{
			var g = Make(name, null, components);
			g.tag = "MainCamera";
			var camera = g.AddComponent<Camera>();
			camera.enabled = enabled;
			return camera;
		}

		// The game scene: Main, the airport script (KingstonJamaica, for every airport) with the scripts it
		// looks up on its own object, the tower, threshold and overhead cameras, and the ambient scripts.
		static void Game()
		{
			Make("main", null, typeof(Main));
			var towerCam = MainCamera("TowerCam", true, typeof(AudioSource), typeof(Sounds));
			var thresholdCam = MainCamera("ThresholdCam", false);
			var godCam = MainCamera("GodCam", false);
			var airportObject = Make("Airport", null, typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource),
				typeof(Sounds), typeof(clickScript), typeof(AircraftPanel), typeof(KingstonJamaica));
			if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire) airportObject.AddComponent<ForestFire>();
			var airport = airportObject.GetComponent<KingstonJamaica>();
			airport.cam1 = towerCam;
			airport.cam2 = thresholdCam;
			airport.cam3 = godCam;
			airport.towerCam = towerCam.gameObject;
			airport.thresholdCam = thresholdCam.gameObject;
			airport.skyCam = godCam.gameObject;
			airport.settings = GameObject.Find("UI/Panels/Settings");
			airport.popupGameOver = GameObject.Find("UI/Panels/PopupGameOver");
			airport.counterCanvas = GameObject.Find("UI/Panels/Counter");
			airport.trafficRateDisplay = GameObject.Find("UI/Panels/Traffic Rate");
			airport.achievementNotification = Place("UI/Panels/achievementNotification", typeof(AchievementNotification)).GetComponent<AchievementNotification>();
			Place("UI", typeof(mobile_scenes_UI));
			Place("UI/Panels/Settings/Panel", typeof(mobile_settings_start));

			Make("Car", null, typeof(CarMovement));
			Make("Car2", null, typeof(CarMovement2));
			Make("Car3", null, typeof(CarMovement3));
			Make("Car4", null, typeof(CarMovement4));
			Make("Engine", null, typeof(SpinEngines));
			Make("EngineY", null, typeof(SpinEnginesY));
			Make("Line", null, typeof(LineRenderer), typeof(DrawLine));
			var audience = Make("Audience", null, typeof(Audience));
			for (int i = 0; i < 3; i++) Make("Person" + i, audience.transform, typeof(Animation));
		}
	}
}
