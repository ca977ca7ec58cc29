/*
 * Builds an arrival route from the children of the "Arr_16_F" scene object.
 * addNearestCircuitPointsToList picks the circuit entry points and checkForCone trims them. The
 * final approach, landing roll, exit, turn1 to turn3 and parkingQueue points are then appended.
 * Circuit points keep their scene height, while the rest use the aircraft's elevation before it is
 * zeroed. The aircraft is put on apron 2, and addGateWaypoints handles gates 6 to 8, with stop
 * positions adjusted at angle 90.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Path_CG_Arr_16_F : AircraftPath
{
	private Transform pathPoint;

	protected override void Awake ()
	{
		base.Go ();

		runwayAlignment = 180f;
		path = "Arr_16_F";

		// Waypoints // 


		// circuit waypoints


		pathPoint = GameObject.Find (path + "/ld").transform;
		// These circuit points keep the scene object's y value, so their heights come from the
		// scene layout.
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
		// From here on, y is the aircraft's current elevation rather than the scene object's y
		// value.
		final = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/final2").transform;
		final2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/final3").transform;
		final3 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		// end of circuit waypoints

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
		// The stop position is passed through adjustGateStopX and adjustGateStopZ with the
		// aircraft type and 90, so it varies by aircraft type; the align points use raw scene x
		// and z.
		gateStop6 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 90), 
			aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 90), 
			pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateStop7").transform;
		gateStop7 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 90), 
			aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 90), 
			pathPoint.name); 
		pathPoint = GameObject.Find (path + "/gateStop8").transform;
		gateStop8 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 90), 
			aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 90),
			pathPoint.name);

		// make the list

		waypointList = new List<Waypoint> ();

		// Fills the list with circuit points before checkForCone trims its front entries. Because
		// the approach tail is added afterwards, trimming never touches it.
		addNearestCircuitPointsToList ();
		checkForCone ();

		waypointList.AddRange (new Waypoint[] { 
			final, final2, final3, threshold, delayDeceleration,
			decelerateForExit, exit, turn1, turn2, turn3, parkingQueue
		});

		// Zeroed only after every waypoint above has taken the earlier elevation. Moving this line
		// up would put the final and taxi points at 0.
		aircraft.elevation = 0;

		aircraft.apron = 2;

		aircraft.runwayUsing = "15";
		aircraft.runwayCrossing = "99C";

	}

	/// <summary>
	/// Adds nothing to the base per-frame behavior.
	/// </summary>
	protected override void Update ()
	{
		base.Update ();
	}

	/// <summary>
	/// Appends the align point and then the stop point for gates 6, 7 or 8. Any other gate value
	/// leaves the list unchanged.
	/// </summary>
	public override void addGateWaypoints ()
	{
		switch (aircraft.gate)
		{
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
	/// Uses the directPoint value for final to trim the front of the list. Strictly between 120 and
	/// 240 removes two points; otherwise, strictly between 80 and 280 removes one; in both cases
	/// the phase becomes baseLeg. For example, 250 removes one point, while 60 removes none and
	/// leaves the phase at downWind. The list needs at least that many entries, or RemoveAt throws,
	/// and changingRunways is always cleared.
	/// </summary>
	public override void checkForCone ()
	{
		aircraft.flightPhase = FlightPhase.downWind;
		if (directPoint (final) > 120f && directPoint (final) < 240f)
		{
			waypointList.RemoveAt (0);
			waypointList.RemoveAt (0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		} else if (directPoint (final) > 80f && directPoint (final) < 280f)
		{
			waypointList.RemoveAt (0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}

		aircraft.changingRunways = false;
	}

}
