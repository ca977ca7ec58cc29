/*
 * Builds an arriving aircraft's route when the object wakes. It finds named child objects under
 * the "Arr_07R" scene object and turns each position into a Waypoint. It then fills waypointList
 * with the nearest circuit points, trims them with checkForCone, and appends the approach,
 * landing, exit and taxi points up to parkingQueue. SW4, DH8 and DH8C types are switched onto the
 * _early exit and taxi points, and every other type uses the standard ones. Gate points are not
 * put in the list here; addGateWaypoints appends the align and stop points for aircraft.gate
 * separately.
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

public class Path_LA_Arr_07R : AircraftPath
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
        // The gate stops below are adjusted with their own angles (353 and 83); 83 here is the
        // same figure used for gateStop6.
        runwayAlignment = 83f;
        // path is both the parent object's name and the prefix of every Find below, so each point
        // must exist as "Arr_07R/<name>". GameObject.Find returns null for a missing or inactive
        // object, and the .transform after it would then throw, so every name listed here has to
        // be present and active in the scene.
        path = "Arr_07R";

        // Populated with all the waypoints.
        pathPoint = GameObject.Find(path + "/ld").transform;
        // pathPoint is reused as scratch for each lookup. The circuit points ld, lb, finalLb, rd,
        // rb and finalRb keep the scene object's own height, unlike every point from final onward.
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
        // From here on, the height is replaced by aircraft.elevation. That value is read before
        // Awake resets it to 0 at the end, so these waypoints keep whatever elevation the aircraft
        // had when Awake ran.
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
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort").transform;
        makeAircraftATaxiShort = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/holdForOther").transform;
        holdForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldForOther").transform;
        pastHoldForOther = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1").transform;
        turn1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2").transform;
        turn2 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/parkingQueue").transform;
        parkingQueue = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign9").transform;
        gateAlign9 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign8").transform;
        gateAlign8 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign7").transform;
        gateAlign7 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateAlign6").transform;
        gateAlign6 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop9").transform;
        // Gate stop positions are shifted by AdjustPositionByAngle from the aircraft type and an
        // angle, which is 353 for gates 9, 8 and 7. Only x and z are adjusted; y is still
        // aircraft.elevation.
        gateStop9 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop8").transform;
        gateStop8 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop7").transform;
        gateStop7 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 353), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 353), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateStop6").transform;
        // Gate 6 is adjusted with angle 83 instead of 353.
        gateStop6 = new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, 83), aircraft.elevation, AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, 83), pathPoint.name);
        pathPoint = GameObject.Find(path + "/gateBank1").transform;
        // gateBank1 is only added to the route for gate 6 in addGateWaypoints.
        gateBank1 = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // The _early points are looked up and built for every aircraft type, although only the
        // splitter's first branch uses them, so their scene objects must exist regardless of type.
        pathPoint = GameObject.Find(path + "/decelerateForExit_early").transform;
        decelerateForExit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/exit_early").transform;
        exit_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/makeAircraftATaxiShort_early").transform;
        makeAircraftATaxiShort_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/holdForOther_early").transform;
        holdForOther_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/pastHoldForOther_early").transform;
        pastHoldForOther_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn1_early").transform;
        turn1_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
        pathPoint = GameObject.Find(path + "/turn2_early").transform;
        turn2_early = new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);

        // This is the path splitter.
        if (aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C)
        {
            // The shared fields themselves are reassigned, not just the list contents, so any code
            // reading exit, holdForOther and the rest afterwards gets the early points.
            decelerateForExit = decelerateForExit_early;
            exit = exit_early;
            makeAircraftATaxiShort = makeAircraftATaxiShort_early;
            holdForOther = holdForOther_early;
            pastHoldForOther = pastHoldForOther_early;
            // The order matters. Circuit points go in first, and checkForCone removes from index 0
            // before the landing points are appended; calling it after AddRange would strip final
            // instead.
            waypointList = new System.Collections.Generic.List<Waypoint>();
            addNearestCircuitPointsToList();
            // checkForCone calls RemoveAt(0) up to twice, so addNearestCircuitPointsToList must
            // have added at least that many points, or RemoveAt throws
            // ArgumentOutOfRangeException.
            checkForCone();
            // turn1_early and turn2_early stand in for turn1 and turn2. The route ends at
            // parkingQueue until addGateWaypoints appends the gate leg.
            Waypoint[] list = new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit,
            makeAircraftATaxiShort, holdForOther, pastHoldForOther, turn1_early, turn2_early, parkingQueue,
                };
            waypointList.AddRange(list);
        }
        else
        {
            // This branch has the same order as the early branch, using the standard exit, hold
            // and turn points.
            waypointList = new System.Collections.Generic.List<Waypoint>();
            addNearestCircuitPointsToList();
            checkForCone();
            Waypoint[] list = new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit,
            makeAircraftATaxiShort, holdForOther, pastHoldForOther, turn1, turn2, parkingQueue,
                };
            waypointList.AddRange(list);
        }

        // Final requirements for aircraft spawn.
        aircraft.elevation = 0;
        // The elevation reset on the line above happens after every ground waypoint has already
        // copied the earlier value. apron 2, runwayUsing "07R" and runwayCrossing "07L" are fixed
        // for this route.
        aircraft.apron = 2;
        aircraft.runwayUsing = "07R";
        aircraft.runwayCrossing = "07L";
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
    /// Appends the gate leg after parkingQueue for aircraft.gate 6 to 9. Any other gate number
    /// matches no case and adds nothing, so the route then ends at parkingQueue.
    /// </summary>
    public override void addGateWaypoints()
    {
        switch (aircraft.gate)
        {
            case 9:
                waypointList.Add(gateAlign9);
                waypointList.Add(gateStop9);
                break;
            case 8:
                waypointList.Add(gateAlign8);
                waypointList.Add(gateStop8);
                break;
            case 7:
                waypointList.Add(gateAlign7);
                waypointList.Add(gateStop7);
                break;
            // Gate 6 passes gateBank1 before its align and stop points, giving three points
            // instead of two.
            case 6:
                waypointList.Add(gateBank1);
                waypointList.Add(gateAlign6);
                waypointList.Add(gateStop6);
                break;
        }
    }

    /// <summary>
    /// Defaults the phase to downWind. Depending on the value directPoint returns for final, it
    /// then drops the first one or two circuit points from waypointList and switches to baseLeg.
    /// </summary>
    public override void checkForCone()
    {
        aircraft.flightPhase = FlightPhase.downWind;
        // Strictly between 23 and 143, both leading points are dropped. For example, 100 removes
        // two and sets baseLeg. directPoint(final) is called again in each comparison rather than
        // stored.
        if (directPoint(final) > 23 && directPoint(final) < 143)
        {
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (directPoint(final) > 343 || directPoint(final) < 183)
        {
            // This branch is only reached outside (23, 143). Above 343 or below 183 drops one
            // point: for example 160, 10 or exactly 23. Values from 183 to 343 inclusive, such as
            // 200, match neither branch, so the list stays whole and the phase stays downWind.
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // This runs whichever branch was taken, so changingRunways is always false after this
        // call.
        aircraft.changingRunways = false;
    }
}
