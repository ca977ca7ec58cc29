/*
 * Stretches this object's LineRenderer, 20 units wide at both ends, between the origin and
 * destination transforms, moving both endpoints every frame.
 */
using UnityEngine;

public class DrawLine : MonoBehaviour
{
	LineRenderer lineRenderer;
	public Transform origin;
	public Transform destination;
	
	void Start()
	{
		lineRenderer = GetComponent<LineRenderer>();
		lineRenderer.SetWidth(20, 20);
	}

	void Update()
	{
		lineRenderer.SetPosition(0, origin.position);
		lineRenderer.SetPosition(1, destination.position);
	}
}
