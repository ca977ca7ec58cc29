/*
 * Runs a Unity scene headlessly and drives it from standard input. Main reads options into
 * GameManager and PlayerPrefs and refuses a Game scene for an airport the player does not own.
 * Start then resets EngineLoop and loads the scene through Scenes.Build. Each input line goes to
 * Execute, which fakes keys, clicks, drags and slider values, moves objects, calls script methods
 * by reflection or prints state, stepping the engine as it goes.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

namespace UnityPlayer
{
	/// <summary>
	/// The start: plays the Unity player's part. Loads SCENE and reads commands from standard input, one a line.
	/// </summary>
	public static class Player
	{
		/// <summary>
		/// Parses with the invariant culture, so "0.5" in a command reads the same under every
		/// locale; a malformed number throws.
		/// </summary>
		static float F(string s) => float.Parse(s, CultureInfo.InvariantCulture);

		public static int Main(string[] args)
		{
			string scene = null;
			for (int i = 0; i < args.Length; i++)
			{
				// Each value option takes the next argument through ++i. Options are applied
				// before the scene loads, because MayStart and the scene table read GameManager. A
				// bare argument is the scene, and the last one given wins.
				if (args[i] == "--prefs") PlayerPrefs.path = args[++i];
				else if (args[i] == "--airport") GameManager.airport = Enum.Parse<Airport>(args[++i]);
				else if (args[i] == "--mode") GameManager.gameMode = Enum.Parse<GameMode>(args[++i]);
				else if (args[i] == "--pattern") GameManager.trafficPattern = Enum.Parse<GameManager.TrafficPattern>(args[++i]);
				else if (args[i] == "--mobile") GameManager.forMobile = true;
				else if (args[i].StartsWith("--")) { Console.Error.WriteLine("unknown option " + args[i]); return 2; }
				else scene = args[i];
			}
			// Exit code 2 marks a usage error and 1 a refused scene.
			if (scene == null) { Console.Error.WriteLine("usage: player [--prefs FILE] [--airport A] [--mode M] [--pattern P] [--mobile] SCENE < commands"); return 2; }
			if (!MayStart(scene)) return 1;
			Start(scene);
			string line;
			while (!EngineLoop.quitRequested && (line = Console.ReadLine()) != null) Execute(line);
			PlayerPrefs.Save();
			// Preferences are saved first, so a scene command refused mid-run still ends with code
			// 1 after saving.
			return refused ? 1 : 0;
		}

		static bool refused;

		/// <summary>Every airport but Kingston Jamaica is sold: its game is played only once a purchase is recorded.</summary>
		public static bool MayStart(string scene)
		{
			// Only the Game scene is checked. The key is "playerOwns_" plus the airport's enum
			// name, and only the value 1 counts as owned.
			if (scene != "Game" || GameManager.airport == Airport.KingstonJamaica || PlayerPrefs.GetInt("playerOwns_" + GameManager.airport) == 1) return true;
			Console.WriteLine(GameManager.airport + " is not owned: buy it in the level choice first.");
			return false;
		}

		/// <summary>Resets the engine and loads the scene from the player's scene table.</summary>
		public static void Start(string scene)
		{
			EngineLoop.Reset();
			EngineLoop.sceneBuilder = Scenes.Build;
			EngineLoop.LoadScene(scene);
		}

		/// <summary>
		/// Matches either the full hierarchy path or a bare object name; when names repeat, the
		/// first in EngineLoop.All order wins.
		/// </summary>
		static GameObject Lookup(string path) =>
			EngineLoop.All().FirstOrDefault(t => EngineLoop.PathOf(t) == path || t.name == path)?.gameObject;

		static void Frame() => EngineLoop.Step();

		static void Mouse(int button, float x, float y)
		{
			Input.mousePosition = new Vector3(x, y, 0);
			// Press and release each get their own frame, so scripts see the button down in one
			// step and up in the next.
			Input.PressButton(button); Frame();
			Input.ReleaseButton(button); Frame();
		}

		/// <summary>Runs one command line.</summary>
		public static void Execute(string line)
		{
			string[] a = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
			if (a.Length == 0 || a[0].StartsWith("#")) return;
			string rest(int from) => string.Join(" ", a.Skip(from));
			switch (a[0])
			{
				case "wait": EngineLoop.Run(F(a[1])); break;
				case "key": Input.Press(rest(1)); Frame(); Input.Release(rest(1)); Frame(); break;
				case "click": Mouse(0, F(a[1]), F(a[2])); break;
				case "rclick": Mouse(1, F(a[1]), F(a[2])); break;
				case "drag":
					Input.mousePosition = new Vector3(F(a[1]), F(a[2]), 0);
					Input.PressButton(0); Frame();
					// Moves the pointer in ten equal steps with one frame each. For example, drag
					// 0 0 100 50 passes (10,5) and (20,10) on to (100,50), which makes twelve
					// frames in all counting press and release.
					for (int i = 1; i <= 10; i++) { Input.mousePosition = new Vector3(F(a[1]) + (F(a[3]) - F(a[1])) * i / 10f, F(a[2]) + (F(a[4]) - F(a[2])) * i / 10f, 0); Frame(); }
					Input.ReleaseButton(0); Frame();
					break;
				case "place":
					// The path is every token between the command and the last three, which are x,
					// y and z, so place Canvas/My Panel 1 2 3 finds "Canvas/My Panel".
					string placePath = string.Join(" ", a.Skip(1).Take(a.Length - 4));
					var placed = GameObject.Find(placePath);
					if (placed == null) { Console.WriteLine("nothing at " + placePath); break; }
					placed.transform.position = new Vector3(F(a[a.Length - 3]), F(a[a.Length - 2]), F(a[a.Length - 1]));
					break;
				case "call": Call(a[1], a[2], a.Length > 3 ? rest(3) : null); break;
				case "slider":
					string sliderPath = string.Join(" ", a.Skip(1).Take(a.Length - 2));
					var slider = Lookup(sliderPath)?.GetComponents<Slider>().FirstOrDefault();
					if (slider == null) { Console.WriteLine("no slider at " + sliderPath); break; }
					slider.value = F(a[a.Length - 1]);
					break;
				case "show": if (a.Length > 1) ShowOne(rest(1)); else ShowAll(); break;
				case "scene":
					// A refused switch ends the input loop and makes Main return 1.
					if (MayStart(a[1])) EngineLoop.LoadScene(a[1]);
					else EngineLoop.quitRequested = refused = true;
					break;
				default: Console.WriteLine("unknown command: " + line); break;
			}
		}

		/// <summary>
		/// Calls the first script on the object that has a public or private instance method of
		/// that name. The one argument string is converted for every parameter, enums by name, and
		/// with no argument each parameter takes its default. An exception thrown inside goes to
		/// EngineLoop.errors and standard error, and only that first script is called.
		/// </summary>
		static void Call(string path, string method, string arg)
		{
			var g = Lookup(path);
			foreach (var mb in g == null ? new MonoBehaviour[0] : g.GetComponents<MonoBehaviour>())
			{
				var m = mb.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).FirstOrDefault(x => x.Name == method);
				if (m == null) continue;
				var ps = m.GetParameters();
				object[] args = ps.Select(p => arg == null ? p.DefaultValue
					: p.ParameterType.IsEnum ? Enum.Parse(p.ParameterType, arg)
					: Convert.ChangeType(arg, p.ParameterType, CultureInfo.InvariantCulture)).ToArray();
				try { m.Invoke(mb, args); }
				catch (TargetInvocationException e) { EngineLoop.errors.Add(e.InnerException); Console.Error.WriteLine(e.InnerException); }
				return;
			}
			Console.WriteLine("no " + method + " at " + path);
		}

		static string Describe(GameObject g)
		{
			var t = g.transform;
			string s = EngineLoop.PathOf(t) + " active=" + g.activeInHierarchy + " position=" + t.position + " rotation=" + t.eulerAngles;
			var selectable = g.GetComponents<Selectable>().FirstOrDefault();
			if (selectable != null) s += " interactable=" + selectable.interactable;
			var image = g.GetComponents<Image>().FirstOrDefault();
			if (image != null) s += " alpha=" + image.canvasRenderer.GetAlpha() + (image.sprite == null ? "" : " sprite=" + image.sprite.rect.width + "x" + image.sprite.rect.height);
			var text = g.GetComponents<Text>().FirstOrDefault();
			return text != null ? s + " text=\"" + text.text.Replace("\n", "\\n") + "\"" : s;
		}

		static void ShowOne(string path)
		{
			var g = Lookup(path);
			Console.WriteLine(g == null ? "nothing at " + path : Describe(g));
		}

		static void ShowAll()
		{
			var airport = GameManager.activeAirport;
			// Lists aircraft whose own object is active, numbered by their index in
			// aircraftScriptList. Without a main camera the screen point is zero.
			for (int i = 0; airport != null && i < airport.aircraftScriptList.Count; i++)
			{
				var ac = airport.aircraftScriptList[i];
				if (!ac.gameObject.activeSelf) continue;
				var screen = Camera.main == null ? Vector3.zero : Camera.main.WorldToScreenPoint(ac.transform.position);
				Console.WriteLine("aircraft " + i + " " + ac.callsign + " " + ac.typeOfPlane + " " + ac.flightPhase + " position=" + ac.transform.position + " screen=" + new Vector2(screen.x, screen.y));
			}
			foreach (var t in EngineLoop.All().Where(t => t.gameObject.activeInHierarchy))
			{
				var text = t.GetComponents<Text>().FirstOrDefault();
				if (text != null) Console.WriteLine(EngineLoop.PathOf(t) + ": \"" + text.text.Replace("\n", "\\n") + "\"");
			}
		}
	}
}
