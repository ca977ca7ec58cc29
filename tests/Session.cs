using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityPlayer;

/// <summary>
/// A session at an airport started as the player starts it, with the path points a scene would hold placed.
/// </summary>
static class Session
{
	public static readonly Vector3 Threshold30 = new Vector3(6386, 0, 3426);
	public static readonly Vector3[] KingstonGates =
		{ new Vector3(4883.5f, 0, 5237.5f), new Vector3(5053.1f, 0, 5168.5f), new Vector3(5222.2f, 0, 5099.8f), new Vector3(5394.1f, 0, 5030.1f) };

	public static KingstonJamaica Start(Airport airport = Airport.KingstonJamaica, GameManager.TrafficPattern pattern = GameManager.TrafficPattern.PatternA,
		GameMode mode = GameMode.continuousPlay, int seed = 1, bool freshPrefs = true)
	{
		// A new temp file per session keeps saved prefs from an earlier test out.
		if (freshPrefs) PlayerPrefs.path = Path.GetTempFileName();
		// A fixed seed makes traffic the same run to run.
		UnityEngine.Random.InitState(seed);
		GameManager.airport = airport;
		GameManager.trafficPattern = pattern;
		GameManager.gameMode = mode;
		GameManager.forMobile = false;
		Player.Start("Game");
		Player.Execute("place TowerCam 5000 60 -2000");
		return GameObject.Find("Airport").GetComponent<KingstonJamaica>();
	}

	/// <summary>Kingston Jamaica's runway 30 with its arrival at the real gates (or, to watch departures alone,
	/// with the arrival path far out of their way), and the first frame run.</summary>
	public static KingstonJamaica Kingston30(bool arrivals = true, GameMode mode = GameMode.continuousPlay, bool freshPrefs = true)
	{
		var airport = Start(mode: mode, freshPrefs: freshPrefs);
		// Side -1 with the Kingston gates, whose aircraft park facing 22.5.
		if (arrivals) Layout.Arrival("Arr_30_N", Threshold30, 292.5f, -1, KingstonGates, 22.5f);
		else Layout.Arrival("Arr_30_N", new Vector3(-20000, 0, 20000), 292.5f, -1);
		EngineLoop.Step();
		return airport;
	}

	/// <summary>The first arrival in the air, once traffic has brought one.</summary>
	public static Aircraft Arrival(KingstonJamaica airport)
	{
		System.Func<Aircraft> first = () => airport.aircraftScriptList.FirstOrDefault(a => a.gameObject.activeSelf && a.arrivalOrDeparture == ArrivalOrDeparture.arrival && a.airborne);
		// Returns null if no arrival is airborne within 5 s.
		RunUntil(() => first() != null, 5);
		return first();
	}

	/// <summary>Brings the aircraft into the tower camera's view (as the player turns to it) and clicks it.</summary>
	public static void Click(Aircraft aircraft, string command = "click")
	{
		var a = aircraft.transform.position;
		// z under 100 means the aircraft is behind the camera or under 100 in front of it. The
		// camera then moves 3000 south of it at height 60.
		if (Camera.main.WorldToScreenPoint(a).z < 100) Player.Execute(FormattableString.Invariant($"place TowerCam {a.x} 60 {a.z - 3000}"));
		var p = Camera.main.WorldToScreenPoint(a);
		Player.Execute($"{command} {p.x.ToString(System.Globalization.CultureInfo.InvariantCulture)} {p.y.ToString(System.Globalization.CultureInfo.InvariantCulture)}");
	}

	public static string State(Aircraft ac) => FormattableString.Invariant($"{ac.flightPhase} {ac.instruction} {ac.transform.position} speed {ac.speed:F0}/{ac.speedAssigned:F0} next {ac.aircraftPath?.waypointList.FirstOrDefault()?.name} stop {ac.stopForTraffic} {ac.aircraftPath?.path}");

	/// <summary>Runs frames until the condition holds or the seconds are up.</summary>
	public static bool RunUntil(System.Func<bool> condition, float seconds)
	{
		// The condition is checked before each frame and once more at the end, so one that already
		// holds runs no frame.
		for (float t = 0; t < seconds; t += EngineLoop.frameLength)
		{
			if (condition()) return true;
			EngineLoop.Step();
		}
		return condition();
	}

	/// <summary>What the game and the player write to standard output while the action runs.</summary>
	public static string Output(Action run)
	{
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		// Restored in finally so a throwing action does not leave the console captured for later
		// tests.
		try { run(); }
		finally { Console.SetOut(console); }
		return output.ToString();
	}
}

static class Select
{
	/// <summary>Waits for the last panel to close, then clicks the aircraft and runs the command on it.</summary>
	public static void Command(Aircraft aircraft, string command)
	{
		Player.Execute("wait 0.2");
		Session.Click(aircraft);
		Player.Execute(command);
	}
}
