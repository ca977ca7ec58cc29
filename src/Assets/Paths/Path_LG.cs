/*
 * Declares the LaGuardia paths: arrivals, go-arounds and departures per runway. Each Awake passes
 * its path object, alignment, runway and the runway it crosses. Since no crossing is "99C", every
 * arrival and departure taxis through makeAircraftATaxiShort and the hold-for-other points.
 */
using UnityEngine;
using System.Collections.Generic;

// LaGuardia: runways 04/22 and 13/31 cross; taxiing in or out crosses the other runway. West apron 1, east apron 2
public class Path_LG_Arr_04W : Path_Arrival { protected override void Awake() { land("Arr_04_W", 40f, "04", "13", 1, 203f); } }
public class Path_LG_Arr_13W : Path_Arrival { protected override void Awake() { land("Arr_13_W", 130f, "13", "04", 1, 203f); } }
public class Path_LG_Arr_22W : Path_Arrival { protected override void Awake() { land("Arr_22_W", 220f, "22", "31", 1, 203f); } }
/// <summary>
/// This is the only east apron arrival. Apron 2 gives gates 6 to 9, and gate 6 also passes
/// apronTurn1 before its align and stop points.
/// </summary>
public class Path_LG_Arr_22E : Path_Arrival { protected override void Awake() { land("Arr_22_E", 220f, "22", "31", 2, 203f, turnGate: 6); } }
public class Path_LG_Arr_31W : Path_Arrival { protected override void Awake() { land("Arr_31_W", 310f, "31", "22", 1, 203f); } }

/// <summary>
/// Go-arounds reuse the west arrival objects, read only goAroundEndOfPath from them, and set their
/// crossing to "99C".
/// </summary>
public class Path_LG_GoAround_04 : Path_GoAround { protected override void Awake() { goAround("Arr_04_W", 40f, "04"); } }
public class Path_LG_GoAround_13 : Path_GoAround { protected override void Awake() { goAround("Arr_13_W", 130f, "13"); } }
public class Path_LG_GoAround_22 : Path_GoAround { protected override void Awake() { goAround("Arr_22_W", 220f, "22"); } }
public class Path_LG_GoAround_31 : Path_GoAround { protected override void Awake() { goAround("Arr_31_W", 310f, "31"); } }

/// <summary>
/// Apron 1 reads pushback stops 1 to 5 and apron 2 reads stops 6 to 9. A gate outside that range
/// adds no pushback point.
/// </summary>
public class Path_LG_Dep_04_W : Path_Departure { protected override void Awake() { depart("Dep_04_W", 40f, "04", "13", 1); } }
public class Path_LG_Dep_04_E : Path_Departure { protected override void Awake() { depart("Dep_04_E", 40f, "04", "13", 2); } }
public class Path_LG_Dep_13_W : Path_Departure { protected override void Awake() { depart("Dep_13_W", 130f, "13", "04", 1); } }
public class Path_LG_Dep_13_E : Path_Departure { protected override void Awake() { depart("Dep_13_E", 130f, "13", "04", 2); } }
public class Path_LG_Dep_22_W : Path_Departure { protected override void Awake() { depart("Dep_22_W", 220f, "22", "31", 1); } }
public class Path_LG_Dep_22_E : Path_Departure { protected override void Awake() { depart("Dep_22_E", 220f, "22", "31", 2); } }
public class Path_LG_Dep_31_W : Path_Departure { protected override void Awake() { depart("Dep_31_W", 310f, "31", "22", 1); } }
public class Path_LG_Dep_31_E : Path_Departure { protected override void Awake() { depart("Dep_31_E", 310f, "31", "22", 2); } }
