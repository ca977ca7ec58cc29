/*
 * Builds the waypoint route for the Arr_34_F arrival path in Awake from named children of the
 * Arr_34_F scene object, in the same way as the Arr_34 path. The differences are that this route
 * taxis through turn1, turn2 and turn3, gate stops are adjusted with a 90f angle, and the aircraft
 * is put on apron 2. The list starts with the points chosen by addNearestCircuitPointsToList and
 * trimmed by checkForCone, then runs from final approach to parkingQueue. addGateWaypoints appends
 * an align and stop pair only for gates 6, 7 and 8.
 */
using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Defines a circuit of WPts to be followed by a plane arriving into CG.
/// </summary>

public class Path_CG_Arr_34_F : AircraftPath
{
	/// <summary>
	/// Scratch reference reused for each lookup in Awake; it ends up pointing at the gateStop8
	/// object.
	/// </summary>
	private Transform pathPoint;

	public Path_CG_Arr_34_F ()
	{
	}

	/// <summary>
	/// base.Go() runs first because later lines read aircraft.elevation and aircraft.aircraftType;
	/// a child name missing under Arr_34_F makes Find return null and the .transform access throw.
	/// </summary>
	protected override void Awake(){
		base.Go();
		runwayAlignment = 360f;

		path = "Arr_34_F";
		pathPoint = GameObject.Find (path + "/ld").transform;
		// The six points from ld to finalRb keep the scene object's y; from final onward the
		// height is aircraft.elevation.
		ld = new Waypoint (pathPoint.position.x,pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/lb").transform;
		lb = new Waypoint (pathPoint.position.x,pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/finalLb").transform;
		finalLb = new Waypoint (pathPoint.position.x,pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/rd").transform;
		rd = new Waypoint (pathPoint.position.x,pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/rb").transform;
		rb = new Waypoint (pathPoint.position.x,pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/finalRb").transform;
		finalRb = new Waypoint (pathPoint.position.x,pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/final").transform;
		// aircraft.elevation is read here before Awake sets it to 0 at the end, so every point
		// from final to gateStop8 carries the entry value.
		final = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/final2").transform;
		final2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/final3").transform;
		final3 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/threshold").transform;
		threshold = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/delayDeceleration").transform;
		delayDeceleration = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/decelerateForExit").transform;
		decelerateForExit = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/exit").transform;
		exit = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/turn1").transform;
		turn1 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/turn2").transform;
		// turn2 and turn3 are extra taxi points on this path and appear in the route between turn1
		// and parkingQueue.
		turn2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/turn3").transform;
		turn3 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/parkingQueue").transform;
		parkingQueue = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/gateAlign6").transform;
		gateAlign6 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateAlign7").transform;
		gateAlign7 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateAlign8").transform;
		gateAlign8 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/gateStop6").transform;
		// x and z pass through AdjustPositionByAngle with the aircraft type and a 90f angle, which
		// differs from the 270f used on the Arr_34 path; the gateAlign points are not adjusted.
		gateStop6 = new Waypoint (AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 90f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 90f), pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateStop7").transform;
		gateStop7 = new Waypoint (AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 90f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 90f), pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateStop8").transform;
		gateStop8 = new Waypoint (AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 90f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 90f), pathPoint.name);

		// Create WPt list
		waypointList = new List<Waypoint>();

		// Find the nearest waypoints to add on to our list.
		addNearestCircuitPointsToList ();

		// Removes from index 0 of a list that so far holds only circuit points, so it needs enough
		// of them to remove; RemoveAt on too short a list throws ArgumentOutOfRangeException.
		checkForCone ();

		// Route tail from final approach to parkingQueue; the gate pair is not included and is
		// added by addGateWaypoints.
		waypointList.AddRange (new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1, turn2, turn3, parkingQueue});

		// Must stay after every waypoint that reads aircraft.elevation, or those points would be
		// built with 0 instead.
		aircraft.elevation = 0f;
		aircraft.apron = 2;
		aircraft.runwayUsing = "33";
		aircraft.runwayCrossing = "99C";
	}

	protected override void Update () {
		// Defers entirely to AircraftPath.Update.
		base.Update ();
	}

	/// <summary>
	/// Add the WPts needed to align with the available gate.
	/// </summary>
	public override void addGateWaypoints (){
		// Gates 6 to 8 append align then stop at the end of the list; gates 1 to 4 and any number
		// not listed leave the list unchanged on this path.
		switch (aircraft.gate) {
		case 1:
			break;
		case 2:
			break;
		case 3:
			break;
		case 4:
			break;
		case 6:
			waypointList.Add (gateAlign6);
			waypointList.Add (gateStop6);
			break;
		case 7:
			waypointList.Add (gateAlign7);
			waypointList.Add (gateStop7);
			break;
		case 8:
			waypointList.Add (gateAlign8);
			waypointList.Add (gateStop8);	
			break;
		}
	}

	/// <summary>
	/// If the point the plane is at is in the correct location
	/// to be changing runways already then scrap the extra waypoints.
	/// </summary>
	public override void checkForCone (){
		//set the default
		aircraft.flightPhase = FlightPhase.downWind;

		// Same ranges as on the Arr_34 path: above 300 or below 60 removes two leading entries,
		// above 260 to 300 or 60 to below 100 removes one, and 100 through 260 keeps all with
		// phase downWind. For example, 270 fails the first test and passes 270 > 260, so one entry
		// goes.
		if (directPoint (final) > 300f || directPoint (final) < 60f) {
			// Two RemoveAt(0) calls drop the first two entries, so at least two must be present.
			waypointList.RemoveAt (0);
			waypointList.RemoveAt (0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		} else if (directPoint (final) > 260f || directPoint (final) < 100f) {
			waypointList.RemoveAt (0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}
		// Set whichever branch ran.
		aircraft.changingRunways = false;
	}
}
