/*
 * Builds the route for an aircraft arriving on runway "27" from child objects of the scene object
 * "Arr_27". Awake turns those positions into waypoints, adds the nearest circuit points, lets
 * checkForCone trim them by directPoint(final), and appends a shorter chain ending at
 * parkingQueue. addGateWaypoints adds the gate leg afterwards. The final aircraft settings are
 * written only after all waypoints have read aircraft.elevation.
 */
using UnityEngine;
using System.Collections.Generic;

public class Path_BO_Arr_27 : AircraftPath{
	
	/// <summary>
	/// Reused by every Find in Awake; afterwards it refers only to the last point found.
	/// </summary>
	Transform pathPoint;
	
	public Path_BO_Arr_27()
	{
	}
	
	protected override void Awake(){
		// Go runs before aircraft is first read below.
		Go ();
		runwayAlignment = 254f;
		path = "Arr_27";
		
		// Every "Arr_27/..." child must exist, because a null result from Find fails at
		// .transform. Circuit points keep their scene y.
		pathPoint = GameObject.Find (path + "/ld").transform;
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
		
		
		// These points take aircraft.elevation as y rather than the scene height.
		pathPoint = GameObject.Find (path + "/final").transform;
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
		turn2 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name); 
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
		pathPoint = GameObject.Find (path + "/gateAlign5").transform;
		gateAlign5 = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name); 
		
		pathPoint = GameObject.Find (path + "/gateStop1").transform;
		// Gate stops shift x and z via AdjustPositionByAngle by aircraft type, with 208f for gates
		// 1 to 4 and 224f for gate 5.
		gateStop1 = new Waypoint (AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 208f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 208f), pathPoint.name); 
		pathPoint = GameObject.Find (path + "/gateStop2").transform;
		gateStop2 = new Waypoint (AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 208f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 208f), pathPoint.name); 
		pathPoint = GameObject.Find (path + "/gateStop3").transform;
		gateStop3 = new Waypoint (AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 208f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 208f), pathPoint.name); 
		pathPoint = GameObject.Find (path + "/gateStop4").transform;
		gateStop4 = new Waypoint (AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 208f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 208f), pathPoint.name); 
		pathPoint = GameObject.Find (path + "/gateStop5").transform;
		gateStop5 = new Waypoint (AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 224f), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 224f), pathPoint.name); 
		
		
		waypointList = new List<Waypoint> ();
		
		addNearestCircuitPointsToList ();
		// This must run before the AddRange so that RemoveAt(0) only removes circuit points. It
		// needs one or two entries to be present, depending on the branch taken.
		checkForCone ();
		
		
		
		// Ten waypoints are appended in route order, with only turn1 and turn2 before
		// parkingQueue.
		waypointList.AddRange (new Waypoint[] {final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit, turn1, turn2, parkingQueue});
		
		
		// Zeroed last; doing this earlier would flatten every final, taxi and gate waypoint to
		// height 0.
		aircraft.elevation = 0;
		aircraft.apron = 1;
		aircraft.runwayUsing = "27";
		aircraft.runwayCrossing = "99C";
		aircraft.runwayCrossing2 = "99C";
	}
	
	protected override void Update () {
		// Defers entirely to the base class each frame.
		base.Update ();
	}
	
	/// <summary>
	/// Appends after parkingQueue. For gates 1 to 5 the align points run down from gateAlign5 to
	/// the gate number, so gate 4 adds gateAlign5, gateAlign4 and gateStop4. Gates 6 to 9 run
	/// upward from gateAlign6. Unlisted gate values add nothing.
	/// </summary>
	public override void addGateWaypoints(){
		switch (aircraft.gate)
		{
			
		case 1: 
			waypointList.Add(gateAlign5);
			waypointList.Add(gateAlign4);
			waypointList.Add(gateAlign3);
			waypointList.Add(gateAlign2);
			waypointList.Add(gateAlign1);
			waypointList.Add(gateStop1);
			break;
		case 2: 
			waypointList.Add(gateAlign5);
			waypointList.Add(gateAlign4);
			waypointList.Add(gateAlign3);
			waypointList.Add(gateAlign2);
			waypointList.Add(gateStop2);
			break;
		case 3:
			waypointList.Add(gateAlign5);
			waypointList.Add(gateAlign4);
			waypointList.Add(gateAlign3);
			waypointList.Add(gateStop3);
			break;
		case 4: 
			waypointList.Add(gateAlign5);
			waypointList.Add(gateAlign4);
			waypointList.Add(gateStop4);
			break;
		case 5: 
			waypointList.Add(gateAlign5);
			waypointList.Add(gateStop5);
			break;
		case 6: 
			waypointList.Add(gateAlign6);
			waypointList.Add(gateStop6);
			break;
		case 7: 
			waypointList.Add(gateAlign6);
			waypointList.Add(gateAlign7);
			waypointList.Add(gateStop7);
			break;
		case 8: 
			waypointList.Add(gateAlign6);
			waypointList.Add(gateAlign7);
			waypointList.Add(gateAlign8);
			waypointList.Add(gateStop8);
			break;
		case 9: 
			waypointList.Add(gateAlign6);
			waypointList.Add(gateAlign7);
			waypointList.Add(gateAlign8);
			waypointList.Add(gateAlign9);
			waypointList.Add(gateStop9);
			break;
		default:
			break;
		}
	}
	
	public override void checkForCone(){
		aircraft.flightPhase = FlightPhase.downWind;
		// A value strictly between 210 and 330 removes two circuit points and goes straight to
		// base leg.
		if (directPoint (final) > 210f && directPoint (final) < 330f) {
			//remove the first two waypoints in the list that have already been passed, straight to final
			waypointList.RemoveAt(0);
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}else if (directPoint (final) > 170f || directPoint (final) < 10f) {
			waypointList.RemoveAt(0);
			aircraft.flightPhase = FlightPhase.baseLeg;
		}

		// Reset whichever branch ran.
		aircraft.changingRunways = false;
	}
}
