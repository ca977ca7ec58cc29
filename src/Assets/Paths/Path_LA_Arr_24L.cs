/*
 * Builds an arriving aircraft's route from the "Arr_24L" scene objects in the same order as the
 * other arrival paths. Named child positions become Waypoints, and waypointList gets the nearest
 * circuit points, trimmed by checkForCone. It then gets the approach, landing and exit points,
 * ending at parkingQueue. SW4, DH8 and DH8C types switch to the early deceleration and exit points
 * and taxi via turn1_early and turn2_early. Every other type goes from exit straight to
 * parkingQueue. addGateWaypoints later appends the leg for gates 1 to 5.
 */
using UnityEngine;

/*
 * In this text are the regions
 * 
 * The regions are:
 *      Initialiser     This region contains the waypoints that Unity tells it to load when it 
 *                      loads the prefab. This is the essential info that gets the aircraft to taxi.
 *      
 *      Update          This region contains a function that is called EVERY frame. Useful for 
 *                      many aspects of aircraft behaviour, especially when dealing at low and high
 *                      speeds. Generally shouldn't be changed. Frame Rate is unstable, so time
 *                      passed between each frame will NOT be constant. Assumptions should not be
 *                      made on this basis.
 */

public class Path_LA_Arr_24L : AircraftPath
{
    // This is the base object for scanning waypoint positions
    private Transform pathPoint;

    /*
     *      Initialiser
     *      U ↓ 01
     */
    protected override void Awake()
    {
        // Initialise other stuff, also runs when the object spawns in the scene (before Start).
        base.Go();
        // 263 is 180 more than the 83 used by the 07R arrival, and the checkForCone ranges below
        // are offset from that route's by the same 180.
        runwayAlignment = 263f;
        // Every Find below needs an active object at "Arr_24L/<name>". A null result from
        // GameObject.Find would make the .transform access throw.
        path = "Arr_24L";

        // Populated with all the waypoints.
        pathPoint = GameObject.Find(path + "/ld").transform;
        // The circuit points keep the scene height. From final on, the height is
        // aircraft.elevation, read before Awake sets it to 0 at the end.
        ld = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/lb").transform;
        lb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/finalLb").transform;
        finalLb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/rd").transform;
        rd = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/rb").transform;
        rb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/finalRb").transform;
        finalRb = new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final").transform;
        final = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final2").transform;
        final2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/final3").transform;
        final3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/threshold").transform;
        threshold = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/delayDeceleration").transform;
        delayDeceleration = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/decelerateForExit").transform;
        decelerateForExit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/exit").transform;
        exit = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        // turn3 is not in the landing list; it is only added as the first gate point for gates 1
        // to 3.
        pathPoint = GameObject.Find(path + "/turn3").transform;
        turn3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign1").transform;
        gateAlign1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign2").transform;
        gateAlign2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign3").transform;
        gateAlign3 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign4").transform;
        gateAlign4 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign5").transform;
        gateAlign5 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop1").transform;
        // Gates 1 to 3 adjust their stop position with angle 173, while gates 4 and 5 below use
        // 83. Only x and z are shifted.
        gateStop1 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop2").transform;
        gateStop2 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop3").transform;
        gateStop3 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 173), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 173), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop4").transform;
        gateStop4 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop5").transform;
        gateStop5 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83), pathPoint.name);

        // Only four early points exist on this route; there are no early hold or taxi-short
        // points. They are built for every aircraft type.
        pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
        decelerateForExit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/exit_early").transform;
        exit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1_early").transform;
        turn1_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2_early").transform;
        turn2_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // This is the path splitter.
        if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C)
        {
            // Only decelerateForExit and exit are replaced here. Reassigning the fields means
            // later readers of them see the early points.
            decelerateForExit = decelerateForExit_early;
            exit = exit_early;
            waypointList = new System.Collections.Generic.List<Waypoint>();
            // Circuit points must be in the list before checkForCone trims from index 0, and
            // before the landing points are appended.
            addNearestCircuitPointsToList();
            checkForCone();
            // The early types taxi through turn1_early and turn2_early before parkingQueue.
            Waypoint[] list = new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit,
            turn1_early, turn2_early, parkingQueue,
                };
            waypointList.AddRange(list);
        }
        else
        {
            waypointList = new System.Collections.Generic.List<Waypoint>();
            addNearestCircuitPointsToList();
            checkForCone();
            // Other types have no turn points between exit and parkingQueue; the list is otherwise
            // identical to the early branch.
            Waypoint[] list = new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit,
             parkingQueue,
                };
            waypointList.AddRange(list);
        }

        // Final requirements for aircraft spawn.
        aircraft.elevation = 0;
        // All ground waypoints have already copied the old elevation before it was reset above.
        // apron 1, runwayUsing "24L" and runwayCrossing "99C" are fixed for this route.
        aircraft.apron = 1;
        aircraft.runwayUsing = "24L";
        aircraft.runwayCrossing = "99C";
    }

    /*
     *      Update
     *      ALT + U ↓ 02
     */
    protected override void Update()
    {
        // To utilise base update, as per usual.
        base.Update();
    }

    /// <summary>
    /// Appends the gate leg after parkingQueue for aircraft.gate 1 to 5. Any other value matches no
    /// case, leaving the route ending at parkingQueue.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            // Gates 1, 2 and 3 each start with turn3, then their own align and stop points.
            case 1:
                waypointList.Add(turn3);
                waypointList.Add(gateAlign1);
                waypointList.Add(gateStop1);
                break;
            case 2:
                waypointList.Add(turn3);
                waypointList.Add(gateAlign2);
                waypointList.Add(gateStop2);
                break;
            case 3:
                waypointList.Add(turn3);
                waypointList.Add(gateAlign3);
                waypointList.Add(gateStop3);
                break;
            // Gates 4 and 5 skip turn3 and go straight to align and stop.
            case 4:
                waypointList.Add(gateAlign4);
                waypointList.Add(gateStop4);
                break;
            case 5:
                waypointList.Add(gateAlign5);
                waypointList.Add(gateStop5);
                break;
        }
    }

    /// <summary>
    /// Defaults the phase to downWind, then uses directPoint(final) to decide how many leading
    /// circuit points to drop before switching to baseLeg.
    /// </summary>
    public override void checkForCone()
    {
        aircraft.flightPhase = FlightPhase.downWind;
        // Strictly between 203 and 323, two points are dropped. For example, 250 removes two and
        // sets baseLeg.
        if (directPoint(final) > 203 && directPoint(final) < 323)
        {
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 163 || directPoint(final) < 3)
        {
            // This branch is only reached outside (203, 323). Above 163 or below 3 drops one
            // point: for example 180, 1 or exactly 203. Values from 3 to 163 inclusive, such as
            // 100, match neither branch and leave the list and downWind unchanged.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // This is cleared after either branch or neither, so changingRunways always ends false.
        aircraft.changingRunways = false;
    }
}
