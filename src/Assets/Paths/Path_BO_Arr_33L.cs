/*
 * Builds the arrival route for runway 33L from marker objects under "Arr_33L", converting each
 * marker into a Waypoint and filling waypointList in flight order. Awake first reads all markers,
 * then lets addNearestCircuitPointsToList seed the circuit part, trims it through checkForCone,
 * and appends the final-approach and taxi points up to parkingQueue. addGateWaypoints then extends
 * that same list toward gates 1 to 5, whose alignment and stop points are read here. The
 * aircraft's apron, runway and flight-phase fields are written during this setup.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_BO_Arr_33L : AircraftPath
{
    /// <summary>
    /// Reused for each GameObject.Find in Awake; it carries no meaning between lookups and ends up
    /// holding the gateStop5 marker.
    /// </summary>
    Transform pathPoint;
    /// <summary>
    /// Markers are looked up as "Arr_33L/&lt;name&gt;"; a missing marker makes Find return null and
    /// the following .transform access throws, which stops the route from being built.
    /// </summary>
    protected override void Awake()
    {
        // The aircraft must be usable once base.Go() returns, because its elevation and type are
        // read by the waypoint code below.
        base.Go();
        this.runwayAlignment = 315.5f;

        this.path = "Arr_33L";

        this.pathPoint = GameObject.Find(this.path + "/ld").transform;
        // The six circuit markers ld through finalRb keep the marker's own y, unlike the later
        // points, which all sit at aircraft.elevation.
        this.ld = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/lb").transform;
        this.lb = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/finalLb").transform;
        this.finalLb = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/rd").transform;
        this.rd = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/rb").transform;
        this.rb = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/finalRb").transform;
        this.finalRb = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/final").transform;
        // Each ground-level point takes aircraft.elevation as passed at this moment; the value is
        // copied into the waypoint before Awake resets elevation to 0.
        this.final = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/final2").transform;
        this.final2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/final3").transform;
        this.final3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/threshold").transform;
        this.threshold = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/delayDeceleration").transform;
        this.delayDeceleration = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/decelerateForExit").transform;
        this.decelerateForExit = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/exit").transform;
        this.exit = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/turn1").transform;
        this.turn1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/turn2").transform;
        this.turn2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/parkingQueue").transform;
        this.parkingQueue = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/gateAlign1").transform;
        // gateAlign5 down to gateAlign1 form a chain that addGateWaypoints walks from 5 toward the
        // chosen gate.
        this.gateAlign1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/gateAlign2").transform;
        this.gateAlign2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/gateAlign3").transform;
        this.gateAlign3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/gateAlign4").transform;
        this.gateAlign4 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/gateAlign5").transform;
        this.gateAlign5 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);



        this.pathPoint = GameObject.Find(this.path + "/gateStop1").transform;
        // Stop positions are shifted through AdjustPositionByAngle using the aircraft type; gates
        // 1 to 4 pass 208 and gate 5 passes 224, so changing one of these values moves only that
        // stop.
        this.gateStop1 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(this.pathPoint.position.x, this.aircraft.aircraftType, 208f),
            this.aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(this.pathPoint.position.z, this.aircraft.aircraftType, 208f),
            this.pathPoint.name
        );

        this.pathPoint = GameObject.Find(this.path + "/gateStop2").transform;
        this.gateStop2 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(this.pathPoint.position.x, this.aircraft.aircraftType, 208f),
            this.aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(this.pathPoint.position.z, this.aircraft.aircraftType, 208f),
            this.pathPoint.name
        );

        this.pathPoint = GameObject.Find(this.path + "/gateStop3").transform;
        this.gateStop3 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(this.pathPoint.position.x, this.aircraft.aircraftType, 208f),
            this.aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(this.pathPoint.position.z, this.aircraft.aircraftType, 208f),
            this.pathPoint.name
        );

        this.pathPoint = GameObject.Find(this.path + "/gateStop4").transform;
        this.gateStop4 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(this.pathPoint.position.x, this.aircraft.aircraftType, 208f),
            this.aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(this.pathPoint.position.z, this.aircraft.aircraftType, 208f),
            this.pathPoint.name
        );

        this.pathPoint = GameObject.Find(this.path + "/gateStop5").transform;
        this.gateStop5 = new Waypoint(
            AdjustPositionByAngle.adjustGateStopX(this.pathPoint.position.x, this.aircraft.aircraftType, 224f),
            this.aircraft.elevation,
            AdjustPositionByAngle.adjustGateStopZ(this.pathPoint.position.z, this.aircraft.aircraftType, 224f),
            this.pathPoint.name
        );






        // The list is rebuilt from empty on every Awake; its head is what checkForCone trims, so
        // the three steps below must stay in this order.
        this.waypointList = new List<Waypoint>();

        this.addNearestCircuitPointsToList();
        // Runs after the circuit entries exist and before the final points are added, so
        // RemoveAt(0) can only remove circuit entries; if fewer are present than it removes,
        // List.RemoveAt throws ArgumentOutOfRangeException.
        this.checkForCone();
        // The same ten final-approach and taxi points close every trimmed circuit, ending at
        // parkingQueue.
        this.waypointList.AddRange(new Waypoint[]{ this.final, this.final2, this.final3, this.threshold,
            this.delayDeceleration, this.decelerateForExit, this.exit, this.turn1, this.turn2,
            this.parkingQueue
        });
        // Zeroed only after all waypoints have taken the previous elevation as their height.
        this.aircraft.elevation = 0f;
        // Apron 1 and runway "33L" are constant for this route, with "99C" stored in both crossing
        // fields.
        this.aircraft.apron = 1;
        this.aircraft.runwayUsing = "33L";
        this.aircraft.runwayCrossing = "99C";
        this.aircraft.runwayCrossing2 = "99C";

    }

    protected override void Update()
    {
        base.Update();
    }

    /// <summary>
    /// Extends waypointList with the taxi points for aircraft.gate; with no list yet created by
    /// Awake, the Add calls would fail on a null list.
    /// </summary>
    public override void addGateWaypoints()
    {

        // Gates 1 to 5 start at gateAlign5 and work down to the gate's own alignment point before
        // its stop; gate 3, for example, adds gateAlign5, gateAlign4, gateAlign3, gateStop3. Gates
        // 6 to 9 instead climb from gateAlign6 to the gate's number.
        switch (this.aircraft.gate)
        {
            case 1:
                this.waypointList.Add(this.gateAlign5);
                this.waypointList.Add(this.gateAlign4);
                this.waypointList.Add(this.gateAlign3);
                this.waypointList.Add(this.gateAlign2);
                this.waypointList.Add(this.gateAlign1);
                this.waypointList.Add(this.gateStop1);
                break;
            case 2:
                this.waypointList.Add(this.gateAlign5);
                this.waypointList.Add(this.gateAlign4);
                this.waypointList.Add(this.gateAlign3);
                this.waypointList.Add(this.gateAlign2);
                this.waypointList.Add(this.gateStop2);
                break;
            case 3:
                this.waypointList.Add(this.gateAlign5);
                this.waypointList.Add(this.gateAlign4);
                this.waypointList.Add(this.gateAlign3);
                this.waypointList.Add(this.gateStop3);
                break;
            case 4:
                this.waypointList.Add(this.gateAlign5);
                this.waypointList.Add(this.gateAlign4);
                this.waypointList.Add(this.gateStop4);
                break;
            case 5:
                this.waypointList.Add(this.gateAlign5);
                this.waypointList.Add(this.gateStop5);
                break;
            case 6:
                this.waypointList.Add(this.gateAlign6);
                this.waypointList.Add(this.gateStop6);
                break;
            case 7:
                this.waypointList.Add(this.gateAlign6);
                this.waypointList.Add(this.gateAlign7);
                this.waypointList.Add(this.gateStop7);
                break;
            case 8:
                this.waypointList.Add(this.gateAlign6);
                this.waypointList.Add(this.gateAlign7);
                this.waypointList.Add(this.gateAlign8);
                this.waypointList.Add(this.gateStop8);
                break;
            case 9:
                this.waypointList.Add(this.gateAlign6);
                this.waypointList.Add(this.gateAlign7);
                this.waypointList.Add(this.gateAlign8);
                this.waypointList.Add(this.gateAlign9);
                this.waypointList.Add(this.gateStop9);
                break;
            // A gate number outside 1 to 9 adds nothing.
            default:
                break;
        }
    }

    /// <summary>
    /// Uses directPoint on the final waypoint to decide how much of the circuit to keep, setting
    /// the phase to downwind or base leg.
    /// </summary>
    public override void checkForCone()
    {
        // Downwind stays only for values from 90 to 230 inclusive, where nothing is removed.
        this.aircraft.flightPhase = FlightPhase.downWind;
        // Values above 270 or below 30, such as 280 or 15, remove the two leading entries; 270 and
        // 30 themselves are not caught here and go to the next test.
        if (this.directPoint(this.final) > 270f || this.directPoint(this.final) < 30f)
        {
            this.waypointList.RemoveAt(0);
            this.waypointList.RemoveAt(0);
            this.aircraft.flightPhase = FlightPhase.baseLeg;
        }
        else if (this.directPoint(this.final) > 230f || this.directPoint(this.final) < 90f)
        {
            // Values between 230 and 270 or between 30 and 90, such as 250 or 60, remove just the
            // first entry but still start the aircraft on the base leg.
            this.waypointList.RemoveAt(0);
            this.aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // Reset after every check, regardless of which branch was taken.
        this.aircraft.changingRunways = false;

    }
}
