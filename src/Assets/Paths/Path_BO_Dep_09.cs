/*
 * Builds a departure route for one aircraft on runway 09 in the same way: Awake reads the
 * positions of named children under the "Dep_09" scene object into Waypoint fields, then orders
 * them into waypointList. The gate decides the opening pushback and apron segment. The taxi,
 * line-up, takeoff and exit points follow, and the exit is picked at random from two endings.
 * Apron points keep their scene height, and all later points take aircraft.elevation. Awake must
 * finish filling the pushback and apron fields and creating the list before it calls
 * addGateWaypoints.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_BO_Dep_09 : AircraftPath {
	/// <summary>
	/// Reused for every lookup below; after Awake it is left on the endOfPath2 transform.
	/// </summary>
	Transform pathPoint; //temporary pointer to a path based off a Unity Transform

	/// <summary>
	/// Empty; setup is done in Awake.
	/// </summary>
	public Path_BO_Dep_09() {
		
	}

	protected override void Awake() {
		// Runs before any read of aircraft or any write to the inherited waypoint fields in this
		// method.
		base.Go();
		runwayAlignment = 74f;
		// Prefix for every Find call, which therefore looks up paths such as "Dep_09/turn1".
		path = "Dep_09";

		// A missing child makes GameObject.Find return null, and the .transform access then
		// throws, so Awake stops before the route exists. These apron markers keep their own y.
		pathPoint = GameObject.Find(path+"/pushbackStop1").transform;
		pushbackStop1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pushbackStop2").transform;
		pushbackStop2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pushbackStop3").transform;
		pushbackStop3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pushbackStop4").transform;
		pushbackStop4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pushbackStop5").transform;
		pushbackStop5 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pushbackStop6").transform;
		pushbackStop6 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pushbackStop7").transform;
		pushbackStop7 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pushbackStop8").transform;
		pushbackStop8 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pushbackStop9").transform;
		pushbackStop9 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/apronTurn1").transform;
		apronTurn1 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/apronTurn2").transform;
		apronTurn2 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/apronTurn3").transform;
		apronTurn3 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/apronTurn4").transform;
		apronTurn4 = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/turn1").transform;
		// The scene y is dropped from here on, and aircraft.elevation gives a single height for
		// taxi and runway points.
		turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/turn2").transform;
		turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/turn3").transform;
		turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/turn4").transform;
		turn4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/holdForOther1").transform;
		holdForOther1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pastHoldForOther1").transform;
		pastHoldForOther1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/holdForOther2").transform;
		holdForOther2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pastHoldForOther2").transform;
		pastHoldForOther2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/makeAircraftATaxiShort").transform;
		makeAircraftATaxiShort = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/holdShortLine").transform;
		holdShortLine = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/pastHoldShortLine").transform;
		pastHoldShortLine = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/turnToLineUp").transform;
		turnToLineUp = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/lineUp").transform;
		lineUp = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/accelerate").transform;
		accelerate = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/rotate_s").transform;
		rotate_s = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/rotate_m").transform;
		rotate_m = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/rotate_l").transform;
		rotate_l = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/departureTurn").transform;
		departureTurn = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/endOfPath1").transform;
		endOfPath1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		pathPoint = GameObject.Find(path+"/endOfPath2").transform;
		endOfPath2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

		// With Random.value in [0, 1], a draw below 0.5 selects endOfPath1 and any other draw
		// selects endOfPath2.
		if(Random.value<0.5f) {
			endOfPath = endOfPath1;
		} else {
			endOfPath = endOfPath2;
		}

		// Must exist before addGateWaypoints, which only appends to it.
		waypointList = new List<Waypoint>();
		addGateWaypoints();
		// These 13 points follow the gate segment in travel order, going from turn3 straight to
		// holdShortLine. For gate 7 the list is pushbackStop7, pushbackStop6, apronTurn3,
		// apronTurn4 and then these 13, 17 entries in all.
		waypointList.AddRange(new Waypoint[] {turn1, turn2, turn3, holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate, rotate_s, rotate_m, rotate_l, departureTurn, endOfPath});
		//set runways aircraft is using
		aircraft.runwayUsing = "09";
		// The two crossing fields receive one and the same value.
		aircraft.runwayCrossing = "99C";
		aircraft.runwayCrossing2 = "99C";
	}

	//add gate-specific waypoints to path
	public override void addGateWaypoints() {
		// For gates 1 to 5, stops run upward from the gate's number to 5, then apronTurn1 and
		// apronTurn2 follow. For gates 6 to 9, stops run downward to 6, then apronTurn3 and
		// apronTurn4 follow. Example: gate 2 gives stops 2, 3, 4 and 5 plus two apron turns, six
		// entries. Any other gate adds nothing, and repeated calls append duplicates.
		switch(aircraft.gate) {
			case 1:
				waypointList.Add(pushbackStop1);
				waypointList.Add(pushbackStop2);
				waypointList.Add(pushbackStop3);
				waypointList.Add(pushbackStop4);
				waypointList.Add(pushbackStop5);
				waypointList.Add(apronTurn1);
				waypointList.Add(apronTurn2);
			break;

			case 2:
				waypointList.Add(pushbackStop2);
				waypointList.Add(pushbackStop3);
				waypointList.Add(pushbackStop4);
				waypointList.Add(pushbackStop5);
				waypointList.Add(apronTurn1);
				waypointList.Add(apronTurn2);
			break;

			case 3:
				waypointList.Add(pushbackStop3);
				waypointList.Add(pushbackStop4);
				waypointList.Add(pushbackStop5);
				waypointList.Add(apronTurn1);
				waypointList.Add(apronTurn2);
			break;

			case 4:
				waypointList.Add(pushbackStop4);
				waypointList.Add(pushbackStop5);
				waypointList.Add(apronTurn1);
				waypointList.Add(apronTurn2);
			break;

			case 5:
				waypointList.Add(pushbackStop5);
				waypointList.Add(apronTurn1);
				waypointList.Add(apronTurn2);
			break;

			// Gate 6 pushes back to stop 6 alone before joining its apron turns.
			case 6:
				waypointList.Add(pushbackStop6);
				waypointList.Add(apronTurn3);
				waypointList.Add(apronTurn4);
			break;

			case 7:
				waypointList.Add(pushbackStop7);
				waypointList.Add(pushbackStop6);
				waypointList.Add(apronTurn3);
				waypointList.Add(apronTurn4);
			break;

			case 8:
				waypointList.Add(pushbackStop8);
				waypointList.Add(pushbackStop7);
				waypointList.Add(pushbackStop6);
				waypointList.Add(apronTurn3);
				waypointList.Add(apronTurn4);
			break;

			case 9:
				waypointList.Add(pushbackStop9);
				waypointList.Add(pushbackStop8);
				waypointList.Add(pushbackStop7);
				waypointList.Add(pushbackStop6);
				waypointList.Add(apronTurn3);
				waypointList.Add(apronTurn4);
			break;
		}
	}

	/// <summary>
	/// Sets the phase to taxiOut and changes nothing else.
	/// </summary>
	public override void setFlightPhase() {
		aircraft.flightPhase = FlightPhase.taxiOut;
	}

}
