/*
 * Launches every child Rigidbody along world +Z at 160 units per second on start.
 */
using UnityEngine;

public class Debris : MonoBehaviour {


	// Use this for initialization
	void Start () {
		foreach (Transform child in transform) {
			child.gameObject.GetComponent<Rigidbody> ().velocity = new Vector3 (0f, 0f, 160f);
		}
	}
}
