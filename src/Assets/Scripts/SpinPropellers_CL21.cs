/*
 * Finds child transforms named rotor1 and rotor2 and the Aircraft on the parent in Start. Then
 * every 0.03 seconds it eases one shared speed toward targetPropSpeed and turns both rotors about
 * local Z by speed × 0.03 degrees.
 */
using UnityEngine;
using UnityEngine.UI;
using ProBuilder2.Common;
using ProBuilder2.MeshOperations;

public class SpinPropellers_CL21 : MonoBehaviour
{
    GameObject leftPropeller;
    GameObject rightPropeller;
    public float speed;
    Aircraft aircraft;

    void Start()
    {
        // Find returns null when no child has this name, and reading .gameObject on it then
        // throws.
        leftPropeller = transform.Find("rotor1").gameObject;
        rightPropeller = transform.Find("rotor2").gameObject;
        speed = 0.0f;
        aircraft = transform.parent.gameObject.GetComponent<Aircraft>();
        InvokeRepeating("UpdateTest", 0.03f, 0.03f);
    }

    void UpdateTest()
    {
        speed = Mathf.Lerp(speed, aircraft.targetPropSpeed, 0.1f * 0.03f);
        leftPropeller.transform.Rotate(0.0f, 0.0f, speed * 0.03f);
        rightPropeller.transform.Rotate(0.0f, 0.0f, speed * 0.03f);
    }
}
