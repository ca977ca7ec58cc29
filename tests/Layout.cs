using System.Collections.Generic;
using System.Globalization;
using UnityEngine;
using UnityPlayer;

/// <summary>
/// Test input: places a runway's path points (what the scene would hold) with the player's `place` command.
/// A runway is given by its threshold and landing heading; "along" runs down the runway, "left" to its left.
/// Taxiways and gates lie on the side given (+1 left, -1 right).
/// </summary>
static class Layout
{
	/// <summary>
	/// Heading in degrees clockwise from +z. Along is (sin h, 0, cos h) and left is (-cos h, 0, sin
	/// h): heading 90 runs along +x with left at +z. y is set, not added.
	/// </summary>
	public static Vector3 At(Vector3 t, float heading, float along, float left, float y = 0)
	{
		float h = heading * Mathf.Deg2Rad;
		var p = t + new Vector3(Mathf.Sin(h), 0, Mathf.Cos(h)) * along + new Vector3(-Mathf.Cos(h), 0, Mathf.Sin(h)) * left;
		return new Vector3(p.x, y, p.z);
	}

	/// <summary>
	/// Invariant culture keeps a '.' decimal point in the commands on any machine.
	/// </summary>
	static string F(float v) => v.ToString(CultureInfo.InvariantCulture);

	public static void Place(string path, Vector3 p) => Player.Execute($"place {path} {F(p.x)} {F(p.y)} {F(p.z)}");

	static void PlaceAll(string path, Dictionary<string, Vector3> points)
	{
		foreach (var p in points) Place(path + "/" + p.Key, p.Value);
	}

	/// <summary>The circuit on both sides, the landing, a taxi to the parking queue and the gates: given gate stops
	/// (their aircraft parked facing gateHeading), or else a row of nine.</summary>
	public static void Arrival(string path, Vector3 t, float heading, float side = 1, Vector3[] gates = null, float gateHeading = 0)
	{
		// The circuit is flown at 800. finalLb and finalRb share the point 4000 short on the
		// centreline, and the finals at 3000, 2000 and 1000 short are on the ground plane.
		var points = new Dictionary<string, Vector3>
		{
			["ld"] = At(t, heading, -1500, 2000, 800), ["lb"] = At(t, heading, -4000, 2000, 800), ["finalLb"] = At(t, heading, -4000, 0, 800),
			["rd"] = At(t, heading, -1500, -2000, 800), ["rb"] = At(t, heading, -4000, -2000, 800), ["finalRb"] = At(t, heading, -4000, 0, 800),
			["final"] = At(t, heading, -3000, 0), ["final2"] = At(t, heading, -2000, 0), ["final3"] = At(t, heading, -1000, 0),
			["threshold"] = t, ["delayDeceleration"] = At(t, heading, 300, 0), ["decelerateForExit"] = At(t, heading, 1500, 0),
			["exit"] = At(t, heading, 2000, 0), ["makeAircraftATaxiShort"] = At(t, heading, 2000, 150 * side),
			["turn1"] = At(t, heading, 2000, 300 * side), ["holdForOther"] = At(t, heading, 2000, 450 * side),
			["pastHoldForOther"] = At(t, heading, 2000, 600 * side), ["turn2"] = At(t, heading, 2000, 750 * side),
			["turn3"] = At(t, heading, 2000, 850 * side), ["turn4"] = At(t, heading, 2000, 950 * side),
			["parkingQueue"] = At(t, heading, 2300, 700 * side),
			["goAroundEndOfPath"] = At(t, heading, 9000, 0),
		};
		// gateAlign lies 250 behind the stop against gateHeading: 22.5 gives (-95.7, 0, -231.0).
		var back = new Vector3(Mathf.Sin(gateHeading * Mathf.Deg2Rad), 0, Mathf.Cos(gateHeading * Mathf.Deg2Rad)) * -250;
		for (int g = 1; g <= 9; g++)
		{
			// Gates past the given array fall back to the row. Gate g stops at 2300 - 250g along
			// (gate 1 at 2050, gate 9 at 50), 1400 aside, and aligns 1100 aside.
			points["gateStop" + g] = gates != null && g <= gates.Length ? gates[g - 1] : At(t, heading, 2300 - 250 * g, 1400 * side);
			points["gateAlign" + g] = gates != null && g <= gates.Length ? gates[g - 1] + back : At(t, heading, 2300 - 250 * g, 1100 * side);
		}
		PlaceAll(path, points);
	}

	/// <summary>A departure of the aircraft from its gate: pushed back, taxied to the threshold (across the other
	/// runway where it has one), off and away. Points a path reads beyond these share a neighbour's place.</summary>
	public static void Departure(string path, Vector3 t, float heading, Aircraft aircraft, float side = 1, bool crossing = false)
	{
		var ac = aircraft.transform;
		// Pushback ends 300 behind the aircraft's level nose. All nine stops share that point, so
		// any gate's stop is reached.
		var pushback = ac.position - new Vector3(ac.forward.x, 0, ac.forward.z).normalized * 300;
		var points = new Dictionary<string, Vector3>
		{
			["turn1"] = At(t, heading, 300, 700 * side), ["holdShortLine"] = At(t, heading, 0, 300 * side), ["pastHoldShortLine"] = At(t, heading, 0, 200 * side),
			["turnToLineUp"] = At(t, heading, 0, 100 * side), ["lineUp"] = At(t, heading, 120, 0),
			["accelerate"] = At(t, heading, 250, 0), ["rotate_s"] = At(t, heading, 1500, 0), ["rotate_m"] = At(t, heading, 2000, 0),
			["rotate_l"] = At(t, heading, 2500, 0), ["departureTurn"] = At(t, heading, 5000, 0),
			["endOfPath1"] = At(t, heading, 8000, 1500), ["endOfPath2"] = At(t, heading, 8000, -1500),
		};
		for (int n = 1; n <= 9; n++) points["pushbackStop" + n] = pushback;
		for (int n = 1; n <= 4; n++) points["apronTurn" + n] = At(t, heading, 1300, 800 * side);
		for (int n = 2; n <= 5; n++) points["turn" + n] = At(t, heading, 0, 600 * side);
		// Crossing points step 520, 450, 380 toward the hold-short line at 300, so the aircraft
		// meets them in that order after turns 2 to 5 at 600.
		if (crossing)
		{
			points["makeAircraftATaxiShort"] = At(t, heading, 0, 520 * side);
			foreach (var n in new[] { "", "1", "2", "3" })
			{
				points["holdForOther" + n] = At(t, heading, 0, 450 * side);
				points["pastHoldForOther" + n] = At(t, heading, 0, 380 * side);
			}
		}
		PlaceAll(path, points);
	}
}
