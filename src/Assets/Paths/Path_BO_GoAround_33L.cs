/*
 * Builds a one-point go-around route. It reads the goAroundEndOfPath child of "Arr_33L" at the
 * aircraft's elevation, makes that point the whole waypointList, and sets both runway labels to
 * "99C".
 */
using UnityEngine;
using System.Collections.Generic;
using UnityEngine.UI;

public class Path_BO_GoAround_33L : AircraftPath
{
	private Transform pathPoint;

	protected override void Awake ()
	{
		base.Go ();

		path = "Arr_33L";

		// Waypoints // 


		pathPoint = GameObject.Find (path + "/goAroundEndOfPath").transform;
		goAroundEndOfPath = new Waypoint (pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);


		// make the list

		waypointList = new List<Waypoint>();

		waypointList.Add (goAroundEndOfPath);

		aircraft.runwayUsing = "99C";
		aircraft.runwayCrossing = "99C";
	}


}
