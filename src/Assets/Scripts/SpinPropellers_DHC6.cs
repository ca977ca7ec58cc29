using UnityEngine;
using UnityEngine.UI;
using ProBuilder2.Common;
using ProBuilder2.MeshOperations;

/// <summary>
/// Both propellers and the Aircraft come from the inspector. Every 0.03 seconds one shared speed
/// eases toward targetPropSpeed by 0.3% of the gap, and both propellers turn about local Z by speed
/// × 0.03 degrees.
/// </summary>
public class SpinPropellers_DHC6 : MonoBehaviour
{
    public GameObject leftPropeller;
    public GameObject rightPropeller;
    public float speed;
    public Aircraft aircraft;

    void Start()
    {
        speed = 0.0f;
        InvokeRepeating("UpdateTest", 0.03f, 0.03f);
    }

    void UpdateTest()
    {
        speed = Mathf.Lerp(speed, aircraft.targetPropSpeed, 0.1f * 0.03f);
        leftPropeller.transform.Rotate(0.0f, 0.0f, speed * 0.03f);
        rightPropeller.transform.Rotate(0.0f, 0.0f, speed * 0.03f);
    }
}
