using UnityEngine;

/// <summary>
/// The pivoting arm of a gate's jet bridge door.
/// </summary>
public class DoorScript : MonoBehaviour {

    // angle of the arm when open
    public float openAngle = 90f;
    public bool open;

    public void ChangeDoorState() {
        open = !open;
    }

    void Update() {
        float target = open ? openAngle : 0f;
        float y = Mathf.Lerp(transform.localEulerAngles.y, target, 2f * Time.deltaTime);
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, y, transform.localEulerAngles.z);
    }
}
