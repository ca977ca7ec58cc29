using UnityEngine;


/// <summary>
/// Second top-down minimap that renders only the "ASDE" layer with a much smaller view area. It
/// sits beside the radar minimap and follows the TowerCam heading the same way.
/// </summary>
public class MiniMapASDE : MonoBehaviour
{
	// Used for the Camera itself
	Camera miniMapCamera;

	// Used as a parent for our Camera GameObject
	public GameObject miniCam;

	// Used for position and size of the camera viewport on screen

	public Vector2 positionOnScreen = new Vector2 (0, 0);
	public Vector2 size = new Vector2 (200, 150);
	/// <summary>
	/// Built in Start one size.x plus 5 px further left than MiniMap's. At 1920 px wide with
	/// default sizes x = 1920 - 200 - 5 - 200 - 5 = 1510, ending 5 px before MiniMap's 1715.
	/// </summary>
	Rect miniMapRectangle;
	public bool transparent;
	public GameObject towerCam;
	public GameObject thresholdCam;

	// Use this for initialization
	void Start ()
	{
		// Set exact position near the top right corner of the screen, left of the radar minimap, with the configured size
		miniMapRectangle = new Rect (Screen.width - size.x - 5 - size.x - 5, size.y - size.y + 35, size.x, size.y); 

		// Create our new GameObject and add a Camera component
		miniCam = new GameObject ("MiniMapCamera", typeof(Camera));

		// Then store a reference for later use
		miniMapCamera = miniCam.GetComponent<Camera> ();
		// One above MiniMap's 500, so this camera draws on top where the two viewports overlap.
		miniMapCamera.depth = 501;
		SetupMinimapCamera ();
		// Unity calls Update only after Start, so finding these after camera setup still precedes
		// the first Update that reads towerCam.
		towerCam = GameObject.Find ("TowerCam");
		thresholdCam = GameObject.Find ("ThresholdCam");
	}

	void SetupMinimapCamera ()
	{
		// Make our camera a child of the one that this script is being used on
		miniMapCamera.transform.parent = transform;
		// Set exact position for the camera, looking down at the world -- Bird's eye view

		miniMapCamera.transform.position = new Vector3 (4200, 999, 5105);
		// Local rotation of 90 degrees about X points the camera straight down.
		miniMapCamera.transform.Rotate (Vector3.right, 90);

		//Use an orthographic camera to make the perspective from top-down only

		miniMapCamera.orthographic = true;

		// Modify the Orthographic Size property to control how big of an area the camera sees
		miniMapCamera.orthographicSize = 1100;

		// Setup the camera to only render the top-down of the world, and lerp between black and white to create our path

		miniMapCamera.clearFlags = CameraClearFlags.SolidColor;
		miniMapCamera.backgroundColor = Color.Lerp (Color.black, Color.white, 0.15f);

		int cullingMask = 0;
		// If no layer is named "ASDE", 1 << -1 selects layer 31 because C# masks the shift count.
		cullingMask |= 1 << LayerMask.NameToLayer ("ASDE");


		miniMapCamera.cullingMask = cullingMask;




		// Setup the size and position of the camera viewport
		miniMapCamera.rect = new Rect (miniMapRectangle.x / Screen.width, 
                                       miniMapRectangle.y / Screen.height, 
		                               miniMapRectangle.width / Screen.width, 
		                               miniMapRectangle.height / Screen.height);
	}

	void Update ()
	{
		//set the correct orientation here.  This really needs to be done after the ownship is moved
		Quaternion newRot;
		newRot = new Quaternion ();
		// Same roll rule as MiniMap: 93 minus the tower yaw, e.g. yaw 50 gives 43.
		float changeToRot = -towerCam.transform.localEulerAngles.y + 93f;
		newRot.eulerAngles = new Vector3 (miniMapCamera.transform.localEulerAngles.x, 
                                          miniMapCamera.transform.localEulerAngles.x, 
		                                  changeToRot);
		
		
		miniMapCamera.transform.rotation = newRot;
	}

}
