/*
 * Sets a single-entry route to goAroundEndOfPath under "Arr_30_N", at the aircraft's current
 * elevation, with runwayUsing and runwayCrossing both "99C".
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_KJ_GoAround_30 : AircraftPath {
  private Transform pathPoint;

  protected override void Awake() {
    base.Go();
    path  = "Arr_30_N";

    pathPoint = GameObject.Find(path + "/goAroundEndOfPath").transform;
    goAroundEndOfPath = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

    waypointList = new List<Waypoint>();

    waypointList.Add(goAroundEndOfPath);
    aircraft.runwayUsing = "99C";
        aircraft.runwayCrossing = "99C";
  }

}
