/*
 * Loops this object through the four waypoints named wpt2 to wpt2 (3), stepping every 0.05 s
 * toward the current one, turning to face it and wrapping back to the first after the last.
 */
using System.Collections.Generic;
using UnityEngine;

public class CarMovement2 : MonoBehaviour {

    public int currentTargetWaypoint = 0;
    Quaternion _lookRotation;
    Vector3 _direction;
    public List<GameObject> wptList = new List<GameObject>();
    private GameObject wpt;
    // Use this for initialization
    void Start () {
        wpt = GameObject.Find("wpt2");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt2 (1)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt2 (2)");
        wptList.Add(wpt);
        wpt = GameObject.Find("wpt2 (3)");
        wptList.Add(wpt);

        // The first call comes after 0.1 s, then one every 0.05 s, giving 20 steps per second.
        InvokeRepeating("UpdateTest", 0.1f, 0.05f);

    }

    void UpdateTest()
    {
        transform.position = Vector3.MoveTowards(transform.position, new Vector3(wptList[currentTargetWaypoint].transform.position.x, transform.position.y, wptList[currentTargetWaypoint].transform.position.z), 1.0f);
        // The direction is taken after the move, from the new position to the target at the car's
        // own height.
        _direction = (new Vector3(wptList[currentTargetWaypoint].transform.position.x, transform.position.y, wptList[currentTargetWaypoint].transform.position.z) - transform.position).normalized;
        //create the rotation we need to be in to look at the target
        _lookRotation = Quaternion.LookRotation(_direction);

        //rotate us over time according to speed until we are in the required rotation
        transform.rotation = Quaternion.Slerp(transform.rotation, _lookRotation, Time.deltaTime * 15f);


        // A waypoint counts as reached when both X and Z are within 2 units, a square area rather
        // than a circle.
        if (Mathf.Abs(transform.position.x - wptList[currentTargetWaypoint].transform.position.x) < 2.0f)
        {
            if (Mathf.Abs(transform.position.z - wptList[currentTargetWaypoint].transform.position.z) < 2.0f)

            {
                currentTargetWaypoint += 1;

                // Past the last of the four waypoints the index returns to 0, so the route repeats
                // indefinitely.
                if (currentTargetWaypoint >= wptList.Count)
                {
                    currentTargetWaypoint = 0;
                }
            }
        }
    }
}
