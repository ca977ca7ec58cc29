/*
 * Builds the arrival route for runway 04 from the Arr_04_E scene group. Awake calls Go, reads
 * every marker in that group into Waypoints and fills a new waypointList through
 * addNearestCircuitPointsToList. checkForCone then trims the front entries and sets the flight
 * phase, after which the fixed approach, rollout and taxi points are appended, ending at
 * parkingQueue. addGateWaypoints holds the apron and gate points for gates 6 to 9; Awake does not
 * call it, so the route built here stops at parkingQueue. Finally Awake sets elevation to 0, apron
 * to 2 and the runway labels.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LG_Arr_04E : AircraftPath
{
    /// <summary>
    /// Scratch reference reused by every lookup in Awake; after Awake it points at the gateStop8
    /// marker.
    /// </summary>
    private Transform pathPoint;

    public Path_LG_Arr_04E()
    {
    }
    protected override void Awake()
    {
        // Go runs before anything else, ahead of every read of aircraft fields below.
        Go();

        //*************** DIRECTION OF RUNWAY ***************   
        runwayAlignment = 32;
        // Every lookup below is this name plus a marker, as in "Arr_04_E/final". The circuit
        // markers ld, lb, finalLb, rd, rb and finalRb keep their scene y, while final and
        // everything after it use aircraft.elevation as y. The four gate stops pass their marker x
        // and z through AdjustPositionByAngle with the aircraft type and a per-gate angle, and x
        // and z always use the same angle. A missing or inactive marker makes GameObject.Find
        // return null, and the .transform access then throws NullReferenceException.
        path = "Arr_04_E";

        // Left base Transform
        pathPoint = GameObject.Find(path + "/ld").transform;
        // Left base Waypoint
        ld = new Waypoint(pathPoint.position.x,
                          pathPoint.position.y,
                          pathPoint.position.z,
                          pathPoint.name);
        // left base Transform
        pathPoint = GameObject.Find(path + "/lb").transform;
        // left base Waypoint
        lb = new Waypoint(pathPoint.position.x,
                          pathPoint.position.y,
                          pathPoint.position.z,
                          pathPoint.name);
        //  Final adjustment left transforrm
        pathPoint = GameObject.Find(path + "/finalLb").transform;
        // Final adjustment left base
        finalLb = new Waypoint(pathPoint.position.x,
                               pathPoint.position.y,
                               pathPoint.position.z,
                               pathPoint.name);
        // Right base Transform
        pathPoint = GameObject.Find(path + "/rd").transform;
        // Right Base Waypoint
        rd = new Waypoint(pathPoint.position.x,
                          pathPoint.position.y,
                          pathPoint.position.z,
                          pathPoint.name);
        // Right Base Transform
        pathPoint = GameObject.Find(path + "/rb").transform;
        // Right base Waypoint
        rb = new Waypoint(pathPoint.position.x,
                          pathPoint.position.y,
                          pathPoint.position.z,
                          pathPoint.name);
        // Final Adjustment Right  Transform
        pathPoint = GameObject.Find(path + "/finalRb").transform;
        // Final Adjustment Right base Waypoint
        finalRb = new Waypoint(pathPoint.position.x,
                               pathPoint.position.y,
                               pathPoint.position.z,
                               pathPoint.name);
        // Final Transform
        pathPoint = GameObject.Find(path + "/final").transform;
        // Final Waypoint
        final = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        // Final 2 Transform
        pathPoint = GameObject.Find(path + "/final2").transform;
        // Final 2 Waypoint
        final2 = new Waypoint(pathPoint.position.x,
                              aircraft.elevation,
                              pathPoint.position.z,
                              pathPoint.name);
        // Final 3 Transform
        pathPoint = GameObject.Find(path + "/final3").transform;
        // Final 3 Waypoint
        final3 = new Waypoint(pathPoint.position.x,
                              aircraft.elevation,
                              pathPoint.position.z,
                              pathPoint.name);
        // Runway Threshold  Transform
        pathPoint = GameObject.Find(path + "/threshold").transform;
        // Runway Threshold Waypoint
        threshold = new Waypoint(pathPoint.position.x,
                                 aircraft.elevation,
                                 pathPoint.position.z,
                                 pathPoint.name);
        // Delay Deceleration Transform
        pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
        // Delayy Deceleration Waypoint
        delayDeceleration = new Waypoint(pathPoint.position.x,
                                         aircraft.elevation,
                                         pathPoint.position.z,
                                         pathPoint.name);
        // Decelereate For Exit Transform
        pathPoint = GameObject.Find(path + "/decelerateForExit").transform;
        // Decelereate For Exit Waypoint
        decelerateForExit = new Waypoint(pathPoint.position.x,
                                         aircraft.elevation,
                                         pathPoint.position.z,
                                         pathPoint.name);
        // Exit Transform
        pathPoint = GameObject.Find(path + "/exit").transform;
        // Exit Waypoint
        exit = new Waypoint(pathPoint.position.x,
                            aircraft.elevation,
                            pathPoint.position.z,
                            pathPoint.name);
        // Change Status to Taxi Transform
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
        // Changee Status to Taxi Waypoint
        makeAircraftATaxiShort = new Waypoint(pathPoint.position.x,
                                              aircraft.elevation,
                                              pathPoint.position.z,
                                              pathPoint.name);
        // Turn For Apron1  Transform
        pathPoint = GameObject.Find(path + "/turn1").transform;
        // Turn For Apron1  Waypoint
        turn1 = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        // Hold For Other Transform
        pathPoint = GameObject.Find(path + "/holdForOther").transform;
        // Hold For Other Waypoint
        holdForOther = new Waypoint(pathPoint.position.x,
                                    aircraft.elevation,
                                    pathPoint.position.z,
                                    pathPoint.name);
        // Past Hold For Other Transform
        pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
        // Past Hold For Other Waypoint
        pastHoldForOther = new Waypoint(pathPoint.position.x,
                                        aircraft.elevation,
                                        pathPoint.position.z,
                                        pathPoint.name);
        // Turn For Apron1 Transform
        pathPoint = GameObject.Find(path + "/turn2").transform;
        // Turn For Apron1 Waypoint
        turn2 = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        // Turn For Parking Queue Transform
        pathPoint = GameObject.Find(path + "/turn3").transform;
        // Turn 3 Waypoint
        turn3 = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        // Turn For Parking Queue Transform
        pathPoint = GameObject.Find(path + "/turn4").transform;
        // Turn For Parking Queue Waypoint
        turn4 = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        // Parking Queue  Transform
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        // Parking Queue  Waypoint
        parkingQueue = new Waypoint(pathPoint.position.x,
                                    aircraft.elevation,
                                    pathPoint.position.z,
                                    pathPoint.name);
        // Turn For Apron2 Transform
        pathPoint = GameObject.Find(path + "/apronTurn1").transform;
        // Turn For Apron2 Waypoint
        apronTurn1 = new Waypoint(pathPoint.position.x,
                              aircraft.elevation,
                              pathPoint.position.z,
                              pathPoint.name);
        // Gate 9 Align  Transform
        pathPoint = GameObject.Find(path + "/gateAlign9").transform;
        // Gate 9 Align  Waypoint
        gateAlign9 = new Waypoint(pathPoint.position.x,
                                 aircraft.elevation,
                                 pathPoint.position.z,
                                 pathPoint.name);
        // Gate 6 Align  Transform
        pathPoint = GameObject.Find(path + "/gateAlign6").transform;
        // Gate 6 Align  Waypoint
        gateAlign6 = new Waypoint(pathPoint.position.x,
                                  aircraft.elevation,
                                  pathPoint.position.z,
                                  pathPoint.name);
        // Gate 7 Align  Transform
        pathPoint = GameObject.Find(path + "/gateAlign7").transform;
        // Gate 7 Align  Waypoint
        gateAlign7 = new Waypoint(pathPoint.position.x,
                                  aircraft.elevation,
                                  pathPoint.position.z,
                                  pathPoint.name);
        // Gate 8 Align  Transform
        pathPoint = GameObject.Find(path + "/gateAlign8").transform;
        // Gate 8 Align  Waypoint
        gateAlign8 = new Waypoint(pathPoint.position.x,
                                  aircraft.elevation,
                                  pathPoint.position.z,
                                  pathPoint.name);
        // Gate 9 Stop Transform
        pathPoint = GameObject.Find(path + "/gateStop9").transform;
        // Gate 9 Stop Waypoint
        gateStop9 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x,
            aircraft.aircraftType,
            280.0f),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z,
            aircraft.aircraftType,
            280.0f),
            pathPoint.name);
        // Gate 6 Stop Transform
        pathPoint = GameObject.Find(path + "/gateStop6").transform;
        // Gate 6 Stop Waypoint
        gateStop6 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x,
            aircraft.aircraftType,
            136.0f),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z,
            aircraft.aircraftType,
            136.0f),
            pathPoint.name);
        // Gate 7 Stop Transform
        pathPoint = GameObject.Find(path + "/gateStop7").transform;
        // Gate 7 Stop Waypoint
        gateStop7 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x,
            aircraft.aircraftType,
            203.0f),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z,
            aircraft.aircraftType,
            203.0f),
            pathPoint.name);
        // Gate 8 Stop Transform
        pathPoint = GameObject.Find(path + "/gateStop8").transform;
        // Gate 8 Stop Waypoint
        gateStop8 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x,
            aircraft.aircraftType,
            288.0f),
            aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z,
            aircraft.aircraftType,
            288.0f),
            pathPoint.name);

        //// Waypoints List
        waypointList = new List<Waypoint>();

        // The list is new and empty here, so whatever addNearestCircuitPointsToList adds becomes
        // the front of the route.
        addNearestCircuitPointsToList();
        // checkForCone runs before final and the later points are appended. Any entries it removes
        // therefore come from those added on the line above, and at least two must be present when
        // its first branch fires.
        checkForCone();

        //// Waypoints

        waypointList.AddRange(new[]
        {
                 // straight
                 final,
                 final2,
                 final3,
                 threshold,
                 delayDeceleration,
                 decelerateForExit,
                 exit,
                 // Taxi to Apron
                 makeAircraftATaxiShort,
                 turn1,
                 holdForOther,
                 pastHoldForOther,
                 turn2,
                 turn3,
                 turn4,
                 parkingQueue
         });

        // RUNWAY Coordinates
        aircraft.elevation = 0.0f;
        // All waypoints above were built with the elevation value in place before this line;
        // setting it to 0 here affects only later reads.
        aircraft.apron = 2;
        // Records runway 04 as in use and runway 13 as the one crossed; apron 2 is set on the line
        // above.
        aircraft.runwayUsing = "04";
        aircraft.runwayCrossing = "13";
    }
    /// <summary>
    /// Adds nothing to the base Update and only forwards to it.
    /// </summary>
    protected override void Update()
    {
        base.Update();
    }
    /// <summary>
    /// Appends apron and gate points for aircraft.gate. Gate 6 goes through apronTurn1 before its
    /// align and stop points, while gates 7 to 9 go straight to theirs. Each gate ends at its
    /// gateStop, whose x and z were shifted by AdjustPositionByAngle in Awake. The gate must be set
    /// before this runs.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            case 6:
                waypointList.Add(apronTurn1);      // Gate 6
                waypointList.Add(gateAlign6);
                waypointList.Add(gateStop6);
                break;
            case 7:
                waypointList.Add(gateAlign7);      // Gate 7
                waypointList.Add(gateStop7);
                break;
            case 8:
                waypointList.Add(gateAlign8);      // Gate 8
                waypointList.Add(gateStop8);
                break;
            case 9:
                waypointList.Add(gateAlign9);      // Gate 9
                waypointList.Add(gateStop9);
                break;
            // Any gate outside 6 to 9, including 4 and 5, leaves the list unchanged.
            default:
                break;
        }
    }
    /// <summary>
    /// Sets the phase to downWind, then checks directPoint(final) and may drop one or two entries
    /// from the front of waypointList, switching to baseLeg. Values above 332 or below 92 drop two;
    /// otherwise values above 292 or below 132 drop one; 132 to 292 inclusive drop none. For
    /// example, 340 removes two, 300 or 100 removes one, and 200 removes none. The narrower test
    /// must come first because every value it catches would also pass the wider one.
    /// changingRunways is cleared whichever branch runs.
    /// </summary>
    public override void checkForCone()
    {
        // downWind is the default result, and either branch below overwrites it with baseLeg.
        aircraft.flightPhase = FlightPhase.downWind;
        // First turn too far out, skip final and final2 on approach
        if (directPoint(final) > 332 || directPoint(final) < 92)
        {
            // Each RemoveAt(0) shifts the rest forward, so two calls remove the first two entries.
            // With too few entries it throws ArgumentOutOfRangeException.
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // First turn a little wide, skip final on approach
        else if (directPoint(final) > 292 || directPoint(final) < 132)
        {
            // A single RemoveAt(0) drops only the current first entry; it still needs the list to
            // be non-empty.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        aircraft.changingRunways = false;
    }
}
