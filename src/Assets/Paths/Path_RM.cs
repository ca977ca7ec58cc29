/*
 * Declares the Rocky Mountain paths: one arrival, go-around and departure for each runway end. All
 * of them are built by the shared arrival, go-around and departure code from path objects of the
 * given names. Every arrival and departure names a runway to cross, so all of them take the longer
 * taxi route through the hold-for-other points.
 */
using UnityEngine;
using System.Collections.Generic;

// Rocky Mountain: 03/21 crosses the parallels 12L/30R and 12R/30L; apron 1
public class Path_RM_Arr_03 : Path_Arrival { protected override void Awake() { land("Arr_03", 30f, "03", "30R", 1, 30f); } }
public class Path_RM_Arr_12L : Path_Arrival { protected override void Awake() { land("Arr_12L", 120f, "12L", "21", 1, 30f); } }
public class Path_RM_Arr_12R : Path_Arrival { protected override void Awake() { land("Arr_12R", 120f, "12R", "21", 1, 30f); } }
public class Path_RM_Arr_21 : Path_Arrival { protected override void Awake() { land("Arr_21", 210f, "21", "12L", 1, 30f); } }
public class Path_RM_Arr_30L : Path_Arrival { protected override void Awake() { land("Arr_30L", 300f, "30L", "03", 1, 30f); } }
public class Path_RM_Arr_30R : Path_Arrival { protected override void Awake() { land("Arr_30R", 300f, "30R", "03", 1, 30f); } }

/// <summary>
/// Each go-around climbs out to the goAroundEndOfPath point of its matching arrival's path object.
/// </summary>
public class Path_RM_GoAround_03 : Path_GoAround { protected override void Awake() { goAround("Arr_03", 30f, "03"); } }
public class Path_RM_GoAround_12L : Path_GoAround { protected override void Awake() { goAround("Arr_12L", 120f, "12L"); } }
public class Path_RM_GoAround_12R : Path_GoAround { protected override void Awake() { goAround("Arr_12R", 120f, "12R"); } }
public class Path_RM_GoAround_21 : Path_GoAround { protected override void Awake() { goAround("Arr_21", 210f, "21"); } }
public class Path_RM_GoAround_30L : Path_GoAround { protected override void Awake() { goAround("Arr_30L", 300f, "30L"); } }
public class Path_RM_GoAround_30R : Path_GoAround { protected override void Awake() { goAround("Arr_30R", 300f, "30R"); } }

/// <summary>
/// Passing no apron leaves it at 0, so firstGate is 1 and lastGate is 9. Each departure therefore
/// reads pushbackStop1 to pushbackStop9 from its path object.
/// </summary>
public class Path_RM_Dep_03 : Path_Departure { protected override void Awake() { depart("Dep_03", 30f, "03", "30R"); } }
public class Path_RM_Dep_12L : Path_Departure { protected override void Awake() { depart("Dep_12L", 120f, "12L", "21"); } }
public class Path_RM_Dep_12R : Path_Departure { protected override void Awake() { depart("Dep_12R", 120f, "12R", "21"); } }
public class Path_RM_Dep_21 : Path_Departure { protected override void Awake() { depart("Dep_21", 210f, "21", "12L"); } }
public class Path_RM_Dep_30L : Path_Departure { protected override void Awake() { depart("Dep_30L", 300f, "30L", "03"); } }
public class Path_RM_Dep_30R : Path_Departure { protected override void Awake() { depart("Dep_30R", 300f, "30R", "03"); } }
