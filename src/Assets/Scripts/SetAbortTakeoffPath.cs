/*
 * Turns an aircraft whose takeoff was aborted into one rolling out on the runway. It swaps the
 * departure path component for an arrival path component and puts the aircraft into the
 * landing-roll phase. First, the airport and the old path's name decide which arrival path to add;
 * the old path is retired before the new one is attached. Then the new path's approach and
 * deceleration waypoints are trimmed and landing-roll values are seeded from the current speed and
 * runway. Finally the airport's takeoff count, score and sanity slider are lowered. All state
 * lives on the Aircraft passed in and its airportScript; this class keeps none of its own.
 */
using System.Collections.Generic;
using UnityEngine;

public class SetAbortTakeoffPath : MonoBehaviour {

	/// <summary>
	/// Expects ac to have an aircraftPath, because its path field is read before any case runs. A
	/// single call changes the aircraft's path component, phase, heading, speeds and airborne flag,
	/// plus the airport's scoring.
	/// </summary>
	public static void setAbortTakeoffPath (Aircraft ac) {
		// The outer switch picks the airport from GameManager's static state, and the inner switch
		// matches the exact string in the current path's path field. An airport or path name not
		// listed here leaves the departure path in place, and every step after the switch then
		// runs on that departure path.
		switch (GameManager.airport) {
		case Airport.Boston:
			// Boston maps its six departure paths one to one; for example, Dep_33L becomes
			// Path_BO_Arr_33L.
			switch (ac.aircraftPath.path) {
			// Every case follows the same order: mark the old path inactive and empty its
			// waypoints, let it destroy itself, clear the reference, then add the arrival path for
			// the same runway as a new component on the aircraft's GameObject. From here on, every
			// line works on that new component.
			case "Dep_04L":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				// destroyPath is called while the reference still points at the old component; the
				// reference is replaced only after that.
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04L> ();
				break;
			case "Dep_04R":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_04R> ();
				break;
			case "Dep_09":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_09> ();
				break;
			case "Dep_32":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_32> ();
				break;
			case "Dep_33L":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_33L> ();
				break;
			case "Dep_27":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_BO_Arr_27> ();
				break;
			}
			break;
		case Airport.Castlegar:
			switch (ac.aircraftPath.path) {
			case "Dep_34":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_CG_Arr_34> ();
				break;
			case "Dep_16":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_CG_Arr_16> ();
				break;
			// Castlegar keeps the _F suffix when mapping, so Dep_34_F gets the _F arrival path
			// rather than the plain one.
			case "Dep_34_F":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_CG_Arr_34_F> ();
				break;
			case "Dep_16_F":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_CG_Arr_16_F> ();
				break;
			}
			break;
		case Airport.KingstonJamaica:
			switch (ac.aircraftPath.path) {
			// Both Kingston departure variants for runway 12 share one arrival path, the _N one;
			// runway 30 below is handled the same way.
			case "Dep_12_N":
			case "Dep_12_S":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_KJ_Arr_12_N> ();
				break;
			case "Dep_30_N":
			case "Dep_30_S":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_KJ_Arr_30_N> ();
				break;
			}
			break;
		case Airport.LaGuardia:
			switch (ac.aircraftPath.path) {
			// LaGuardia also folds the two departure variants of each runway into one arrival
			// path: the E path for 04 and 22, the W path for 31 and 13.
			case "Dep_04_W":
			case "Dep_04_E":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LG_Arr_04E> ();
				break;
			case "Dep_22_W":
			case "Dep_22_E":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LG_Arr_22E> ();
				break;
			case "Dep_31_E":
			case "Dep_31_W":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LG_Arr_31W> ();
				break;
			case "Dep_13_E":
			case "Dep_13_W":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LG_Arr_13W> ();
				break;
			}
			break;
		case Airport.RockyMountain:
			// Rocky Mountain pairs each of its six departure paths one to one with the arrival
			// path that has the same runway and side letter.
			switch (ac.aircraftPath.path) {
			case "Dep_03":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_03> ();
				break;
			case "Dep_30L":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_30L> ();
				break;
			case "Dep_30R":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_30R> ();
				break;
			case "Dep_21":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_21> ();
				break;
			case "Dep_12L":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_12L> ();
				break;
			case "Dep_12R":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_RM_Arr_12R> ();
				break;
			}
			break;
		case Airport.LosAngeles:
			// Los Angeles pairs each of its eight departure paths one to one with the arrival path
			// that has the same runway and side letter.
			switch (ac.aircraftPath.path) {
			case "Dep_06L":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_06L> ();
				break;
			case "Dep_06R":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_06R> ();
				break;
			case "Dep_07L":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_07L> ();
				break;
			case "Dep_07R":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_07R> ();
				break;
			case "Dep_25L":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_25L> ();
				break;
			case "Dep_25R":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_25R> ();
				break;
			case "Dep_24L":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_24L> ();
				break;
			case "Dep_24R":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_LA_Arr_24R> ();
				break;
			}
			break;
		case Airport.TorontoIsland:
			// Toronto Island pairs each of its six departure paths one to one with the arrival
			// path for the same runway.
			switch (ac.aircraftPath.path) {
			case "Dep_08":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_08> ();
				break;
			case "Dep_06":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_06> ();
				break;
			case "Dep_15":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_15> ();
				break;
			case "Dep_26":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_26> ();
				break;
			case "Dep_24":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_24> ();
				break;
			case "Dep_33":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_TO_Arr_33> ();
				break;
			}
			break;
		case Airport.Vancouver:
			// Vancouver's Dep_09 and Dep_27 have the same names as Boston's. The outer airport
			// switch keeps them apart, so each resolves to its own airport's arrival path.
			switch (ac.aircraftPath.path) {
			case "Dep_09":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_VH_Arr_09> ();
				break;
			case "Dep_27":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_VH_Arr_27> ();
				break;
			case "Dep_17":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_VH_Arr_17> ();
				break;
			case "Dep_35":
				if (ac.aircraftPath != null) {
					ac.aircraftPath.inactive = true;
					ac.aircraftPath.waypointList.Clear ();
				}
				ac.aircraftPath.destroyPath ();
				ac.aircraftPath = null;
				ac.aircraftPath = ac.gameObject.AddComponent<Path_VH_Arr_35> ();
				break;
			}
			break;
		}

		// These removals act on the newly added arrival path, because aircraftPath was replaced
		// above. They take out the lateral, base, final and threshold points and both deceleration
		// points, leaving the rest of its waypoint list.
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.ld);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.rd);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.lb);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.rb);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.finalLb);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.finalRb);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.final);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.final2);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.final3);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.threshold);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.delayDeceleration);
		ac.aircraftPath.waypointList.Remove (ac.aircraftPath.decelerateForExit);

		// Besides being removed from the list, the two deceleration points are flagged expired;
		// both flags are set on objects of the new path.
		ac.aircraftPath.delayDeceleration.expired = true;
		ac.aircraftPath.decelerateForExit.expired = true;

		// The phase becomes landingRoll, not a takeoff phase. The distance to the exit is measured
		// on the new path after the trimming above and stored for the landing roll.
		ac.flightPhase = FlightPhase.landingRoll;
		ac.distanceToExitAtDelayDecelerationPoint = ac.aircraftPath.getDistance (ac.aircraftPath.exit);
		// The threshold crossing speed is the current speed with a floor of 40: a speed of 25
		// gives 40, while 120 stays 120. It is captured before resetAircraft is called below.
		ac.thresholdCrossingSpeed = ac.speed;
		if (ac.thresholdCrossingSpeed < 40f) {
			ac.thresholdCrossingSpeed = 40f;
		}
		// Heading and assigned heading both take the new path's runway alignment in one chained
		// assignment.
		ac.heading = ac.headingAssigned = ac.aircraftPath.runwayAlignment;
		// Detection distance is cut to a fifth of the new path's value; for example, 500 becomes
		// 100.
		ac.aircraftPath.detectionDistance *= 0.2f;
		// resetAircraft runs after the heading and speed values are set. airborne is cleared and
		// wake is switched on after that call.
		ac.resetAircraft ();
		ac.airborne = false;
		ac.wakeOn ();
		// The airport's takeoff count drops by one, its score by this aircraft's aircraftScore,
		// and its sanity slider by 0.1.
		ac.airportScript.adjustTakeoffs (-1);
		ac.airportScript.adjustScore (-ac.aircraftScore);
		ac.airportScript.adjustSanitySlider (-0.1f);
		// The new path's radar blip is hidden last.
		ac.aircraftPath.radarBlip.SetActive (false);
	}
}
