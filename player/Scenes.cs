using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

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

		// A camera the player looks through, turned by a drag (CameraScriptSky).
		static Camera MainCamera(string name, Transform parent, bool enabled, params Type[] components)
		{
			var g = Make(name, parent, components);
			g.tag = "MainCamera";
			var camera = g.AddComponent<Camera>();
			camera.enabled = enabled;
			g.AddComponent<CameraScriptSky>();
			return camera;
		}

		// A prefab (blank but for the scripts given, on children at the paths given): it sits under the
		// inactive "Prefabs" object, so only its copies run.
		static GameObject Prefab(string name, params (string path, Type script)[] parts)
		{
			var prefab = GameObject.Find("Prefabs/" + name);
			foreach (var part in parts) (part.path == "" ? prefab : prefab.transform.Find(part.path).gameObject).AddComponent(part.script);
			return prefab;
		}

		// The game scene: Main, the airport script (KingstonJamaica, for every airport) with the scripts it
		// looks up on its own object, the tower, threshold and overhead cameras, and the ambient scripts.
		static void Game()
		{
			Make("main", null, typeof(Main));
			var cameras = Make("Cameras").transform;
			var towerCam = MainCamera("TowerCam", cameras, true, typeof(AudioSource), typeof(AudioSource), typeof(AudioSource), typeof(AudioSource),
				typeof(Sounds), typeof(Settings), typeof(MiniMap), typeof(MiniMapASDE));
			var thresholdCam = MainCamera("ThresholdCam", cameras, false);
			var godCam = MainCamera("GodCam", cameras, false);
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
			// One tower cab and one set of radar overlays in the scene, shared by the scripts that move or hide them.
			towerCam.GetComponent<Settings>().towerCab = airport.towerCab = GameObject.Find("towerCab");
			airportObject.GetComponent<AircraftPanel>().radarOverlayDisplays = airport.radarOverlayDisplays = GameObject.Find("radarOverlayDisplays");
			airport.settings = GameObject.Find("UI/Panels/Settings");
			airport.popupGameOver = GameObject.Find("UI/Panels/PopupGameOver");
			airport.counterCanvas = GameObject.Find("UI/Panels/Counter");
			airport.trafficRateDisplay = GameObject.Find("UI/Panels/Traffic Rate");
			airport.achievementNotification = Place("UI/Panels/achievementNotification", typeof(AchievementNotification)).GetComponent<AchievementNotification>();
			airport.Original747 = Prefab("Original747", ("engines", typeof(SpinEngines)));
			airport.blueDH8 = Prefab("blueDH8", ("model/props", typeof(SpinPropellers)));
			airport.DH8C = Prefab("DH8C", ("model/props", typeof(SpinPropellersDH8C)));
			airport.C172F = Prefab("C172F", ("", typeof(SpinPropeller_C172F)));
			airport.CL215F = Prefab("CL215F", ("model", typeof(SpinPropellers_CL21)));
			airport.CL215L = Prefab("CL215L", ("model", typeof(SpinPropellers_CL21)));
			airport.DHC6F = Prefab("DHC6F", ("model", typeof(SpinPropellers_DHC6)));
			var dhc6 = airport.DHC6F.GetComponentsInChildren<SpinPropellers_DHC6>(true)[0];
			dhc6.aircraft = airport.DHC6F.GetComponent<Aircraft>();
			var c172 = airport.C172F.GetComponent<SpinPropeller_C172F>();
			foreach (var p in new MonoBehaviour[] { c172, dhc6, airport.blueDH8.GetComponentsInChildren<SpinPropellers>(true)[0], airport.DH8C.GetComponentsInChildren<SpinPropellersDH8C>(true)[0] })
				foreach (var f in new[] { "propeller", "leftPropeller", "rightPropeller" })
					p.GetType().GetField(f)?.SetValue(p, p.transform.Find(f).gameObject);
			foreach (var debris in new[] { "debris320", "debris747", "debris757", "debris767", "debrisDH8", "debris_floater" })
			{
				var prefab = Prefab(debris, ("", typeof(Debris)));
				prefab.transform.Find("piece1").GetComponent<Rigidbody>();
				prefab.transform.Find("piece2").GetComponent<Rigidbody>();
				typeof(KingstonJamaica).GetField(debris).SetValue(airport, prefab);
			}
			airport.explosion = Prefab("explosion");
			// Each aircraft carries its pilot camera, a main camera of the scene (AircraftPanel.pilotCam looks through it).
			foreach (var plane in ("Original747 Red747 Arc757 Peak757 Revolven757 blueDH8 redDH8 Original767 BlueStar767 SlamJet767 OriginalA320 redA320 B787a B787b A380a A380b A380c " +
				"C172F DHC6F DHC2F CL215F DHC3F DH8C DH8C2 Concorde DC10 DC6 B737 B737max GLF4 SW4 BER2 CL215L MD80a MD80b MD11a MD11b B777a").Split(' '))
			{
				var field = typeof(KingstonJamaica).GetField(plane);
				if (field.GetValue(airport) == null) field.SetValue(airport, Prefab(plane));
				((GameObject)field.GetValue(airport)).transform.Find("PilotCam").gameObject.tag = "MainCamera";
			}
			GameObject.Find("Prefabs").SetActive(false);
			// The settings sliders start where a fresh install's settings are (Main.Start's defaults), then each
			// is wired to the method it calls when its value changes (its On Value Changed).
			var settings = towerCam.GetComponent<Settings>();
			foreach (var (field, value, wired) in new (string, float, Action)[] { ("trafficRateSlider", 5f, settings.trafficRate),
				("aircraftTagsSlider", 1f, settings.aircraftTags), ("swipeDirectionSlider", 0f, settings.swipeDirection),
				("towerHeightSlider", 0.5f, settings.towerHeightAdjust), ("weatherSlider", 0f, settings.weather),
				("controlRoomSlider", 0f, settings.controlRoom), ("commentsSlider", 0f, settings.comments),
				("musicVolumeSlider", 0.5f, settings.musicVolume), ("soundsVolumeSlider", 0.5f, settings.soundsVolume),
				("voicesVolumeSlider", 0.5f, settings.voicesVolume) })
			{
				var slider = GameObject.Find(field).AddComponent<Slider>();
				slider.value = value;
				typeof(Settings).GetField(field).SetValue(settings, slider);
				slider.onValueChanged.AddListener(v => wired());
			}
			airport.cameraSlider = GameObject.Find("cameraSlider").AddComponent<Slider>();
			airport.cameraSlider.onValueChanged.AddListener(v => airport.cameraZoom());
			Place("Lightning", typeof(Lightning));
			Place("UI/Panels/CameraDrawer", typeof(CameraDrawer));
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
