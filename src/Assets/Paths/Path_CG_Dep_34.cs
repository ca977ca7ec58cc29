/*
 * Builds the taxi-out and departure route for an aircraft leaving a gate on the Dep_34 layout.
 * Awake reads named marker objects from the scene and turns their positions into Waypoint fields.
 * It then fills waypointList, whose entries stay in the order they are added. addGateWaypoints
 * supplies the first entries for the aircraft's gate, and Awake appends the shared runway points
 * from turn2 through a randomly chosen endOfPath. The waypoints must be built before
 * addGateWaypoints runs, because it adds the fields themselves. setFlightPhase puts the aircraft
 * in the taxi-out phase.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_CG_Dep_34 : AircraftPath {

	private Transform pathPoint;
	
	public Path_CG_Dep_34() : base() {}

	protected override void Awake () {
		// get the orders for this aircraft
		base.Go();
		
		// now construct the path
		// runway guide rod
		runwayAlignment = 360;
		
		// path points
		path = "Dep_34";
		// push back stops
		pathPoint = GameObject.Find(path + "/pushbackStop1").transform;
		// Pushback stops keep the marker's own y, while the taxi and runway points below use
		// aircraft.elevation as their height. For a missing or inactive marker, GameObject.Find
		// returns null and .transform throws, so a renamed marker stops Awake before the list is
		// built.
		pushbackStop1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/pushbackStop2").transform;
		pushbackStop2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/pushbackStop3").transform;
		pushbackStop3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/pushbackStop4").transform;
		pushbackStop4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		// Stops 6 to 8 are read from the Dep_34_F group instead of from path, so this route and
		// the Dep_34_F route read the same markers for those gates.
		pathPoint = GameObject.Find("Dep_34_F/pushbackStop6").transform;
		pushbackStop6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find("Dep_34_F/pushbackStop7").transform;
		pushbackStop7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find("Dep_34_F/pushbackStop8").transform;
		pushbackStop8 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		// waypoints
		pathPoint = GameObject.Find(path + "/turn1").transform;
		turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/turn2").transform;
		turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/holdShortLine").transform;
		holdShortLine = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/pastHoldShortLine").transform;
		pastHoldShortLine = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/turnToLineUp").transform;
		turnToLineUp = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/lineUp").transform;
		lineUp = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/accelerate").transform;
		accelerate = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/rotate_s").transform;
		rotate_s = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/rotate_m").transform;
		rotate_m = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/rotate_l").transform;
		rotate_l = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/departureTurn").transform;
		departureTurn = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path + "/endOfPath1").transform;
		endOfPath1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/endOfPath2").transform;
		endOfPath2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		// randomly pick endofpath1 or 2
		if (Random.value < 0.5) endOfPath = endOfPath1;
		else endOfPath = endOfPath2;

		// create the list
		waypointList = new List<Waypoint>();
		// Random.value above picks endOfPath1 when it is below 0.5, so each end point is chosen
		// for about half of the departures, once per Awake. Gate points go in before the AddRange
		// so they come first. For example, gate 2 gives pushbackStop2, turn1, turn2 and onward;
		// gate 7 gives pushbackStop7, turn2 and onward; gate 5 or 9 adds nothing, so the list
		// starts at turn2.
		addGateWaypoints();
		// add to this runway specific waypoints.
		waypointList.AddRange( new Waypoint[] {
			turn2, holdShortLine, pastHoldShortLine, turnToLineUp,
			lineUp, accelerate, rotate_s, rotate_m, rotate_l, departureTurn, endOfPath
		});
		
		// and here also set information for the aircraft
		// for gnd ops
		aircraft.runwayUsing = "33";
		aircraft.runwayCrossing = "99C";
	}

	// the gate specific waypoints are added to the list
	public override void addGateWaypoints() {
		// Gates 1 to 4 push back to their own stop and then join at turn1. Gates 6 to 8 add only
		// their stop, so their next entry is turn2. Any other gate number matches no case and adds
		// nothing.
		switch(aircraft.gate) {
		case 1:
			waypointList.Add(pushbackStop1);
			waypointList.Add(turn1);
			break;
		case 2:
			waypointList.Add(pushbackStop2);
			waypointList.Add(turn1);
			break;
		case 3:
			waypointList.Add(pushbackStop3);
			waypointList.Add(turn1);
			break;
		case 4:
			waypointList.Add(pushbackStop4);
			waypointList.Add(turn1);
			break;
		case 6:
			waypointList.Add(pushbackStop6);
			break;
		case 7:
			waypointList.Add(pushbackStop7);
			break;
		case 8:
			waypointList.Add(pushbackStop8);
			break;
		}
	}
	
	// for the taxi out procedure, the aircraft starts in the taxi out phase
	public override void setFlightPhase() {
		aircraft.flightPhase = FlightPhase.taxiOut;
	}
}
