/*
 * Orbits and zooms a camera from mouse, touch and keyboard input every frame. Update first tracks
 * multi-touch, then returns early while the camera is disabled or a settings or camera drawer
 * window is open. After that it applies drag rotation, scroll-wheel zoom on Camera.main, and
 * either shift-held free movement or key panning, and finally checks the H key for full screen.
 * Drag direction comes from GameManager.swipeDirection, and the full-screen state and its key
 * guard live in GameManager, so they are shared beyond this component.
 */
using UnityEngine;
using UnityEngine.UI;

public class CameraScriptSky : MonoBehaviour
{
	Vector3 lastPosition;
	float mouseSensitivity = 0.35f;
	Camera cam;
	Main main;
	/// <summary>
	/// Multiplier of 1 or -1 applied to both drag axes, so a reversed swipe direction inverts both
	/// horizontal and vertical rotation.
	/// </summary>
	float rotationValue;
	Slider cameraSlider;
	public bool shiftKeyIsDown;
	/// <summary>
	/// Set while two or more touches are down and cleared only once every touch is lifted, so
	/// lifting one finger of a pinch does not start a drag.
	/// </summary>
	public bool noPan = false;
	public AirportScript airportScript;

	void Start()
	{
		cam = transform.GetComponent<Camera>();
		cameraSlider = GameObject.Find("cameraSlider").GetComponent<Slider>();
		main = GameObject.Find("main").GetComponent<Main>();

		if (GameManager.swipeDirection == SwipeDirection.normal)
		{
			rotationValue = 1.0f;
		}
		else
		{
			rotationValue = -1.0f;
		}

		if (GameManager.forMobile)
		{
			mouseSensitivity = 0.1f;
		}
		else
		{
			mouseSensitivity = 0.35f;
		}
	}

	public void resetSwipeDirection() 
	{
		if (GameManager.swipeDirection == SwipeDirection.normal)
		{
			rotationValue = 1.0f;
		}
		else
		{
			rotationValue = -1.0f;
		}
	}
	

	public void toggleFullScreen() 
	{
		GameObject panel = GameObject.Find("UI/Panels");

		if (airportScript == null) 
		{
			airportScript = main.activeAirport;
		}
		
		if (Input.GetKeyDown(KeyCode.H) && GameManager.togglingFullScreenButton == false)
		{
			// The shared flag makes a held H toggle only once; it is cleared when the key is
			// released below.
			GameManager.togglingFullScreenButton = true;
			GameManager.fullScreenOn = !GameManager.fullScreenOn;
			
			if (GameManager.fullScreenOn) 
			{
				airportScript.suspendTags();
				Vector3 panelPosition = panel.transform.position;
				// Moving the panel root 6000 units along x takes the UI off screen, and the
				// matching +6000 restores it, so the two branches must stay paired.
				panelPosition.x = panelPosition.x - 6000;
				panel.transform.position = panelPosition;
			}
			else
			{
				airportScript.unsuspendTags();
				Vector3 panelPosition = panel.transform.position;
				panelPosition.x = panelPosition.x + 6000;
				panel.transform.position = panelPosition;
			}
		}
		if (Input.GetKeyUp(KeyCode.H))
		{
			GameManager.togglingFullScreenButton = false;
		}
	}
	

	void Update()
	{
		if (Input.touchCount > 1)
		{
			noPan = true;
		}
		if (Input.touchCount < 1)
		{
			noPan = false;
		}
		
		if (cam.enabled == false)
		{
			return;
		}		

		if (main.settingsWindowActive || main.cameraDrawerActive)
		{
			return;
		}
		
		if (Input.GetMouseButtonDown(0))
		{
			if (noPan) return;
			
			// Presses inside the lower-left strip x<40, y<300 are ignored for both the press and
			// the drag.
			if (Input.mousePosition.x < 40 && Input.mousePosition.y < 300)
			{
				return;
			}
			lastPosition = Input.mousePosition;
			resetSwipeDirection();
		}

		if(Input.GetMouseButton(0))
		{
			if (noPan) return;

			if (Input.mousePosition.x < 40 && Input.mousePosition.y < 300)
			{
				return;
			}
			Vector3 delta= Input.mousePosition - lastPosition;
			if (GameManager.forMobile)
			{
				// Sensitivity scales with field of view: on desktop, FOV 20 gives 0.35*20/40 =
				// 0.175, while FOV 65 would give 0.56875 and is capped to 0.35 below.
				mouseSensitivity = 0.1f * (Camera.main.fieldOfView / 40);
			}
			else
			{
				mouseSensitivity = 0.35f * (Camera.main.fieldOfView / 40);
			}

			if (mouseSensitivity > 0.35f)
			{
				mouseSensitivity = 0.35f;
			}
			
			// Yaw turns about the world up axis and pitch about the camera's own x axis.
			transform.Rotate(0, -(rotationValue * (delta.x * mouseSensitivity)), 0, Space.World);
			transform.Rotate(rotationValue * (delta.y * mouseSensitivity), 0, 0, Space.Self);
			
			
			lastPosition = Input.mousePosition;
		}
		
		float zoomSensitivity = 1.0f;
		
		if (GameManager.forMobile)
		{
			zoomSensitivity = 0.1f;
		}
		
		if(Input.GetAxis("Mouse ScrollWheel") < 0) 
		{
			// A positive scroll lowers the field of view and zooms in; an axis value of 0.1
			// changes it by 2 degrees on desktop and 0.2 on mobile.
			Camera.main.fieldOfView -= Input.GetAxis("Mouse ScrollWheel") *20f *zoomSensitivity;
		}
		if(Input.GetAxis("Mouse ScrollWheel") > 0) 
		{
			Camera.main.fieldOfView -= Input.GetAxis("Mouse ScrollWheel") *20f *zoomSensitivity;
		}
		
		// Field of view is held between 15 and 65, and the slider then mirrors the clamped value.
		if (Camera.main.fieldOfView > 65f) {Camera.main.fieldOfView = 65f;}
		else if (Camera.main.fieldOfView < 15f) {Camera.main.fieldOfView = 15f;}
		
		if (cameraSlider != null)
		{
			cameraSlider.value = Camera.main.fieldOfView;
		}
		
		if (Input.GetKeyDown(KeyCode.LeftShift)) {shiftKeyIsDown = true;}
		else if (Input.GetKeyUp(KeyCode.LeftShift)) {shiftKeyIsDown = false; }

		if (Input.GetKeyDown(KeyCode.RightShift)) {shiftKeyIsDown = true;}
		else if (Input.GetKeyUp(KeyCode.RightShift)) {shiftKeyIsDown = false;}
		
		// Shift switches w/a/s/d from rotating the view to moving the camera.
		if(shiftKeyIsDown)
		{
			droneAction();
		}
		else
		{
			panWithKeyboard();
		}

		toggleFullScreen();
	}
	
	public void droneAction()
	{
		if (shiftKeyIsDown == false)
		{
			return;
		}

		if (Input.GetKey("w"))
		{
			// Moves 10 units per frame along the camera's own axes, so speed depends on frame
			// rate.
			transform.position = transform.position + (transform.forward * 10);
		}
		if (Input.GetKey("s"))
		{
			transform.position = transform.position + (-transform.forward * 10);
		}
		if (Input.GetKey("a"))
		{
			transform.position = transform.position + (-transform.right * 10);
		}
		if (Input.GetKey("d"))
		{
			transform.position = transform.position + (transform.right * 10);
		}
		
		// Keeps the camera at or above height 10.
		if (transform.position.y < 10.0f)
		{
			transform.position = new Vector3(transform.position.x, 10.0f, gameObject.transform.position.z);
		}
	}
	
	public void panWithKeyboard()
	{
		if (shiftKeyIsDown)
		{
			return;
		}
		
		// if the parent is rolled away from level
		if (transform.parent.transform.localEulerAngles.z > 2)
		{
			if (transform.parent.transform.localEulerAngles.z < 180)
			{
				return;
			}
		}
		// Together with the check above, panning runs only while the parent's roll is within 2
		// degrees of level, or exactly 180.
		if (transform.parent.transform.localEulerAngles.z < 358)
		{
			if (transform.parent.transform.localEulerAngles.z > 180)
			{
				return;
			}
		}
		
		
		if (Input.GetKey("w") || Input.GetKey("up"))
		{
			transform.Rotate(-1.0f, 0, 0, Space.Self);
		}
		if (Input.GetKey("s") || Input.GetKey("down"))
		{
			transform.Rotate(1.0f, 0, 0, Space.Self);
		}
		if (Input.GetKey("a") || Input.GetKey("left"))
		{
			transform.Rotate(0, -2.0f, 0, Space.World);
		}
		if (Input.GetKey("d") || Input.GetKey("right"))
		{
			transform.Rotate(0, 2.0f, 0, Space.World);
		}
		
		// Zeroing z in both local and world angles removes roll that builds up from mixing world
		// yaw with local pitch.
		transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, transform.localEulerAngles.y, 0);
		transform.eulerAngles = new Vector3(transform.eulerAngles.x, transform.eulerAngles.y, 0);
	}
}
