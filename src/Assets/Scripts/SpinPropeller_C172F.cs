/*
 * Finds the Aircraft on its own GameObject in Start, then eases speed toward targetPropSpeed by
 * 0.3% of the gap per 0.03-second tick and turns the propeller about local Y by speed × 0.03
 * degrees.
 */
using UnityEngine;
using UnityEngine.UI;
using ProBuilder2.Common;
using ProBuilder2.MeshOperations;

public class SpinPropeller_C172F : MonoBehaviour
{
    public GameObject propeller;
    public float speed;
    Aircraft aircraft;

    void Start()
    {
        speed = 0.0f;
        aircraft = transform.gameObject.GetComponent<Aircraft>();
        InvokeRepeating("UpdateTest", 0.03f, 0.03f);
    }

    void UpdateTest()
    {
        speed = Mathf.Lerp(speed, aircraft.targetPropSpeed, 0.1f * 0.03f);
        propeller.transform.Rotate(0.0f, speed * 0.03f, 0.0f);
    }
}
