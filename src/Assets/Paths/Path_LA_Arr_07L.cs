//This details the path that the aircraft takes depending on where it is when its grounded or readied
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Same route-building scheme as the 06R arrival but read from the scene object "Arr_07L", serving
/// gates 6 to 9 and apron 2. Awake fills the Waypoint fields, builds waypointList once, and
/// addGateWaypoints later appends the leg for aircraft.gate.
/// </summary>
public class Path_LA_Arr_07L : AircraftPath {

	/// <summary>
	/// Scratch reference reused by every lookup in Awake; only the latest point is held.
	/// </summary>
	private Transform pathPoint;

	protected override void Awake () {
		base.Go();
		
		// Equal to the angle passed for gateStop6 below.
		runwayAlignment = 83f;
		// Each lookup is "Arr_07L/<point name>". A missing child makes GameObject.Find return
		// null, and reading .transform then throws.
		path = "Arr_07L";
		
		pathPoint = GameObject.Find(path + "/ld").transform;
		ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/lb").transform;
		lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		// Points ld through finalRb keep the scene height as Y; every point from final onward uses
		// aircraft.elevation instead.
		pathPoint = GameObject.Find(path + "/finalLb").transform;
		finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/rd").transform;
		rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/rb").transform;
		rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/finalRb").transform;
		finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/final").transform;
		// aircraft.elevation is read here and reset to 0 only at the end of Awake, so these points
		// must be created first.
		final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/final2").transform;
		final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/final3").transform;
		final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/threshold").transform;
		threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
		delayDeceleration = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/decelerateForExit").transform;
		decelerateForExit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/exit").transform;
		exit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/turn1").transform;
		turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/parkingQueue").transform;
		parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		// Gate align points are built from 9 down to 6; order here has no effect, since
		// addGateWaypoints picks fields by gate number.
		pathPoint = GameObject.Find(path + "/gateAlign9").transform;
		gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateAlign8").transform;
		gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateAlign7").transform;
		gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateAlign6").transform;
		gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateStop9").transform;
		// Stop points for gates 7 to 9 are shifted by AdjustPositionByAngle using the aircraft
		// type and angle 353, while gate 6 below uses 83; align and bank points are not shifted.
		gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353f), pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateStop8").transform;
		gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353f), pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateStop7").transform;
		gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353f), pathPoint.name);

		pathPoint = GameObject.Find(path + "/gateStop6").transform;
		gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83f), pathPoint.name);

		// Used only for gate 6, which passes it before aligning.
		pathPoint = GameObject.Find(path + "/gateBank1").transform;
		gateBank1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		//only used for certain aircraft
		pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
		// Looked up for every aircraft, so these children must exist even when only SW4, DH8 and
		// DH8C use them.
		decelerateForExit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/exit_early").transform;
		exit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/turn1_early").transform;
		turn1_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/turn2_early").transform;
		turn2_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		// For these types the exit fields themselves are replaced by the early points, and the
		// list routes via turn1_early and turn2_early, giving ten points after the circuit points
		// rather than nine.
		if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C) {
			decelerateForExit = decelerateForExit_early;
			exit = exit_early;

			waypointList = new List<Waypoint>();
			
			// Circuit points first, then checkForCone trims from the head, then the approach is
			// appended, so trimming never touches final onward.
			addNearestCircuitPointsToList();
			checkForCone();

			Waypoint[] waypoints = {final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1_early, turn2_early, parkingQueue};
			waypointList.AddRange(waypoints);
		}
		else {
			waypointList = new List<Waypoint>();
			
			addNearestCircuitPointsToList();
			checkForCone();

			Waypoint[] waypoints = {final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1, parkingQueue};
			waypointList.AddRange(waypoints);
		}
		
		// Every waypoint above has already copied the elevation, so the reset cannot move them.
		aircraft.elevation = 0f;
		aircraft.apron = 2;
		aircraft.runwayUsing = "07L";
		aircraft.runwayCrossing = "99C";
	}
	
	// Update is called once per frame
	protected override void Update () {
		base.Update();
	}

	/// <summary>
	/// Appends to the route after parkingQueue. Gates 7 to 9 go align then stop, gate 6 passes
	/// gateBank1 first, and any other number, such as 1 to 5, adds nothing.
	/// </summary>
	public override void addGateWaypoints () {
		switch (aircraft.gate) {
			case 9:
				waypointList.Add(gateAlign9);
				waypointList.Add(gateStop9);
				break;
			case 8:
				waypointList.Add(gateAlign8);
				waypointList.Add(gateStop8);
				break;
			case 7:
				waypointList.Add(gateAlign7);
				waypointList.Add(gateStop7);
				break;
			case 6:
				waypointList.Add(gateBank1);
				waypointList.Add(gateAlign6);
				waypointList.Add(gateStop6);
				break;
			default:
				break;
		}
	}	
	
	/// <summary>
	/// Starts from downWind and drops leading circuit points based on directPoint(final). Traced:
	/// 50 drops two; 170, 5 or 355 drop one; 250 drops none and keeps downWind.
	/// </summary>
	public override void checkForCone () {
		aircraft.flightPhase = FlightPhase.downWind;
		
		//if heading towards base turn, get rid of waiting at turn and heading to start of the turn
		if (directPoint(final) > 23f && directPoint(final) < 143f) {
			// At least two entries must be present here, or List.RemoveAt throws
			// ArgumentOutOfRangeException.
			waypointList.RemoveAt(0);
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}
		else if (directPoint(final) > 343f || directPoint(final) < 183f)  {
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}
		
		// Reset on every path through this method, removed points or not.
		aircraft.changingRunways = false;
	}
	
}
