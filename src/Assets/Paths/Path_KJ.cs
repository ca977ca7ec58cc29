/*
 * Sets up the Kingston Jamaica paths: one arrival and two departures. Each Awake passes its path
 * object, runway alignment and runway to the shared builders. None of them crosses a runway. Both
 * departures read their own apron points and add apron turns after pushback.
 */
using UnityEngine;
using System.Collections.Generic;

// Kingston Jamaica: runway 12/30, north apron 1 (gates 1-4), south apron 2
public class Path_KJ_Arr_30_N : Path_Arrival {
    /// <summary>
    /// Apron 1 with last set to 4 gives gates 1 to 4, so an arrival at gate 5 or above gets no gate
    /// waypoints. With crossing "99C" it taxis by turn1 and parkingQueue only.
    /// </summary>
    protected override void Awake() { land("Arr_30_N", 292.5f, "30", "99C", 1, 22.5f, 4); }
}

// like Path_KJ_Dep_30_N: taxi out by turn1 and turn2, gate 5 has no pushback stop, gates 1 and 2 through apronTurn1
public class Path_KJ_Dep_12_N : Path_Departure {
    protected override void Awake() { depart("Dep_12_N", 112.5f, "12", "99C"); }

    protected override Waypoint[] taxiway(string crossing) {
        changeArrowDirectionDown = point("changeArrowDirectionDown");
        changeArrowDirection1 = point("changeArrowDirection1");
        for (int g = 1; g <= 9; g++) {
            if (g != 5) { setPushbackStop(g, point("pushbackStop" + g)); }
        }
        apronTurn1 = ground("apronTurn1"); apronTurn2 = ground("apronTurn2");
        apronTurn3 = ground("apronTurn3"); apronTurn4 = ground("apronTurn4");
        holdForOther = ground("holdForOther"); pastHoldForOther = ground("pastHoldForOther");
        turn1 = ground("turn1"); turn2 = ground("turn2");
        return new Waypoint[] { turn1, turn2 };
    }

    public override void addGateWaypoints() {
        // Runs before depart appends the taxi points, so gates 1 and 2 go pushback stop,
        // apronTurn1, then turn1 and turn2. Gate 5 has no pushback stop set.
        if (aircraft.gate != 5) { base.addGateWaypoints(); }
        if (aircraft.gate == 1 || aircraft.gate == 2) { waypointList.Add(apronTurn1); }
    }
}

// like Path_KJ_Dep_30_S: taxi out by apronTurn1
public class Path_KJ_Dep_12_S : Path_Departure {
    protected override void Awake() { depart("Dep_12_S", 112.5f, "12", "99C"); }

    protected override Waypoint[] taxiway(string crossing) {
        pushbackStop6 = point("pushbackStop6"); pushbackStop7 = point("pushbackStop7");
        apronTurn1 = ground("apronTurn1");
        return new Waypoint[] { apronTurn1 };
    }

    public override void addGateWaypoints() {
        base.addGateWaypoints();
        if (aircraft.gate == 1 || aircraft.gate == 2) { waypointList.Add(apronTurn1); }
        if (aircraft.gate == 5) { waypointList.Add(apronTurn2); }
    }
}
