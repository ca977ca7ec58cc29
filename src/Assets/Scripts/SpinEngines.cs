/*
 * Spins its own transform about local Z at -1500 degrees per second, stepping -45 degrees every
 * 0.03 seconds.
 */
using UnityEngine;
using UnityEngine.UI;
using ProBuilder2.Common;
using ProBuilder2.MeshOperations;

public class SpinEngines : MonoBehaviour
{
    void Start()
    {
        InvokeRepeating("UpdateTest", 0.03f, 0.03f);
    }

    void UpdateTest()
    {
        transform.Rotate(0.0f, 0.0f, -1500.0f * 0.03f);
    }
}
