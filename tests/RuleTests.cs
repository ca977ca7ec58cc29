/*
 * Checks how GateManager hands out and frees gates, and how SetAircraftProperties picks runways
 * and paths for every airport and both traffic patterns. Both tests start from a Kingston30
 * session and its first airborne arrival.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class RuleTests
{
	[Fact]
	public void GatesAreGivenByApronAndReleased()
	{
		var airport = Session.Kingston30();
		var arrival = Session.Arrival(airport);
		// No gate is free at first, so nothing is assigned: gate stays 0, speed 0, and the parking
		// queue point is not passed.
		GateManager.assignAvailableGate(arrival.gameObject);
		Assert.Equal(0, arrival.gate);
		Assert.Equal(0, arrival.speedAssigned);
		Assert.False(arrival.aircraftPath.parkingQueue.expired);

		// Freeing the gate of gate 3's aircraft lets the next call give gate 3, taxi speed, and
		// gateStop3 as the path's last point.
		GateManager.makeGateAvailable(airport.aircraftScriptList.First(a => a.gate == 3).gameObject);
		GateManager.assignAvailableGate(arrival.gameObject);
		Assert.Equal(3, arrival.gate);
		Assert.True(GateManager.gate3.taken);
		Assert.Equal(arrival.taxiSpeed, arrival.speedAssigned);
		Assert.Equal(arrival.aircraftPath.gateStop3, arrival.aircraftPath.waypointList.Last());

		// With the gate cleared and apron 2, the same call gives gate 6, so the gate depends on
		// the apron.
		arrival.gate = 0;
		arrival.apron = 2;
		GateManager.assignAvailableGate(arrival.gameObject);
		Assert.Equal(6, arrival.gate);
		GateManager.makeGateAvailable(arrival.gameObject);
		Assert.False(GateManager.gate6.taken);
	}

	[Fact]
	public void PathsFollowTheRunwaysOfTheAirportAndPattern()
	{
		var airport = Session.Kingston30();
		var ac = Session.Arrival(airport);
		foreach (Airport a in Enum.GetValues(typeof(Airport)))
			foreach (var pattern in new[] { GameManager.TrafficPattern.PatternA, GameManager.TrafficPattern.PatternB })
			{
				GameManager.airport = a;
				GameManager.trafficPattern = pattern;
				SetAircraftProperties.setRunwayChangeButtons(ac);
				// Keeps the non-empty buttons and drops their first four characters, e.g. "RWY 30"
				// becomes "30", leaving one entry per runway offered.
				var runways = new[] { ac.buttonAContent, ac.buttonBContent, ac.buttonCContent, ac.buttonDContent }.Where(b => b != "").Select(b => b.Substring(4)).ToList();
				var assigned = new HashSet<string>();
				for (int n = 1; n <= runways.Count; n++)
				{
					ac.assignArrivalRunway(n);
					Assert.StartsWith("Arr_" + runways[n - 1], ac.aircraftPath.path);
					// Trailing N, W and underscore are trimmed to keep the runway part, e.g.
					// "Arr_30_N" becomes "Arr_30".
					assigned.Add(ac.aircraftPath.path.TrimEnd('N', 'W').TrimEnd('_'));
				}
				// Twelve repeated choices must each land on a runway assigned above; S is also
				// trimmed here, since these paths may end in it.
				for (int i = 0; i < 12; i++)
				{
					SetAircraftProperties.setArrivalPath(ac);
					Assert.Contains(ac.aircraftPath.path.TrimEnd('N', 'S', 'W').TrimEnd('_'), assigned);
				}
				for (int n = 1; n <= runways.Count; n++)
				{
					ac.departureRunway = n;
					SetAircraftProperties.setDeparturePath(ac);
					Assert.StartsWith("Dep_" + runways[n - 1], ac.aircraftPath.path);
				}
			}
		// GameManager is static, so the loop's last airport and pattern are put back for later
		// tests.
		GameManager.airport = Airport.KingstonJamaica;
		GameManager.trafficPattern = GameManager.TrafficPattern.PatternA;
	}
}
