/*
 * Moves this object around a route of 37 waypoints, wpt3 (9) to wpt3 (45), found by name in Start.
 * Every 0.05 s UpdateTest steps up to 1 unit toward the current waypoint on the horizontal plane,
 * eases its rotation toward it, and once within 2 units on both X and Z advances
 * currentTargetWaypoint, wrapping to the first waypoint after the last. currentTargetWaypoint is
 * public, so setting it beforehand picks the starting waypoint; it must stay below wptList.Count.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarMovement3 : MonoBehaviour {

    public int currentTargetWaypoint = 0;
    Quaternion _lookRotation;
    Vector3 _direction;
    public List<GameObject> wptList = new List<GameObject>();
    private GameObject wpt;
    // Use this for initialization
    void Start () {

        // Index 0 is wpt3 (9), and each following entry takes the next number; any items already
        // in the serialized list come before it.
        wpt = GameObject.Find("wpt3 (9)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (10)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (11)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (12)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (13)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (14)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (15)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (16)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (17)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (18)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (19)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (20)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (21)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (22)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (23)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (24)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (25)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (26)");
        wptList.Add(wpt);
        // The numbered order is the driving order; inserting a name here shifts every later index.
        wpt = GameObject.Find("wpt3 (27)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (28)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (29)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (30)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (31)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (32)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (33)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (34)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (35)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (36)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (37)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (38)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (39)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (40)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (41)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (42)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (43)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (44)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt3 (45)");
        // This last entry is index 36; once it is reached the index goes back to wpt3 (9).
        wptList.Add(wpt);

        // Steps start after 0.1 s and repeat every 0.05 s, independent of frame rate.
        InvokeRepeating("UpdateTest", 0.1f, 0.05f);
    }

    void UpdateTest()
    {
        // MoveTowards never overshoots: within 1 unit of the target it lands on it, otherwise it
        // moves exactly 1 unit.
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(wptList[currentTargetWaypoint].transform.position.x, transform.position.y, wptList[currentTargetWaypoint].transform.position.z), 1.0f);
        _direction = (new Vector3(wptList[currentTargetWaypoint].transform.position.x, transform.position.y, wptList[currentTargetWaypoint].transform.position.z) - transform.position).normalized;
        //create the rotation we need to be in to look at the target
        _lookRotation = Quaternion.LookRotation(_direction);

        //rotate us over time according to speed until we are in the required rotation
        transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * 15f);


        // Both axis offsets must be under 2 units; at 1 unit per step, a car starting 10 units
        // away arrives on about the eighth or ninth call.
        if (Mathf.Abs(transform.position.x - wptList[currentTargetWaypoint].transform.position.x) < 2.0f)
        {
            if (Mathf.Abs(transform.position.z - wptList[currentTargetWaypoint].transform.position.z) < 2.0f)

            {
                currentTargetWaypoint += 1;

                // The check uses wptList.Count, so the wrap follows the list's actual length,
                // including any serialized entries.
                if (currentTargetWaypoint >= wptList.Count)
                {
                    currentTargetWaypoint = 0;
                }
            }
        }
    }
}
