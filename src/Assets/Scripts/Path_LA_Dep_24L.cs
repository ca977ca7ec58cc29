/*
 * Builds the departure route for runway 24L from markers under the Dep_24L scene object. Awake
 * turns each marker into a Waypoint and picks one of two end points at random. It then fills
 * waypointList with the gate leg from addGateWaypoints and a fixed tail from turn2 to the chosen
 * end. The gate switch covers gates 1–6, and setFlightPhase starts the aircraft in taxiOut.
 */
using UnityEngine;

public class Path_LA_Dep_24L : AircraftPath
{
	private Transform pathPoint;

	protected override void Awake ()
	{
		// Go runs before aircraft.elevation and aircraft.gate are read.
		Go();
		runwayAlignment = 263;
		path = "Dep_24L";
		// A missing "Dep_24L/<marker>" makes GameObject.Find return null, and the .transform
		// access then throws.
		pathPoint = GameObject.Find (path + "/pushbackStop1").transform;
		pushbackStop1 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/pushbackStop2").transform;
		pushbackStop2 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/pushbackStop3").transform;
		pushbackStop3 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		// turn1 is found between the stops, but lookup order has no effect; only the list built
		// below sets the route order.
		pathPoint = GameObject.Find (path + "/turn1").transform;
		// Turns and later points take aircraft.elevation for y, while pushback stops keep their
		// marker's height.
		turn1 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/pushbackStop4").transform;
		pushbackStop4 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/pushbackStop5").transform;
		pushbackStop5 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/pushbackStop6").transform;
		pushbackStop6 = new Waypoint (pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/turn2").transform;
		turn2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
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
		pathPoint = GameObject.Find (path + "/departureTurn").transform;
		departureTurn = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/endOfPath1").transform;
		endOfPath1 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		pathPoint = GameObject.Find (path + "/endOfPath2").transform;
		endOfPath2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		// Random.value lies in [0,1], so each end point is picked about half the time, once per
		// Awake.
		if (Random.value < 0.5) 
		{
			endOfPath = endOfPath1;
		}
		else
		{
			endOfPath = endOfPath2;
		}

		// The gate leg must be appended to this new list before the tail.
		waypointList = new System.Collections.Generic.List<Waypoint>();
		addGateWaypoints ();
		// Gate 2 gives pushbackStop2 plus these 11, for 12 waypoints; gate 5 gives pushbackStop5
		// and turn1 plus these 11, for 13.
		Waypoint[] arrayWaypt = 
			{ 
				turn2, holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s, 
				rotate_m, rotate_l, departureTurn, endOfPath 
			};
		waypointList.AddRange(arrayWaypt);
		aircraft.runwayUsing = "24L";
	}

	/// <summary>
	/// Gates 1–3 go from their pushback stop straight to turn2 in the tail, while gates 4–6 pass
	/// turn1 first. Any other gate value matches no case, so its route starts at turn2 with no
	/// pushback stop.
	/// </summary>
	public override void addGateWaypoints ()
	{
		switch (aircraft.gate) 
		{
		case 1:
			waypointList.Add(pushbackStop1);
			break;
		case 2:
			waypointList.Add(pushbackStop2);
			break;
		case 3:
			waypointList.Add(pushbackStop3);
			break;
		case 4:
			waypointList.Add(pushbackStop4);
			waypointList.Add(turn1);
			break;
		case 5:
			waypointList.Add(pushbackStop5);
			waypointList.Add(turn1);
			break;
		case 6:
			waypointList.Add(pushbackStop6);
			waypointList.Add(turn1);
			break;
		}
	}

	public override void setFlightPhase ()
	{
		// The route starts in taxiOut, as on 07L.
		aircraft.flightPhase = FlightPhase.taxiOut;
	}
}
