/*
 * Prepares the runway 07R go-around. Once Go has run, the goAroundEndOfPath marker under Arr_07R
 * is turned into a Waypoint at its x and z and aircraft.elevation. That Waypoint alone fills a new
 * waypointList, and the runway labels are set to 07R and 99C.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_GoAround_07R : AircraftPath
{
    private Transform pathPoint;

    public Path_LA_GoAround_07R()
    {
    }
    protected override void Awake()
    {
        Go();

        path = "Arr_07R";

        // Transform for Way Point
        pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
        // Way Point
        goAroundEndOfPath = new Waypoint(pathPoint.position.x,
                                         aircraft.elevation,
                                         pathPoint.position.z,
                                         pathPoint.name);

        waypointList = new List<Waypoint>();
        waypointList.Add(goAroundEndOfPath);

        // RUNWAY Coordinates
        aircraft.runwayUsing = "07R";
        aircraft.runwayCrossing = "99C";
    }
}
