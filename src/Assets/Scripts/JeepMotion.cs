using UnityEngine;

/// <summary>
/// The push-back tug of a gate: it connects to the aircraft's nose, pushes it back, and drives home when sent away.
/// </summary>
public class JeepMotion : MonoBehaviour {

    public Aircraft aircraft;
    public string state = "parked";
    public float targetJeepWheelSpeed;
    public float jeepWheelSpeed;
    private Vector3 homePosition;
    private Quaternion homeRotation;

    void Awake() {
        homePosition = transform.position;
        homeRotation = transform.rotation;
    }

    public void connectVehicle() {
        state = "connected";
    }

    public void sendVehicleAway() {
        state = "away";
        targetJeepWheelSpeed = 300f;
    }

    void Update() {
        jeepWheelSpeed = Mathf.Lerp(jeepWheelSpeed, targetJeepWheelSpeed, 2f * Time.deltaTime);
        if (state == "connected" && aircraft != null) {
            // stay at the nose of the aircraft it pushes
            transform.position = aircraft.transform.position + aircraft.transform.forward * 20f;
            transform.rotation = aircraft.transform.rotation;
        }
        if (state == "away") {
            transform.position = Vector3.MoveTowards(transform.position, homePosition, 15f * Time.deltaTime);
            if (transform.position == homePosition) {
                transform.rotation = homeRotation;
                state = "parked";
                targetJeepWheelSpeed = 0;
                aircraft = null;
                enabled = false;
            }
        }
    }
}
