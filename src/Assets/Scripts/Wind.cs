using UnityEngine;

/// <summary>
/// A windsock: it swings between two headings around the wind's direction.
/// </summary>
public class Wind : MonoBehaviour {

    public float maxHeading;
    public float heading;
    public float minHeading;

    public void setParams(float maxHeading, float heading, float minHeading) {
        this.maxHeading = maxHeading;
        this.heading = heading;
        this.minHeading = minHeading;
    }

    void Update() {
        float swing = (maxHeading - minHeading) * 0.5f * Mathf.Sin(Time.time * 0.5f);
        transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, heading + swing, transform.localEulerAngles.z);
    }
}
