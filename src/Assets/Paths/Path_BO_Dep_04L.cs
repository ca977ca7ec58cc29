/*
 * Builds the departure route for runway 04L from marker objects under "Dep_04L": a pushback and
 * apron leg chosen by gate, then a shared sequence from turn1 to one of two end points. Awake
 * reads every marker into a Waypoint field, draws the end point at random, creates waypointList,
 * lets addGateWaypoints place the gate leg at the head of the list, and appends the shared
 * sequence after it. setFlightPhase puts the aircraft into the taxi-out phase. The runway fields
 * on the aircraft are set to "04L" here.
 */
using System.Collections.Generic;
using UnityEngine;

public class Path_BO_Dep_04L : AircraftPath
{
    /// <summary>
    /// Holds whichever marker Transform was looked up last; each step of Awake overwrites it before
    /// use.
    /// </summary>
    Transform pathPoint;
    /// <summary>
    /// Marker paths are "Dep_04L/&lt;name&gt;"; if any marker is missing, Find returns null, the
    /// .transform access throws and the rest of Awake does not run.
    /// </summary>
    protected override void Awake()
    {
        // base.Go() must leave this.aircraft usable, since elevation and gate are read from it
        // below.
        base.Go();
        this.runwayAlignment = 24.4f;

        this.path = "Dep_04L";

        this.pathPoint = GameObject.Find(this.path+"/pushbackStop1").transform;
        // The pushback stops and apron turns keep the marker's own height, while every point from
        // turn1 onward takes aircraft.elevation instead.
        this.pushbackStop1 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pushbackStop2").transform;
        this.pushbackStop2 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pushbackStop3").transform;
        this.pushbackStop3 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pushbackStop4").transform;
        this.pushbackStop4 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pushbackStop5").transform;
        this.pushbackStop5 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pushbackStop6").transform;
        this.pushbackStop6 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pushbackStop7").transform;
        this.pushbackStop7 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pushbackStop8").transform;
        this.pushbackStop8 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pushbackStop9").transform;
        this.pushbackStop9 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);



        // addGateWaypoints uses apronTurn1 and apronTurn2 for gates 1 to 5 and apronTurn3 and
        // apronTurn4 for gates 6 to 9.
        this.pathPoint = GameObject.Find(this.path + "/apronTurn1").transform;
        this.apronTurn1 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/apronTurn2").transform;
        this.apronTurn2 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/apronTurn3").transform;
        this.apronTurn3 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/apronTurn4").transform;
        this.apronTurn4 = new Waypoint(this.pathPoint.position.x, this.pathPoint.position.y, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/turn1").transform;
        // The current aircraft.elevation is copied into this and each later waypoint as its
        // height.
        this.turn1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/turn2").transform;
        this.turn2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/turn3").transform;
        this.turn3 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/turn4").transform;
        this.turn4 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/holdForOther1").transform;
        this.holdForOther1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pastHoldForOther1").transform;
        this.pastHoldForOther1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/holdForOther2").transform;
        this.holdForOther2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pastHoldForOther2").transform;
        this.pastHoldForOther2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/makeAircraftATaxiShort").transform;
        this.makeAircraftATaxiShort = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/holdShortLine").transform;
        this.holdShortLine = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/pastHoldShortLine").transform;
        this.pastHoldShortLine = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/turnToLineUp").transform;
        this.turnToLineUp = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/lineUp").transform;
        this.lineUp = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/accelerate").transform;
        this.accelerate = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/rotate_s").transform;
        // All three rotate points are queued one after another in the route below; none of them is
        // selected per aircraft here.
        this.rotate_s = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/rotate_m").transform;
        this.rotate_m = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/rotate_l").transform;
        this.rotate_l = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/departureTurn").transform;
        this.departureTurn = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/endOfPath1").transform;
        this.endOfPath1 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        this.pathPoint = GameObject.Find(this.path + "/endOfPath2").transform;
        this.endOfPath2 = new Waypoint(this.pathPoint.position.x, this.aircraft.elevation, this.pathPoint.position.z, this.pathPoint.name);

        // Random.value is uniform over 0 to 1, so each ending is picked roughly half the time; the
        // draw happens once per Awake and stays fixed for this aircraft.
        if (UnityEngine.Random.value < 0.5)
        {
            this.endOfPath = this.endOfPath1;
        }
        else
        {
            this.endOfPath = this.endOfPath2;
        }

        // The list must exist before addGateWaypoints adds to it, and that call must come before
        // AddRange so the pushback leg sits at the start of the route.
        this.waypointList = new List<Waypoint>();

        this.addGateWaypoints();
        // Thirteen points in a fixed order follow the gate leg; only the last, endOfPath, varies
        // with the draw above.
        this.waypointList.AddRange(new Waypoint[]{this.turn1, this.turn2, this.turn3, this.holdShortLine, this.pastHoldShortLine, this.turnToLineUp, this.lineUp, this.accelerate, this.rotate_s, this.rotate_m, this.rotate_l, this.departureTurn, this.endOfPath });

        // Only the runway fields are set here; this route writes no apron number and leaves
        // aircraft.elevation as it was.
        this.aircraft.runwayUsing = "04L";
        this.aircraft.runwayCrossing = "99C";
        this.aircraft.runwayCrossing2 = "99C";
    }

    /// <summary>
    /// Adds the pushback and apron points for aircraft.gate at the current end of waypointList;
    /// when Awake calls it the list is still empty, so these become the first points of the route.
    /// </summary>
    public override void addGateWaypoints()
    {
        // Gates 1 to 5 start at their own pushback stop and step up to pushbackStop5, then take
        // apronTurn1 and apronTurn2; gate 3 gives pushbackStop3, pushbackStop4, pushbackStop5,
        // apronTurn1, apronTurn2. Gates 6 to 9 step down to pushbackStop6, then take apronTurn3
        // and apronTurn4; gate 8 gives pushbackStop8, pushbackStop7, pushbackStop6, apronTurn3,
        // apronTurn4.
        switch (this.aircraft.gate)
        {
            case 1:
                this.waypointList.Add(this.pushbackStop1);
                this.waypointList.Add(this.pushbackStop2);
                this.waypointList.Add(this.pushbackStop3);
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 2:
                this.waypointList.Add(this.pushbackStop2);
                this.waypointList.Add(this.pushbackStop3);
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 3:
                this.waypointList.Add(this.pushbackStop3);
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 4:
                this.waypointList.Add(this.pushbackStop4);
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 5:
                this.waypointList.Add(this.pushbackStop5);
                this.waypointList.Add(this.apronTurn1);
                this.waypointList.Add(this.apronTurn2);
                break;
            case 6:
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
            case 7:
                this.waypointList.Add(this.pushbackStop7);
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
            case 8:
                this.waypointList.Add(this.pushbackStop8);
                this.waypointList.Add(this.pushbackStop7);
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
            case 9:
                this.waypointList.Add(this.pushbackStop9);
                this.waypointList.Add(this.pushbackStop8);
                this.waypointList.Add(this.pushbackStop7);
                this.waypointList.Add(this.pushbackStop6);
                this.waypointList.Add(this.apronTurn3);
                this.waypointList.Add(this.apronTurn4);
                break;
                // For any other gate value nothing is added, so the route begins directly at
                // turn1.
                default:
                break;
        }
    }

    /// <summary>
    /// Departures have a single starting phase: every call sets taxiOut, whatever the gate or the
    /// chosen ending.
    /// </summary>
    public override void setFlightPhase()
    {
        this.aircraft.flightPhase = FlightPhase.taxiOut;
    }
}
