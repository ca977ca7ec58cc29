using UnityEngine;
using System.Collections.Generic;

// the body shared by the arrival, departure and go-around paths: reading their points from the scene
public abstract class Path_Base : AircraftPath {

    // a point of this path at its own height (circuit points, pushback stops)
    protected Waypoint point(string name) {
        // Looks the point up by its scene path under this path's root object, so path must be set
        // first. If no object has that name, Find returns null and reading transform throws.
        Transform pathPoint = GameObject.Find(path + "/" + name).transform;
        return new Waypoint(pathPoint.position.x, pathPoint.position.y, pathPoint.position.z, pathPoint.name);
    }

    // a point on the runway or the ground, at the aircraft's elevation
    protected Waypoint ground(string name) {
        Transform pathPoint = GameObject.Find(path + "/" + name).transform;
        // The scene height is dropped. y comes from aircraft.elevation as it stands at the moment
        // of the call.
        return new Waypoint(pathPoint.position.x, aircraft.elevation, pathPoint.position.z, pathPoint.name);
    }
}

// an arrival: circuit, final, landing, taxi in (crossing a runway unless crossing is "99C"), and a gate of its apron
public abstract class Path_Arrival : Path_Base {

    protected int firstGate, lastGate, apronTurnGate;
    protected float gateAngle;

    // lastGate: the apron's last gate if 0; turnGate: a gate reached through apronTurn1, none if 0
    protected void land(string arrival, float alignment, string runway, string crossing, int apron, float angle, int last = 0, int turnGate = 0) {
        base.Go();
        runwayAlignment = alignment;
        // This must be set before any point or ground call, since both build object names from
        // path.
        path = arrival;
        // This must be set before the gate loop below, because gateStop reads it.
        gateAngle = angle;
        apronTurnGate = turnGate;
        // Apron 2 holds gates 6 to 9, and any other apron holds gates 1 to 5. last overrides only
        // the upper end: land(..., 1, 22.5f, 4) gives gates 1 to 4.
        firstGate = apron == 2 ? 6 : 1;
        lastGate = last > 0 ? last : (apron == 2 ? 9 : 5);

        ld = point("ld"); lb = point("lb"); finalLb = point("finalLb");
        rd = point("rd"); rb = point("rb"); finalRb = point("finalRb");
        final = ground("final"); final2 = ground("final2"); final3 = ground("final3"); threshold = ground("threshold");
        delayDeceleration = ground("delayDeceleration"); decelerateForExit = ground("decelerateForExit"); exit = ground("exit");
        turn1 = ground("turn1"); parkingQueue = ground("parkingQueue");
        Waypoint[] taxi = { turn1, parkingQueue };
        // Any other crossing value reads the crossing points and threads them through the taxi in.
        // With "99C" those objects are never looked up.
        if (crossing != "99C") {
            makeAircraftATaxiShort = ground("makeAircraftATaxiShort");
            holdForOther = ground("holdForOther"); pastHoldForOther = ground("pastHoldForOther");
            turn2 = ground("turn2"); turn3 = ground("turn3"); turn4 = ground("turn4");
            taxi = new Waypoint[] { makeAircraftATaxiShort, turn1, holdForOther, pastHoldForOther, turn2, turn3, turn4, parkingQueue };
        }
        // With turnGate 0, apronTurn1 is never read and never added, since no gate in range is 0.
        if (turnGate > 0) {
            apronTurn1 = ground("apronTurn1");
        }
        // Each gate in range needs both a gateAlign and a gateStop object under this path.
        for (int g = firstGate; g <= lastGate; g++) {
            setGate(g, ground("gateAlign" + g), gateStop(g));
        }

        waypointList = new List<Waypoint>();
        // checkForCone removes entries from the front of the list, which at this point are only
        // the circuit points just added.
        addNearestCircuitPointsToList();
        checkForCone();
        waypointList.AddRange(new Waypoint[] { final, final2, final3, threshold, delayDeceleration, decelerateForExit, exit });
        waypointList.AddRange(taxi);

        // This reset comes only after every ground point above is read. Moving it earlier would
        // put those points at this new height.
        aircraft.elevation = 0;
        aircraft.apron = apron;
        aircraft.runwayUsing = runway;
        aircraft.runwayCrossing = crossing;
    }

    // the stop of a gate, short of it by the aircraft's length
    private Waypoint gateStop(int g) {
        Transform pathPoint = GameObject.Find(path + "/gateStop" + g).transform;
        return new Waypoint(AdjustPositionByAngle.adjustGateStopX(pathPoint.position.x, aircraft.aircraftType, gateAngle), aircraft.elevation,
                            AdjustPositionByAngle.adjustGateStopZ(pathPoint.position.z, aircraft.aircraftType, gateAngle), pathPoint.name);
    }

    private void setGate(int g, Waypoint align, Waypoint stop) {
        switch (g) {
            case 1: gateAlign1 = align; gateStop1 = stop; break;
            case 2: gateAlign2 = align; gateStop2 = stop; break;
            case 3: gateAlign3 = align; gateStop3 = stop; break;
            case 4: gateAlign4 = align; gateStop4 = stop; break;
            case 5: gateAlign5 = align; gateStop5 = stop; break;
            case 6: gateAlign6 = align; gateStop6 = stop; break;
            case 7: gateAlign7 = align; gateStop7 = stop; break;
            case 8: gateAlign8 = align; gateStop8 = stop; break;
            case 9: gateAlign9 = align; gateStop9 = stop; break;
        }
    }

    public override void addGateWaypoints() {
        int g = aircraft.gate;
        // A gate outside this apron adds nothing, so the path ends at parkingQueue.
        if (g < firstGate || g > lastGate) {
            return;
        }
        if (g == apronTurnGate) {
            waypointList.Add(apronTurn1);
        }
        // The arrays start at gate 1, so gate 6 reads index 5. The check above keeps gates outside
        // the range from being reached.
        Waypoint[] aligns = { gateAlign1, gateAlign2, gateAlign3, gateAlign4, gateAlign5, gateAlign6, gateAlign7, gateAlign8, gateAlign9 };
        Waypoint[] stops = { gateStop1, gateStop2, gateStop3, gateStop4, gateStop5, gateStop6, gateStop7, gateStop8, gateStop9 };
        waypointList.Add(aligns[g - 1]);
        waypointList.Add(stops[g - 1]);
    }

    // if the aircraft is cutting the corner of the approach, skip the downwind (and base) points
    public override void checkForCone() {
        aircraft.flightPhase = FlightPhase.downWind;
        // how far the bearing to final is off the runway's alignment, wrapped around 360 into 0..180
        float off = Mathf.Abs((directPoint(final) - runwayAlignment + 540f) % 360f - 180f);
        // Under 60 degrees drops the first two circuit points, 60 up to 100 drops one, and 100 or
        // more keeps them all on downwind.
        if (off < 60f) {
            waypointList.RemoveAt(0);
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        } else if (off < 100f) {
            waypointList.RemoveAt(0);
            aircraft.flightPhase = FlightPhase.baseLeg;
        }
        // an aircraft changing runways that gets here is on its new downwind
        aircraft.changingRunways = false;
    }
}

// a departure: pushback, taxi out (crossing a runway unless crossing is "99C"), line up, takeoff and climb out
public abstract class Path_Departure : Path_Base {

    protected int firstGate, lastGate;

    // apron 0: pushback from any gate
    protected void depart(string departure, float alignment, string runway, string crossing, int apron = 0) {
        base.Go();
        runwayAlignment = alignment;
        path = departure;
        // Apron 1 gives gates 1 to 5, apron 2 gives gates 6 to 9, and the default 0 gives gates 1
        // to 9.
        firstGate = apron == 2 ? 6 : 1;
        lastGate = apron == 1 ? 5 : 9;

        // An override must also set the pushback stops that addGateWaypoints reads below.
        Waypoint[] taxi = taxiway(crossing);
        holdShortLine = ground("holdShortLine"); pastHoldShortLine = ground("pastHoldShortLine");
        turnToLineUp = ground("turnToLineUp"); lineUp = ground("lineUp"); accelerate = ground("accelerate");
        rotate_s = ground("rotate_s"); rotate_m = ground("rotate_m"); rotate_l = ground("rotate_l");
        departureTurn = ground("departureTurn"); endOfPath1 = ground("endOfPath1"); endOfPath2 = ground("endOfPath2");
        // Both ends are read, so both objects must exist. Each departure takes one of them with
        // even odds.
        endOfPath = Random.value < 0.5f ? endOfPath1 : endOfPath2;

        waypointList = new List<Waypoint>();
        // This runs on the fresh list, so a pushback stop, if any, comes ahead of the taxiway.
        addGateWaypoints();
        waypointList.AddRange(taxi);
        waypointList.AddRange(new Waypoint[] { holdShortLine, pastHoldShortLine, turnToLineUp, lineUp, accelerate,
                                               rotate_s, rotate_m, rotate_l, departureTurn, endOfPath });
        aircraft.runwayUsing = runway;
        aircraft.runwayCrossing = crossing;
    }

    // reads the pushback stops and the taxiway to the hold short line; gives the taxiway in order
    protected virtual Waypoint[] taxiway(string crossing) {
        for (int g = firstGate; g <= lastGate; g++) {
            setPushbackStop(g, point("pushbackStop" + g));
        }
        turn1 = ground("turn1"); turn2 = ground("turn2");
        if (crossing == "99C") {
            return new Waypoint[] { turn1, turn2 };
        }
        makeAircraftATaxiShort = ground("makeAircraftATaxiShort");
        holdForOther = ground("holdForOther"); pastHoldForOther = ground("pastHoldForOther");
        return new Waypoint[] { turn1, turn2, makeAircraftATaxiShort, holdForOther, pastHoldForOther };
    }

    protected void setPushbackStop(int g, Waypoint stop) {
        switch (g) {
            case 1: pushbackStop1 = stop; break;
            case 2: pushbackStop2 = stop; break;
            case 3: pushbackStop3 = stop; break;
            case 4: pushbackStop4 = stop; break;
            case 5: pushbackStop5 = stop; break;
            case 6: pushbackStop6 = stop; break;
            case 7: pushbackStop7 = stop; break;
            case 8: pushbackStop8 = stop; break;
            case 9: pushbackStop9 = stop; break;
        }
    }

    public override void addGateWaypoints() {
        Waypoint[] stops = { pushbackStop1, pushbackStop2, pushbackStop3, pushbackStop4, pushbackStop5,
                             pushbackStop6, pushbackStop7, pushbackStop8, pushbackStop9 };
        if (aircraft.gate >= firstGate && aircraft.gate <= lastGate) {
            waypointList.Add(stops[aircraft.gate - 1]);
        }
    }

    public override void setFlightPhase() {
        aircraft.flightPhase = FlightPhase.taxiOut;
    }
}

// a go-around: climb out to the end of the arrival's path
public abstract class Path_GoAround : Path_Base {

    protected void goAround(string arrival, float alignment, string runway) {
        base.Go();
        runwayAlignment = alignment;
        path = arrival;
        goAroundEndOfPath = ground("goAroundEndOfPath");
        waypointList = new List<Waypoint>();
        waypointList.Add(goAroundEndOfPath);
        aircraft.runwayUsing = runway;
        // A go-around has no taxi leg, so it takes the value the other paths use when they read no
        // crossing points.
        aircraft.runwayCrossing = "99C";
    }
}
