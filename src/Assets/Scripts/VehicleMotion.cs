using UnityEngine;

/// <summary>
/// A fuel tanker or cargo truck of a gate: it drives out to the parked aircraft and back to its stand.
/// </summary>
public class VehicleMotion : MonoBehaviour {

    // how far the vehicle drives out, in world units
    public float travel = 30f;
    private Vector3 homePosition;
    private Vector3 targetPosition;

    void Awake() {
        homePosition = targetPosition = transform.position;
    }

    public void moveOut() {
        targetPosition = homePosition + transform.forward * travel;
    }

    public void moveBack() {
        targetPosition = homePosition;
    }

    void Update() {
        transform.position = Vector3.MoveTowards(transform.position, targetPosition, 5f * Time.deltaTime);
    }
}
