using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The go-around route is a single waypoint taken from the "Arr_16" scene group. The list ends up
/// with exactly one entry.
/// </summary>
public class Path_CG_GoAround_16 : AircraftPath {
	
	private Transform pathPoint;
	
	public Path_CG_GoAround_16() : base() {}

	protected override void Awake () {
		// get the orders for this aircraft
		base.Go();
		
		// now construct the path
		// path points
		path = "Arr_16";
		pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
		// The height comes from the aircraft's current elevation, not from the scene object, so
		// the aircraft keeps its altitude.
		goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
		
		// create the list
		waypointList = new List<Waypoint>();
		waypointList.Add(goAroundEndOfPath);
		
		// and here also set information for the aircraft
		// for gnd ops
		aircraft.runwayUsing = "99C";
		aircraft.runwayCrossing = "99C";
	}
}
