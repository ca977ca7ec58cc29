/*
 * Builds the waypoint route for an aircraft arriving on runway 25L into the inherited
 * waypointList. Awake reads named children of the "Arr_25L" scene object into Waypoints and swaps
 * in early exit points for some aircraft types. It then assembles the list: the circuit points
 * from addNearestCircuitPointsToList, trimmed by checkForCone, then the approach, rollout and taxi
 * points up to parkingQueue. addGateWaypoints later appends the points for gates 6 to 9, and it
 * differs from the 24R path mainly in its turn points and gate set.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_LA_Arr_25L : AircraftPath {

	/// <summary>
	/// Holds only the transform found most recently in Awake.
	/// </summary>
	Transform pathPoint;
	
	public Path_LA_Arr_25L () 
	{
	}
	
	protected override void Awake() {

		// Called before any other work here, so later reads of aircraft follow whatever it sets
		// up.
		base.Go ();
		runwayAlignment = 263.0f;
		// Every Find below is prefixed with this parent name.
		path = "Arr_25L";

		
		// A missing child makes GameObject.Find return null, and .transform then throws, so the
		// scene must contain each name.
		pathPoint = GameObject.Find (path + "/ld").transform;
		// The circuit points keep the scene object's own Y.
		ld = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/lb").transform;
		lb = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/finalLb").transform;
		finalLb = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/rd").transform;
		rd = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/rb").transform;
		rb = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/finalRb").transform;
		finalRb = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/final").transform;
		// These points instead take aircraft.elevation as read now, before Awake sets it to 0.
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
		
		pathPoint = GameObject.Find (path + "/makeAircraftATaxiShort").transform;
		makeAircraftATaxiShort = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/holdForOther").transform;
		holdForOther = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/pastHoldForOther").transform;
		pastHoldForOther = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/turn1").transform;
		// This path loads turn1 and turn2, which 24R does not; turn1 is used by the standard route
		// and turn2 only by gate 6.
		turn1 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/turn2").transform;
		turn2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/turn3").transform;
		turn3 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/parkingQueue").transform;
		parkingQueue = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		//------------------------------------------------------------------------------

		pathPoint = GameObject.Find (path + "/gateAlign6").transform;
		gateAlign6 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/gateAlign7").transform;
		gateAlign7 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/gateAlign8").transform;
		gateAlign8 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/gateAlign9").transform;
		gateAlign9 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/gateStop9").transform;
		// Gates 7 to 9 pass angle 353 to both adjust calls, which shift X and Z by aircraft type.
		gateStop9 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 353.0f),
		                          aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 353.0f), pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/gateStop8").transform;
		gateStop8 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 353.0f),
		                          aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 353.0f), pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/gateStop7").transform;
		gateStop7 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 353.0f),
		                          aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 353.0f), pathPoint.name);
		
		pathPoint = GameObject.Find (path + "/gateStop6").transform;
		// Gate 6 uses 83 instead.
		gateStop6 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 83.0f),
		                          aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 83.0f), pathPoint.name);

		//------------------------------------------------------------------------------

		pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
		// Loaded for every aircraft, so these objects must exist even when the type uses the
		// standard exit.
		decelerateForExit_early = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/exit_early").transform;
		exit_early = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort_early").transform;
		makeAircraftATaxiShort_early = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/holdForOther_early").transform;
		holdForOther_early = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/pastHoldForOther_early").transform;
		pastHoldForOther_early = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/turn1_early").transform;
		turn1_early = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		pathPoint = GameObject.Find(path + "/turn2_early").transform;
		turn2_early = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		// The early points overwrite the shared exit fields first, so the array literal below
		// picks them up.
		if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C) {
			decelerateForExit = decelerateForExit_early;
			exit = exit_early;
			makeAircraftATaxiShort = makeAircraftATaxiShort_early;
			holdForOther = holdForOther_early;
			pastHoldForOther = pastHoldForOther_early;
			
			waypointList = new List<Waypoint> ();
			// The list must be fresh and hold only circuit points when checkForCone removes from
			// the front.
			addNearestCircuitPointsToList ();
			checkForCone ();
			
			// The early route goes through turn1_early and turn2_early.
			Waypoint[] waypointsBeforeTurn3 = {final, final2, final3, threshold, delayDeceleration, decelerateForExit,
				exit, makeAircraftATaxiShort, holdForOther, pastHoldForOther, turn1_early, turn2_early, parkingQueue};
			waypointList.AddRange (waypointsBeforeTurn3);
		} else {
			
			waypointList = new List<Waypoint> ();
			addNearestCircuitPointsToList ();
			checkForCone ();
			
			// The standard route here passes turn1 before parkingQueue, unlike the standard 24R
			// route.
			Waypoint[] waypointsBeforeTurn3 = {final, final2, final3, threshold, delayDeceleration, decelerateForExit,
				exit, makeAircraftATaxiShort, holdForOther, pastHoldForOther, turn1, parkingQueue};
			waypointList.AddRange (waypointsBeforeTurn3);
		}
		// The waypoints above have already captured the elevation, so zeroing it here does not
		// change them.
		aircraft.elevation = 0.0f;
		aircraft.apron = 2;
		aircraft.runwayUsing = "25L";
		aircraft.runwayCrossing = "25R";
	}

	// Update is called once per frame
	protected override void Update ()
	{
		// Only forwards to the base class.
		base.Update ();
	}

	/// <summary>
	/// Runs after Awake, since it appends past parkingQueue.
	/// </summary>
	public override void addGateWaypoints() {
		switch (aircraft.gate) {
		// Gate 6 uses turn2, not turn3. An early-route aircraft therefore passes turn2_early and
		// then turn2, which are separate waypoint objects.
		case 6:
			waypointList.Add (turn2);
			waypointList.Add (gateAlign6);
			waypointList.Add (gateStop6);
			break;
		case 7:
			// Gates 7, 8 and 9 each go turn3, then their own align point, then their stop point.
			waypointList.Add (turn3);
			waypointList.Add (gateAlign7);
			waypointList.Add (gateStop7);
			break;
		case 8:
			waypointList.Add (turn3);
			waypointList.Add (gateAlign8);
			waypointList.Add (gateStop8);
			break;
		case 9:
			waypointList.Add (turn3);
			waypointList.Add (gateAlign9);
			waypointList.Add (gateStop9);
			break;
		// Gates outside 6 to 9, including the 24R gates 1 to 5, add nothing here.
		default:
			break;
		}
	}

    /// <summary>
    /// Trims the leading circuit points by the value directPoint returns for final, with bounds
    /// identical to 24R.
    /// </summary>
    public override void checkForCone()
    {
        aircraft.flightPhase = FlightPhase.downWind;
        // For example, 300 falls in the first range and two points are dropped, 170 or 330 drops
        // one, and 50 drops none and stays downwind.
        if (directPoint(final) > 203.0f && directPoint(final) < 323.0f)
        {
            // change from ld and lb to straight to final
            // since heading is perpendicular to runway
            waypointList.RemoveAt(0);
            // This second removal takes what was originally the second entry, so the list needs at
            // least two circuit points or RemoveAt throws.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 163.0f || directPoint(final) < 3.0f)
        {
            // change from ld to lb
            // to craft a tighter downwind leg
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Reset whether or not any points were removed.
        aircraft.changingRunways = false;
    }
}
