/*
 * Builds an arrival route from the children of the "Arr_16" scene object. In Awake,
 * addNearestCircuitPointsToList picks the circuit entry points and checkForCone trims them. The
 * final approach, landing roll, exit and taxi points up to parkingQueue are then appended. Circuit
 * points keep their scene height, while the other points use the aircraft's elevation as read
 * before it is set to zero. addGateWaypoints adds an align-and-stop pair for gates 1 to 4, with
 * stop positions passed through AdjustPositionByAngle at angle 270.
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Path_CG_Arr_16 : AircraftPath
{
	private Transform pathPoint;

	protected override void Awake ()
	{
		base.Go ();

		runwayAlignment = 180f;
		path = "Arr_16";

		// Waypoints // 


		// circuit waypoints


		pathPoint = GameObject.Find (path + "/ld").transform;
		// Circuit points keep the scene object's y value, so their heights come from the scene
		// layout.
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
		// From final onward, y is aircraft.elevation as it stands at this moment, not the scene
		// object's y value.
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

		pathPoint = GameObject.Find (path + "/parkingQueue").transform;
		parkingQueue = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/gateAlign1").transform;
		gateAlign1 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateAlign2").transform;
		gateAlign2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateAlign3").transform;
		gateAlign3 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateAlign4").transform;
		gateAlign4 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find (path + "/gateStop1").transform;
		// The raw x and z go through adjustGateStopX and adjustGateStopZ with the aircraft type
		// and 270, so the stored stop depends on the aircraft type, unlike the align points.
		gateStop1 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 270f), 
			aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 270f),
			pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateStop2").transform;
		gateStop2 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 270f), 
			aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 270f),
			pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateStop3").transform;
		gateStop3 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 270f), 
			aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 270f),
			pathPoint.name);
		pathPoint = GameObject.Find (path + "/gateStop4").transform;
		gateStop4 = new Waypoint (AdjustPositionByAngle.adjustGateStopX (pathPoint.position.x, aircraft.aircraftType, 270f), 
			aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ (pathPoint.position.z, aircraft.aircraftType, 270f),
			pathPoint.name);

		// make the list

		waypointList = new List<Waypoint> ();

		// Must run before checkForCone, which removes entries from the front of this list. The
		// fixed approach tail is appended only after that trimming, so none of it can be removed.
		addNearestCircuitPointsToList ();
		checkForCone ();

		waypointList.AddRange (new Waypoint[] { 
			final, final2, final3, threshold, delayDeceleration,
			decelerateForExit, exit, turn1, parkingQueue
		});

		// Zeroed only after every waypoint above has copied the earlier elevation. Moving this
		// line up would place the final, runway and taxi points at 0 instead.
		aircraft.elevation = 0;

		aircraft.apron = 1;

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
	/// Appends the align point and then the stop point for the aircraft's gate, so the align point
	/// is reached first. Gate values other than 1 to 4 add nothing.
	/// </summary>
	public override void addGateWaypoints ()
	{
		switch (aircraft.gate)
		{
		case 1:
			waypointList.Add (gateAlign1);
			waypointList.Add (gateStop1);
			break;

		case 2:
			waypointList.Add (gateAlign2);
			waypointList.Add (gateStop2);
			break;

		case 3:
			waypointList.Add (gateAlign3);
			waypointList.Add (gateStop3);
			break;

		case 4:
			waypointList.Add (gateAlign4);
			waypointList.Add (gateStop4);
			break;
		}
	}

	/// <summary>
	/// Decides how many leading circuit points to drop, based on the value directPoint returns for
	/// final. Strictly between 120 and 240 drops two points; otherwise, strictly between 80 and 280
	/// drops one; in both cases the phase becomes baseLeg. For example, 180 drops two, 100 drops
	/// one, and 80 or 300 drops none, so the phase stays downWind. The list needs at least that
	/// many entries, or RemoveAt throws. changingRunways is cleared in every case.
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
