/*
 * Builds a route out of a gate from marker objects under the scene object "Dep_30_S", in the same
 * way as the Dep_30_N path but with a shorter taxi section. Awake reads only the pushback stops
 * for gates 6 and 7, plus apronTurn1 and the runway, take-off and departure markers. The runway
 * sequence starts at apronTurn1 rather than turn1. As before, the gate points go first, one of two
 * end points is picked at random, and setFlightPhase sets taxiOut.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_KJ_Dep_30_S : AircraftPath {
  private Transform pathPoint;

  protected override void Awake() {
    base.Go();
    runwayAlignment = 292.5f;
    path  = "Dep_30_S";
    
    // Only these two pushback markers are read from this scene object, and they keep the marker's
    // own y.
    pathPoint = GameObject.Find(path + "/pushbackStop6").transform;
    pushbackStop6   = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/pushbackStop7").transform;
    pushbackStop7   = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);    
    
    // apronTurn1 heads the runway array below, so it follows the gate points on every route built
    // here.
    pathPoint = GameObject.Find(path + "/apronTurn1").transform;
    apronTurn1    = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/holdShortLine").transform;
    holdShortLine   = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/pastHoldShortLine").transform;
    pastHoldShortLine = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/turnToLineUp").transform;
    turnToLineUp    = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/lineUp").transform;
    lineUp      = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

    pathPoint = GameObject.Find(path + "/accelerate").transform;
    accelerate    = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/rotate_s").transform;
    rotate_s    = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/rotate_m").transform;
    rotate_m    = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/rotate_l").transform;
    rotate_l    = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/departureTurn").transform;
    departureTurn   = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/endOfPath1").transform;
    endOfPath1    = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    pathPoint = GameObject.Find(path + "/endOfPath2").transform;
    endOfPath2    = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

    // The end point must be chosen before the array below captures endOfPath; either one is
    // equally likely.
    if (Random.value < 0.5f) {
      endOfPath = endOfPath1;
    } else {
      endOfPath = endOfPath2;
    }

    waypointList = new List<Waypoint>();
    
    addGateWaypoints();
    // The order of this array fixes the order in waypointList after the gate points.
    Waypoint[] runwayWaypoints = {  apronTurn1,
                    holdShortLine,
                    pastHoldShortLine,
                    turnToLineUp,
                    lineUp,
                    accelerate,
                    rotate_s,
                    rotate_m,
                    rotate_l,
                    departureTurn,
                    endOfPath  };
    waypointList.AddRange(runwayWaypoints);
    aircraft.runwayUsing = "30";
        aircraft.runwayCrossing = "99C";
  }
  
  /// <summary>
  /// Appends the pushback entries for aircraft.gate ahead of the runway array. A gate number with
  /// no case, meaning outside 1–9, adds nothing, and the route then starts at apronTurn1.
  /// </summary>
  public override void addGateWaypoints() {
    switch (aircraft.gate) {
      case 1:
        waypointList.Add(pushbackStop1);
        waypointList.Add(apronTurn1);
      break;
      
      case 2:
        waypointList.Add(pushbackStop2);
        waypointList.Add(apronTurn1);
      break;
      
      case 3:
        waypointList.Add(pushbackStop3);
      break;
      
      case 4:
        waypointList.Add(pushbackStop4);
      break;
      
      case 5:
        waypointList.Add(pushbackStop5);
        waypointList.Add(apronTurn2);
      break;
      
      case 6:
        waypointList.Add(pushbackStop6);
      break;
      
      case 7:
        waypointList.Add(pushbackStop7);
      break;
      
      case 8:
        waypointList.Add(pushbackStop8);
      break;
      
      case 9:
        waypointList.Add(pushbackStop9);
      break;
    }
  }
  
  /// <summary>
  /// Aircraft on this path always start in taxiOut.
  /// </summary>
  public override void setFlightPhase () {
    aircraft.flightPhase = FlightPhase.taxiOut;
  }

}
