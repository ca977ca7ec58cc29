/*
 * Builds the arrival route for an aircraft landing on the Arr_12_N layout and parking on apron 1.
 * Awake turns named scene markers into Waypoint fields and lets addNearestCircuitPointsToList
 * start waypointList. It then calls checkForCone, which may drop the first one or two entries and
 * sets the flight phase from directPoint(final), before appending the fixed run from final to
 * parkingQueue. Alignment and stop points for gates 1 to 4 are built here, but they enter the list
 * only when addGateWaypoints is called, and Awake does not call it.
 */
using UnityEngine;
using System.Collections.Generic;

// all the path information required for the Arr_12_N
public class Path_KJ_Arr_12_N : AircraftPath {
	
	private Transform pathPoint;
	
	public Path_KJ_Arr_12_N() : base() {}

	protected override void Awake () {
		// get the orders for this aircraft
		base.Go();
		
		// now construct the path
		// runway guide rod
		runwayAlignment = 112.5F;

		// path points - landing
		path = "Arr_12_N";
		pathPoint = GameObject.Find(path + "/ld").transform;
		// Circuit points ld to finalRb keep the marker's own y, so they carry height; from final
		// onward the y is aircraft.elevation. For a missing or inactive marker, GameObject.Find
		// returns null and .transform throws.
		ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/lb").transform;
		lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/finalLb").transform;
		finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);		
		pathPoint = GameObject.Find(path + "/rd").transform;
		rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/rb").transform;
		rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/finalRb").transform;
		finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/final").transform;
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

		// paths for Apron 1
		pathPoint = GameObject.Find(path + "/gateAlign1").transform;
		gateAlign1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign2").transform;
		gateAlign2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign3").transform;
		gateAlign3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateAlign4").transform;
		gateAlign4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/gateStop1").transform;
		// The stop's x and z are each passed to AdjustPositionByAngle together with the aircraft
		// type and 22.5, so the stored stop can differ from the marker's position. Only the name
		// is taken unchanged from the marker.
		gateStop1 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 22.5F), aircraft.elevation,
		                         AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 22.5F), pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop2").transform;
		gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 22.5F), aircraft.elevation,
		                         AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 22.5F), pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop3").transform;
		gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 22.5F), aircraft.elevation,
		                         AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 22.5F), pathPoint.name);
		pathPoint = GameObject.Find(path + "/gateStop4").transform;
		gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 22.5F), aircraft.elevation,
		                         AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 22.5F), pathPoint.name);
		// create the list
		waypointList = new List<Waypoint>();
		// checkForCone removes entries from the front of the list. It must run after
		// addNearestCircuitPointsToList has filled the list and before the fixed points are
		// appended, so that only circuit points can be removed. RemoveAt(0) on a list that is too
		// short throws ArgumentOutOfRangeException.
		addNearestCircuitPointsToList();
		checkForCone();
		// add to this runway specific waypoints.
		waypointList.AddRange( new Waypoint[] {
			final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1, parkingQueue
		});
		
		// and here also set information for the aircraft
		aircraft.elevation = 0;
		// aircraft.elevation is set to 0 only after every waypoint above has read it, so the route
		// keeps the elevation the aircraft had when Awake ran.
		aircraft.apron = 1;

		// for gnd ops
		aircraft.runwayUsing = "12";
		aircraft.runwayCrossing = "99C";
	}
	
	protected override void Update () {
		base.Update();
	}
	
	// the gate specific waypoints are added to the list
	public override void addGateWaypoints() {
		// Gates 1 to 4 add their alignment point and then their stop. Gates 5 to 9, and any other
		// number, add nothing.
		switch(aircraft.gate) {
		case 1:
			waypointList.Add(gateAlign1);
			waypointList.Add(gateStop1);
			break;
		case 2:
			waypointList.Add(gateAlign2);
			waypointList.Add(gateStop2);
			break;
		case 3:
			waypointList.Add(gateAlign3);
			waypointList.Add(gateStop3);
			break;
		case 4:
			waypointList.Add(gateAlign4);
			waypointList.Add(gateStop4);
			break;
		case 5:
			break;
		case 6:
			break;
		case 7:
			break;
		case 8:
			break;
		case 9:
			break;
		}
	}
	
	/* 
	 * Determine if the aircraft is cutting the corner of the approach
	 * Replan the approach and set up the correct approach for the aircraft.
	 */	
	public override void checkForCone() {
		// The phase starts as downWind and becomes baseLeg only when a branch removes entries;
		// directPoint(final) is evaluated again in each test. For example, 100 lies in (52.5,
		// 172.5), so two entries go. 30 or 200 lie only in the wider (12.5, 212.5), so one entry
		// goes, and exactly 52.5 also falls to the second branch. 250 or exactly 12.5 remove
		// nothing and leave downWind. changingRunways is cleared at the end in every case.
		aircraft.flightPhase = FlightPhase.downWind;
		// remove the path to final if cutting the corner
		if ((directPoint(final) > 52.5F) &&
			(directPoint(final) < 172.5F)) {
			waypointList.RemoveAt(0);
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		} else if ((directPoint(final) > 12.5F) && 
				   (directPoint(final) < 212.5F)) {
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}
		// reset the changing the runway.
		// note: any aircraft that is changing the runways that reaches here
		// is on the downwind leg and must change runways.
		aircraft.changingRunways = false;
	}
}
