/*
 * Sets up the departure route for runway 25L. Awake calls Go, then looks up named marker objects
 * under the Dep_25L scene object and turns each into a Waypoint. It picks one of two path ends at
 * random. It then builds waypointList from the gate's pushback points followed by the shared taxi,
 * line-up, takeoff and departure points. addGateWaypoints only appends, so it must run after
 * waypointList is created and before the shared points are added. setFlightPhase sets the
 * aircraft's phase to taxiShort.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_LA_Dep_25L : AircraftPath
{
    /// <summary>
    /// Scratch reference reused by every marker lookup in Awake; once Awake finishes it is left
    /// pointing at the endOfPath2 marker.
    /// </summary>
    private Transform pathPoint; 
    public Path_LA_Dep_25L()
    {
    }
    protected override void Awake()
    {
        // Go is called before anything else, so it runs ahead of every read of aircraft fields
        // below.
        Go();

        //*************** DIRECTION OF RUNWAY ***************   
        runwayAlignment = 263;
        // Every lookup below prefixes this name, as in "Dep_25L/turn1". GameObject.Find returns
        // null for a missing or inactive object, and the .transform access then throws
        // NullReferenceException, which stops the rest of Awake.
        path = "Dep_25L";

        //*************** PushBack Stops ***************
        // Stop 4
        pathPoint = GameObject.Find(path + "/pushbackStop4").transform;
        // Pushback stops keep the marker's own y from the scene.
        pushbackStop4 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        // Stop 5
        pathPoint = GameObject.Find(path + "/pushbackStop5").transform;
        pushbackStop5 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        // Stop 6
        pathPoint = GameObject.Find(path + "/pushbackStop6").transform;
        pushbackStop6 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        // Turn 1
        pathPoint = GameObject.Find(path + "/turn1").transform;
        // From here on the marker's y is dropped and aircraft.elevation is used, so these points
        // sit at the aircraft's elevation whatever height the marker has in the scene.
        turn1 = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        // Turn 2
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        // Stop 7
        pathPoint = GameObject.Find(path + "/pushbackStop7").transform;
        pushbackStop7 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        // Stop 8
        pathPoint = GameObject.Find(path + "/pushbackStop8").transform;
        pushbackStop8 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        // Stop 9
        pathPoint = GameObject.Find(path + "/pushbackStop9").transform;
        pushbackStop9 = new Waypoint(pathPoint.position.x,
                                     pathPoint.position.y,
                                     pathPoint.position.z,
                                     pathPoint.name);
        // Turn 3
        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.position.x,
                             aircraft.elevation,
                             pathPoint.position.z,
                             pathPoint.name);
        // Hold For Other
        pathPoint = GameObject.Find(path + "/holdForOther").transform;
        holdForOther = new Waypoint(pathPoint.position.x,
                                    aircraft.elevation,
                                    pathPoint.position.z,
                                    pathPoint.name);
        // Past Hold For Other
        pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
        pastHoldForOther = new Waypoint(pathPoint.position.x,
                                        aircraft.elevation,
                                        pathPoint.position.z,
                                        pathPoint.name);
        // Hold Short Line
        pathPoint = GameObject.Find(path + "/holdShortLine").transform;
        holdShortLine = new Waypoint(pathPoint.position.x,
                                     aircraft.elevation,
                                     pathPoint.position.z,
                                     pathPoint.name);
        // Past Hold Short Line
        pathPoint = GameObject.Find(path + "/pastHoldShortLine").transform;
        pastHoldShortLine = new Waypoint(pathPoint.position.x,
                                         aircraft.elevation,
                                         pathPoint.position.z,
                                         pathPoint.name);
        // Right Turn To Line Up
        pathPoint = GameObject.Find(path + "/turnToLineUp").transform;
        turnToLineUp = new Waypoint(pathPoint.position.x,
                                    aircraft.elevation,
                                    pathPoint.position.z,
                                    pathPoint.name);
        // Line Up
        pathPoint = GameObject.Find(path + "/lineUp").transform;
        lineUp = new Waypoint(pathPoint.position.x,
                              aircraft.elevation,
                              pathPoint.position.z,
                              pathPoint.name);
        // Accelerate Toward Runway
        pathPoint = GameObject.Find(path + "/accelerate").transform;
        accelerate = new Waypoint(pathPoint.position.x,
                                  aircraft.elevation,
                                  pathPoint.position.z,
                                  pathPoint.name);
        // Rotate Small
        pathPoint = GameObject.Find(path + "/rotate_s").transform;
        rotate_s = new Waypoint(pathPoint.position.x,
                                aircraft.elevation,
                                pathPoint.position.z,
                                pathPoint.name);
        // Rotate Medium
        pathPoint = GameObject.Find(path + "/rotate_m").transform;
        rotate_m = new Waypoint(pathPoint.position.x,
                                aircraft.elevation,
                                pathPoint.position.z,
                                pathPoint.name);
        // Rotate Large
        pathPoint = GameObject.Find(path + "/rotate_l").transform;
        rotate_l = new Waypoint(pathPoint.position.x,
                                aircraft.elevation,
                                pathPoint.position.z,
                                pathPoint.name);
        // Right Departure Turn
        pathPoint = GameObject.Find(path + "/departureTurn").transform;
        departureTurn = new Waypoint(pathPoint.position.x,
                                     aircraft.elevation,
                                     pathPoint.position.z,
                                     pathPoint.name);
        // End of path 1
        pathPoint = GameObject.Find(path + "/endOfPath1").transform;
        endOfPath1 = new Waypoint(pathPoint.position.x,
                                  aircraft.elevation,
                                  pathPoint.position.z,
                                  pathPoint.name);
        // End of path 2
        pathPoint = GameObject.Find(path + "/endOfPath2").transform;
        endOfPath2 = new Waypoint(pathPoint.position.x,
                                  aircraft.elevation,
                                  pathPoint.position.z,
                                  pathPoint.name);
        // Random.value lies between 0 and 1, so each end is chosen about half the time. Both
        // endOfPath1 and endOfPath2 stay set, but only the chosen one goes into waypointList.
        if (Random.value < 0.5f)
        {
            endOfPath = endOfPath1;
        }
        else
        {
            endOfPath = endOfPath2;
        }

        // A new list is made on each Awake, so any earlier route is replaced before the gate
        // points go in.
        waypointList = new List<Waypoint>();
        
        // Gate points go first so they lead the route. For example, gate 5 gives pushbackStop5,
        // turn1 and turn2 followed by the 13 entries below, 16 in all; gate 8 gives pushbackStop8
        // plus the 13, 14 in all.
        addGateWaypoints();
        
        
        // Array order is travel order. On this route holdForOther and pastHoldForOther sit between
        // turn3 and holdShortLine.
        waypointList.AddRange(new[]
        {
            // Taxi Short
            turn3,
            holdForOther,
            pastHoldForOther,
            holdShortLine,
            pastHoldShortLine,
            // Line up and wait
            turnToLineUp,
            lineUp,
            // Take off Queue
            accelerate,
            // Rotate
            rotate_s,
            rotate_m,
            rotate_l,
            // Depart
            departureTurn,
            endOfPath
        });

        // RUNWAY Coordinates
        aircraft.runwayUsing = "25L";
        // This departure records 25R as the runway it crosses.
        aircraft.runwayCrossing = "25R";
    }

    /// <summary>
    /// Appends pushback points by aircraft.gate. Gates 4 to 6 get their own stop plus the shared
    /// turn1 and turn2, and gates 7 to 9 get only their stop. Any other gate value adds nothing, so
    /// that route begins at turn3.
    /// </summary>
    public override void addGateWaypoints()
    {
        // aircraft.gate is read at call time, so it has to be set before this runs; waypointList
        // must also already exist or Add throws NullReferenceException.
        switch (aircraft.gate)
        {
            case 4:
                waypointList.Add(pushbackStop4);      // Push back from Gate 4
                waypointList.Add(turn1);            // turn
                waypointList.Add(turn2);            // turn and start taxi
                break;

            case 5:
                waypointList.Add(pushbackStop5);      // Push back from Gate 5
                waypointList.Add(turn1);            // turn
                waypointList.Add(turn2);            // turn and start taxi
                break;

            case 6:
                waypointList.Add(pushbackStop6);      // Push back from Gate 6
                waypointList.Add(turn1);            // turn
                waypointList.Add(turn2);            // turn and start taxi
                break;

            // Gates 7 to 9 go straight from their stop to turn3, skipping turn1 and turn2.
            case 7:
                waypointList.Add(pushbackStop7);      // Push back from Gate 7
                break;

            case 8:
                waypointList.Add(pushbackStop8);      // Push back from Gate 8
                break;

            case 9:
                waypointList.Add(pushbackStop9);      // Push back from Gate 9
                break;
        }
    }
    /// <summary>
    /// Sets the phase to taxiShort, whereas the 25R departure sets taxiOut.
    /// </summary>
    public override void setFlightPhase()
    {
        aircraft.flightPhase = FlightPhase.taxiShort;
    }
}
