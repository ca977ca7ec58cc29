/*
 * Drives Kingston Jamaica sessions on runway 30 through player commands and engine frames. The
 * tests cover the start-up state, a departure from gate to takeoff, an arrival from landing to
 * parking and turnaround, and an arrival that skips a waypoint. Each test starts its session
 * through Session, lays the runway's path points with Layout, and moves time forward with `wait`,
 * Session.RunUntil or EngineLoop.Step. It then reads static game state (Stats, GameManager) and UI
 * texts, and ends by asserting that EngineLoop.errors is empty.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

public class KingstonJamaicaTests
{
	/// <summary>
	/// Finds the object by its hierarchy path and reads its Text component; a path that matches
	/// nothing leaves a null object, so the GetComponent call throws.
	/// </summary>
	static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;

	[Fact]
	public void SessionStartsWithItsAircraftTextsSavedSettingsAndTraffic()
	{
		// A fresh prefs file is set before the values are written, and Kingston30 is passed
		// freshPrefs: false, so Start keeps this path and the session reads these values.
		PlayerPrefs.path = System.IO.Path.GetTempFileName();
		// With the saved flag set, the session is expected to take trafficRate 3 as busyness 3 and
		// weather 1 as rain, as asserted below.
		PlayerPrefs.SetInt("settingsHaveBeenSaved", 1);
		PlayerPrefs.SetFloat("trafficRate", 3f);
		PlayerPrefs.SetFloat("weather", 1f);
		var airport = Session.Kingston30(freshPrefs: false);
		// Two seconds of play is what makes the elapsed-time text read 0:02.
		Player.Execute("wait 2");
		Assert.Equal(30, airport.aircraftList.Count);
		// Of the 30 aircraft, four start active at their gates, asking to taxi.
		Assert.Equal(4, airport.aircraftScriptList.Count(a => a.flightPhase == FlightPhase.requestingTaxi && a.gameObject.activeSelf));
		Assert.Equal("SCORE  0", Text("ScoreText"));
		Assert.Equal("LANDINGS  0", Text("LandingsText"));
		Assert.Equal("TIME ELAPSED:  0:02", Text("TimeElapsedText"));
		Assert.Equal(3f, GameManager.busyness);
		Assert.Equal(Weather.rain, GameManager.weather);
		Assert.StartsWith("Arr_30", Session.Arrival(airport).aircraftPath.path);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void DepartureIsGivenItsRunwayPushesBackTakesOffAndLeaves()
	{
		var airport = Session.Kingston30(false);
		var departure = airport.aircraftScriptList.First(a => a.gate == 1);
		// Side -1 puts the taxi points on the right of heading 292.5, the same side as the
		// arrival's gates in Kingston30.
		Layout.Departure("Dep_30_N", Session.Threshold30, 292.5f, departure, -1);
		Session.Click(departure);
		Assert.True(GameObject.Find("Panel_RequestingTaxi").activeSelf);
		Assert.Equal("RWY 30", Text("Panel_RequestingTaxi/Panel/runwayA/Text"));
		// The runway buttons were just shown with RWY 30 on button A, so assignTaxi_1 picks runway
		// 30 and gives the Dep_30_N path.
		Player.Execute("call Airport assignTaxi_1");
		Assert.Equal("Dep_30_N", departure.aircraftPath.path);
		// Waits up to 200 seconds for the hold-short point to be passed and the aircraft to stop;
		// the message dumps its state for a failing run.
		Assert.True(Session.RunUntil(() => departure.aircraftPath.holdShortLine.expired && departure.speed == 0, 200), departure.flightPhase + " " + departure.instruction + " " + departure.transform.position + " " + departure.speed + " " + departure.aircraftPath?.waypointList.FirstOrDefault()?.name + " stop " + departure.stopForTraffic);
		// Holding short does not count as a takeoff yet.
		Assert.Equal(0, Stats.sessionTakeoffs);
		Session.Click(departure);
		// With the panel reopened, key t is expected to send it on, so that it leaves and the
		// takeoff count becomes 1.
		Player.Execute("key t");
		Assert.True(Session.RunUntil(() => !departure.gameObject.activeSelf, 200), departure.flightPhase + " " + departure.instruction + " " + departure.transform.position + " " + departure.speed + " " + departure.aircraftPath?.waypointList.FirstOrDefault()?.name + " " + airport.main.aircraftWithOpenPanel?.callsign + departure.callsign);
		Assert.Equal(1, Stats.sessionTakeoffs);
		Assert.Equal("DEPARTURES:  1", Text("TakeoffsText"));
		Assert.True(Stats.sessionScore > 0);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void ArrivalLandsTaxisToTheFreedGateAndParks()
	{
		var airport = Session.Kingston30();
		var arrival = Session.Arrival(airport);
		Assert.Equal("Arr_30_N", arrival.aircraftPath.path);
		// Sending gate 1's aircraft to taxi frees gate 1, which the arrival is later asserted to
		// take.
		var departure = airport.aircraftScriptList.First(a => a.gate == 1);
		Layout.Departure("Dep_30_N", Session.Threshold30, 292.5f, departure, -1);
		Session.Click(departure);
		Player.Execute("call Airport assignTaxi_1");
		Assert.True(Session.RunUntil(() => arrival.flightPhase == FlightPhase.landingRoll, 150));
		// Up to 150 seconds to start the landing roll, then up to 10 more for the landing to be
		// counted.
		Assert.True(Session.RunUntil(() => Stats.sessionLandings == 1, 10));
		Assert.Equal("ARRIVALS:  1", Text("LandingsText"));
		Assert.True(Stats.sessionScore > 0);
		Assert.True(Session.RunUntil(() => arrival.flightPhase == FlightPhase.loading, 150));
		Assert.Equal(1, arrival.gate);
		Assert.True(GateManager.gate1.taken);
		// After loading at the gate, the arrival turns around to request taxi within 30 seconds.
		Assert.True(Session.RunUntil(() => arrival.flightPhase == FlightPhase.requestingTaxi, 30));

		// Sets the bridge of gateList[4] to -30 degrees and checks that it holds: its local yaw
		// reads 330 (-30 + 360) on each of 30 frames, rounded to whole degrees.
		var bridge = airport.gateList[4].GetComponent<GateHeightScript>();
		bridge.gateAngle = -30;
		bridge.ChangeDoorState();
		Player.Execute("wait 4");
		for (int frame = 0; frame < 30; frame++)
		{
			EngineLoop.Step();
			Assert.Equal(330f, bridge.transform.localEulerAngles.y, 0);
		}
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void ArrivalStartsOnItsDownwindAbeamTheRunwayAndPassesUpAPointItCannotTurnTo()
	{
		// Start lays no path points, so the arrival path is laid here by hand.
		var airport = Session.Start();
		var spawn = new Vector3(6643f, 0, 2660f);
		// The threshold is placed so that the point 1500 short of it and 4000 to its left falls on
		// the spawn spot; the downwind point ld lies 2000 nearer the runway than that.
		Layout.Arrival("Arr_30_N", spawn - Layout.At(Vector3.zero, 292.5f, -1500, 4000), 292.5f);
		// One frame is run so the placed points are read before the arrival is looked up.
		EngineLoop.Step();
		var arrival = Session.Arrival(airport);
		Assert.Equal(FlightPhase.downWind, arrival.flightPhase);
		Assert.Equal("ld", arrival.aircraftPath.waypointList[0].name);

		// 200 east of its next point and 20 degrees off the bearing to it, inside its cone: it goes on to the point after
		var next = arrival.aircraftPath.waypointList[0];
		arrival.transform.position = new Vector3(next.x + 200, next.y, next.z);
		arrival.heading = arrival.headingAssigned = 290;
		EngineLoop.Step();
		Assert.Equal("lb", arrival.aircraftPath.waypointList[0].name);
		Assert.Empty(EngineLoop.errors);
	}
}
