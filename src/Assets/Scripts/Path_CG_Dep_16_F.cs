/*
 * Builds the departure route for the Dep_16_F path in Awake from named children of the Dep_16_F
 * scene object. waypointList begins with the pushback stop for gate 6, 7 or 8, when aircraft.gate
 * holds one of these. It then runs through turn1 to turn5, hold short, line up and the take-off
 * roll, followed by the crosswind, downwind, drop and arrive points. Gates 1 to 4 add no pushback
 * point on this path, and setFlightPhase puts the aircraft into taxiOut.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

/// <summary>
/// Defines a route of WPts to be followed by a plane departing from CG.
/// </summary>

public class Path_CG_Dep_16_F : AircraftPath
{
	/// <summary>
	/// Scratch reference reused for each lookup in Awake.
	/// </summary>
	private Transform pathPoint;

	public Path_CG_Dep_16_F ()
	{
	}

	/// <summary>
	/// base.Go() runs before the lookups because turn1 onward read aircraft.elevation; a missing
	/// child under Dep_16_F makes the .transform access throw and ends Awake early.
	/// </summary>
	protected override void Awake(){
		base.Go();
		runwayAlignment = 180f;
		path = "Dep_16_F";

		pathPoint = GameObject.Find (path + "/changeArrowDirectionDown").transform;
		// Built here but not added to waypointList by this class.
		changeArrowDirectionDown = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/changeArrowDirection1").transform;
		changeArrowDirection1 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/pushbackStop6").transform;
		// Pushback stops keep the scene y; the points from turn1 on use aircraft.elevation, which
		// this class never resets.
		pushbackStop6 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/pushbackStop7").transform;
		pushbackStop7 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/pushbackStop8").transform;
		pushbackStop8 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/turn1").transform;
		turn1 = new Waypoint (pathPoint.position.x,aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/turn2").transform;
		turn2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/turn3").transform;
		turn3 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/turn4").transform;
		// turn1 to turn5 give this path five taxi points before holdShortLine.
		turn4 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/turn5").transform;
		turn5 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/holdShortLine").transform;
		holdShortLine = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/pastHoldShortLine").transform;
		pastHoldShortLine = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/turnToLineUp").transform;
		turnToLineUp = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/lineUp").transform;
		lineUp = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/accelerate").transform;
		accelerate = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/rotate_s").transform;
		rotate_s = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/rotate_m").transform;
		rotate_m = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/rotate_l").transform;
		rotate_l = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/crosswind").transform;
		// crosswind, downwind, drop and arrive follow rotate_l in the list, so the route continues
		// past take-off through these four points.
		crosswind = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/downwind").transform;
		downwind = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/drop").transform;
		drop = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/arrive").transform;
		arrive = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		if (UnityEngine.Random.value < 0.5f) {
			endOfPath = endOfPath1;
		} else {
			endOfPath = endOfPath2;
		}

		// Create WPt list
		waypointList = new List<Waypoint>();

		//pushback will be added after instantiation set gate is called
		addGateWaypoints();

		// Any pushback stop is already at index 0 because addGateWaypoints ran first; with no
		// matching gate, the route starts at turn1 and ends at arrive.
		waypointList.AddRange (new Waypoint[] {turn1, turn2, turn3, turn4, turn5, holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s, rotate_m, rotate_l, crosswind, downwind, drop, arrive});

		aircraft.runwayUsing = "15";
		aircraft.runwayCrossing = "99C";
	}

	/// <summary>
	/// Add the WPts needed to pushback.
	/// </summary>
	public override void addGateWaypoints (){
		// Only gates 6 to 8 append a pushback stop, placed after whatever the list holds at call
		// time; gates 1 to 4 and any number not listed leave the list unchanged.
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
			waypointList.Add (pushbackStop6);
			break;
		case 7:
			waypointList.Add (pushbackStop7);
			break;
		case 8:
			waypointList.Add (pushbackStop8);
			break;
		}
	}

	/// <summary>
	/// Set the flight phase for taxiing out.
	/// </summary>
	public override void setFlightPhase (){
		// Sets only the phase and leaves the waypoint list untouched.
		aircraft.flightPhase = FlightPhase.taxiOut;        
	}

}
