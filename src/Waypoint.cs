/// <summary>
/// Holds a named point's x, y, z plus an expired flag, false initially.
/// </summary>
public class Waypoint {

	public float x;
	public float y;
	public float z;
	public bool expired;
	public string name;

	public Waypoint (float x, float y, float z, string name) {
		this.expired = false;
		this.x = x;
		this.y = y;
		this.z = z;
		this.name = name;
	}

}
