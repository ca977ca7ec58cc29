/*
 * Button handlers for the aircraft command panel. Each handler reads the plane currently selected
 * in the clickScript on the same GameObject, sends one command to its Aircraft component, and
 * usually asks Main to close the panel. Start must run before any button is pressed, because it
 * caches both Main and clickScript. A runway change closes the panel and reopens it after a short
 * delay, taxi buttons leave it open, and the pilot camera button changes which camera renders.
 */
using UnityEngine;

public class AircraftPanel : MonoBehaviour {

	/// <summary>
	/// Hidden when the pilot camera is chosen; nothing in this class shows it again.
	/// </summary>
	public GameObject radarOverlayDisplays; 
	clickScript myClickScript;
	/// <summary>
	/// Overwritten from the current selection at the start of each handler, so it holds only the
	/// last plane commanded.
	/// </summary>
	public Aircraft aircraft;

	Main main;

	void Start () {
		// Needs a scene object named exactly "main" that carries a Main component.
		main = GameObject.Find ("main").GetComponent<Main> ();
		findClickScript ();
	}

	void findClickScript () {
		myClickScript = GetComponent<clickScript> ();
	}

	public void trafficJam () {
		// Every command below follows the same pattern: resolve the selected plane, issue one
		// command, then close the panel. activePlane must be set when any of these buttons is
		// pressed.
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.trafficJam ();
		main.closeAircraftPanel ();
	}

	public void expediteOff () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.expediteOff ();
		main.closeAircraftPanel ();
	}

	public void holdShortRunway () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.holdShortRunway ();
		main.closeAircraftPanel ();
	}

	public void holdForOtherRunway () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.holdForOtherRunway ();
		main.closeAircraftPanel ();
	}

	public void crossRunway () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.crossRunway ();
		main.closeAircraftPanel ();
	}

	public void lineUp () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.lineUp ();
		main.closeAircraftPanel ();
	}

	public void takeoff () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.takeoff ();
		main.closeAircraftPanel ();
	}

	public void immediateTakeoff () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.immediateTakeoff ();
		main.closeAircraftPanel ();
	}

	public void assignGoAround () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignedGoAround ();
		main.closeAircraftPanel ();
	}

	public void abortTakeoff () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.abortTakeoff ();
		main.closeAircraftPanel ();
	}

	public void extendApproach () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.extendApproach ();
		main.closeAircraftPanel ();
	}

	public void changeRunway () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		// The panel closes before the phase changes. Invoke then calls openAircraftPanel by name
		// 0.25 s later, so renaming that method means changing this string too.
		main.closeAircraftPanel ();
		aircraft.flightPhase = FlightPhase.runwayChange;
		Invoke ("openAircraftPanel", 0.25f);
	}

	void openAircraftPanel () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		// Rebuilds the panel for whichever plane is selected when the delayed call fires, not
		// necessarily the plane that asked for the runway change.
		main.openAircraftPanel (aircraft.gameObject, false, 400f, 300f);
	}

	public void assignRunway_1 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignArrivalRunway (1);
		main.closeAircraftPanel ();
	}


	public void assignRunway_2 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignArrivalRunway (2);
		main.closeAircraftPanel ();
	}

	public void assignRunway_3 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignArrivalRunway (3);
		main.closeAircraftPanel ();
	}

	public void assignRunway_4 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignArrivalRunway (4);
		main.closeAircraftPanel ();
	}

	public void assignFaster () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignedFaster ();
		main.closeAircraftPanel ();
	}

	public void assignSlower () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignedSlower ();
		main.closeAircraftPanel ();
	}

	public void pilotCam () {
		// Tower and threshold camera yaw are saved on Main before those cameras are disabled
		// further down.
		main.rememberCam1RadarY = GameObject.Find ("TowerCam").GetComponent<Camera>().transform.localEulerAngles.y;
		main.rememberCam2RadarY = GameObject.Find ("ThresholdCam").GetComponent<Camera> ().transform.localEulerAngles.y;
		// Only one aircraft's PilotCam is enabled at a time. The previous owner's camera is
		// switched off before the new selection becomes the owner.
		if (main.aircraftWithActiveCamera == null) {
		} else {
			main.aircraftWithActiveCamera.transform.Find ("PilotCam").GetComponent<Camera> ().enabled = false;
		}
		main.aircraftWithActiveCamera = myClickScript.activePlane;
		myClickScript.activePlane.transform.Find ("PilotCam").GetComponent<Camera> ().enabled = true;
		radarOverlayDisplays.SetActive(false);
		// In rain the pilot camera clears to a fixed solid colour and the fog mode is left
		// unchanged. Otherwise fog is set to exponential squared and the skybox is drawn.
		if (GameManager.weather == Weather.rain) {
			myClickScript.activePlane.transform.Find ("PilotCam").GetComponent<Camera> ().clearFlags = CameraClearFlags.SolidColor;
			myClickScript.activePlane.transform.Find ("PilotCam").GetComponent<Camera> ().backgroundColor = new Color (156 / 255f, 176 / 255f, 206 / 255f);
		}
		else {
			RenderSettings.fogMode = FogMode.ExponentialSquared;
			myClickScript.activePlane.transform.Find ("PilotCam").GetComponent<Camera> ().clearFlags = CameraClearFlags.Skybox;
		}
		GameObject.Find ("TowerCam").GetComponent<Camera> ().enabled = false;
		GameObject.Find ("ThresholdCam").GetComponent<Camera> ().enabled = false;
		GameObject.Find ("GodCam").GetComponent<Camera> ().enabled = false;
		main.closeAircraftPanel ();
	}

	public void closePanel () {
		main.closeAircraftPanel ();
	}

	public void assignTaxi_1 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		// Taxi buttons leave the panel open, unlike the other commands.
		aircraft.assignTaxi (1);
	}

	public void assignTaxi_2 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		// At Los Angeles in the south pattern, button 2 is remapped by gate: gates 1 to 3 get
		// route 3, gates 7 to 9 get route 1, and any other gate or airport gets route 2. The two
		// checks never both match, because their gate sets don't overlap.
		if (GameManager.airport == Airport.LosAngeles && GameManager.trafficPattern == GameManager.TrafficPattern.South) {
			if (aircraft.gate == 1 || aircraft.gate == 2 || aircraft.gate == 3) {
				aircraft.assignTaxi (3);
				return;
			}
		}
		if (GameManager.airport == Airport.LosAngeles && GameManager.trafficPattern == GameManager.TrafficPattern.South) {
			if (aircraft.gate == 7 || aircraft.gate == 8 || aircraft.gate == 9 ) {
				aircraft.assignTaxi (1);
				return;
			}
		}
		aircraft.assignTaxi (2);
	}

	public void assignTaxi_3 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		// Same gate remap for button 3: gates 1 to 3 get route 4, gates 7 to 9 get route 2, and
		// anything else gets route 3. For example, gate 8 at Los Angeles south presses 3 and gets
		// route 2.
		if (GameManager.airport == Airport.LosAngeles && GameManager.trafficPattern == GameManager.TrafficPattern.South) {
			if (aircraft.gate == 1 || aircraft.gate == 2 || aircraft.gate == 3) {
				aircraft.assignTaxi (4);
				return;
			}
		}
		if (GameManager.airport == Airport.LosAngeles && GameManager.trafficPattern == GameManager.TrafficPattern.South) {
			if (aircraft.gate == 7 || aircraft.gate == 8 || aircraft.gate == 9) {
				aircraft.assignTaxi (2);
				return;
			}
		}
		aircraft.assignTaxi (3);
	}

	public void assignTaxi_4 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignTaxi (4);
	}

	public void assignTaxi_5 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignTaxi (5);
	}

	public void assignTaxi_6 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignTaxi (6);
	}

	public void assignTaxi_7 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignTaxi (7);
	}

	public void assignTaxi_8 () {
		aircraft = myClickScript.activePlane.GetComponent<Aircraft>();
		aircraft.assignTaxi (8);
	}
}
