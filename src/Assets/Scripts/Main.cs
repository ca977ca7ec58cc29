/*
 * Drives the per-aircraft command panels: Awake publishes the singleton and per-airport radar
 * camera heights, and Start loads settings from defaults or PlayerPrefs, then caches and hides the
 * thirteen panel objects. openAircraftPanel picks the one panel matching the clicked aircraft's
 * flight phase and fills its text and buttons. closeAircraftPanel hides every panel and clears the
 * selection, but panelIsOpen is only reset 0.125 s later by an Invoke, so opens in that window
 * stop after any right-click repositioning. Update turns single-key shortcuts into commands on the
 * aircraft whose panel is open. refreshPanel closes and reopens that panel after a delay so its
 * content follows a changed aircraft.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DigitalRuby.RainMaker;

public class Main : MonoBehaviour {

	/// <summary>
	/// Built only for right-click opens: openAircraftPanel fills it with all thirteen panels, and
	/// closeAircraftPanel clears it and sets it to null when openOnRightClick is set.
	/// </summary>
	public List<GameObject> listOfAllPanels;
	/// <summary>
	/// Remembers how the current panel was opened; closeAircraftPanel reads it to decide whether to
	/// drop listOfAllPanels, then resets it.
	/// </summary>
	public bool openOnRightClick;

	public AirportScript activeAirport;
	public Airport airport;
	/// <summary>
	/// Aircraft whose panel is showing, or null. Update does nothing while it is null, and
	/// refreshPanel compares its arrayPos with the aircraft being refreshed.
	/// </summary>
	public Aircraft aircraftWithOpenPanel;
	/// <summary>
	/// Holds the aircraft to reopen across the 0.125 s gap between refreshPanel closing the panel
	/// and refreshPanelAfterDelay opening it again.
	/// </summary>
	public GameObject aircraftWithPanelToBeRefreshed;
	/// <summary>
	/// Set in Awake, so other scripts can reach it only after this component has awoken; a second
	/// Main's Awake would overwrite it.
	/// </summary>
	public static Main instance { get; private set; }
	public bool pauseState;
	/// <summary>
	/// Static, so the value read in Start is shared by all Main instances; Start always resets it
	/// to off before consulting PlayerPrefs.
	/// </summary>
	public static ControlRoom controlRoom;
	[System.NonSerialized]
	public GameObject aircraftWithActiveCamera;

	void OnApplicationPause (bool pauseState){
	}

	/// <summary>
	/// Publishes the singleton and overrides the remembered camera radar heights for the selected
	/// airport. Airports without a case keep the field initializers, 90 and 325, which most listed
	/// cases repeat; only TorontoIsland (110, 80) and Castlegar (310, 310) differ.
	/// </summary>
	void Awake() {
		instance = this;
		switch (GameManager.airport) {
			
		case Airport.KingstonJamaica:
			rememberCam1RadarY = 90;
			rememberCam2RadarY = 325;
			break;
		case Airport.TorontoIsland:
			rememberCam1RadarY = 110;
			rememberCam2RadarY = 80;
			break;
		case Airport.RockyMountain:
			rememberCam1RadarY = 90;
			rememberCam2RadarY = 325;
			break;
		case Airport.LosAngeles:
			rememberCam1RadarY = 90;
			rememberCam2RadarY = 325;
			break;
		case Airport.Boston:
			rememberCam1RadarY = 90;
			rememberCam2RadarY = 325;
			break;
		case Airport.LaGuardia:
			rememberCam1RadarY = 90;
			rememberCam2RadarY = 325;
			break;
		case Airport.Vancouver:
			rememberCam1RadarY = 90;
			rememberCam2RadarY = 325;
			break;
		case Airport.Castlegar:
			rememberCam1RadarY = 310;
			rememberCam2RadarY = 310;
			break;
		}
	}

	public bool aircraftTags;

	public GameObject Panel_Inbound;
	public GameObject Panel_FinalApproach;
	public GameObject Panel_GoAround;
	public GameObject Panel_RunwayChange;
	public GameObject Panel_LandingRoll;
	public GameObject Panel_TaxiIn;
	public GameObject Panel_Loading;
	public GameObject Panel_RequestingTaxi;
	public GameObject Panel_TaxiOut;
	public GameObject Panel_TaxiShort;
	public GameObject Panel_PastHoldLine;
	public GameObject Panel_Takeoff;
	public GameObject Panel_Climbout;

	/// <summary>
	/// Set true as soon as a panel is opened and cleared only by setPanelIsOpenFalse, which
	/// closeAircraftPanel schedules 0.125 s later; openAircraftPanel and refreshPanel both check
	/// it.
	/// </summary>
	public bool panelIsOpen;

	/// <summary>
	/// Scratch reference to whichever panel's body text is being filled; it is reassigned on every
	/// open and carries nothing between opens.
	/// </summary>
	Text tempText;
	public float fieldElevation;
	public RainScript rain;
	public Light sun;
	public bool settingsWindowActive;
	public bool cameraDrawerActive;
	public bool rememberIfTagsWereOnBeforePilotCam = true;
	/// <summary>
	/// Not serialized, so the Inspector cannot override these; Awake replaces the defaults per
	/// airport.
	/// </summary>
	[System.NonSerialized]
	public float rememberCam1RadarY = 90f;
	[System.NonSerialized]
	public float rememberCam2RadarY = 325f;


	/// <summary>
	/// Keyboard shortcuts for the open panel, acting on key release. Each key issues its command
	/// only in the flight phases listed, but closes the panel in every phase, so a key that does
	/// not apply still dismisses the panel. Only the first matching key in this else-if chain is
	/// handled per frame.
	/// </summary>
	void Update() {
		if (aircraftWithOpenPanel == null)
			return;

		if (Input.GetKeyUp("t")) {
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.taxiOut || aircraftWithOpenPanel.flightPhase == FlightPhase.pastHoldLine)
				aircraftWithOpenPanel.takeoff ();
			closeAircraftPanel ();
		} else if (Input.GetKeyUp("l")) {
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.taxiOut || aircraftWithOpenPanel.flightPhase == FlightPhase.pastHoldLine)
				aircraftWithOpenPanel.lineUp ();
			closeAircraftPanel ();
		} else if (Input.GetKeyUp("h")) {
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.taxiOut)
				aircraftWithOpenPanel.holdShortRunway ();
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.taxiShort)
				aircraftWithOpenPanel.holdForOtherRunway ();
			closeAircraftPanel ();
		} else if (Input.GetKeyUp("c")) {
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.taxiShort)
				aircraftWithOpenPanel.crossRunway ();
			closeAircraftPanel ();
		} else if (Input.GetKeyUp("f")) {
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.downWind || aircraftWithOpenPanel.flightPhase == FlightPhase.baseLeg || aircraftWithOpenPanel.flightPhase == FlightPhase.climbout || aircraftWithOpenPanel.flightPhase == FlightPhase.final || aircraftWithOpenPanel.flightPhase == FlightPhase.goAround || aircraftWithOpenPanel.flightPhase == FlightPhase.runwayChange)
				aircraftWithOpenPanel.assignedFaster ();
			closeAircraftPanel ();
		} else if (Input.GetKeyUp("s")) {
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.downWind || aircraftWithOpenPanel.flightPhase == FlightPhase.baseLeg || aircraftWithOpenPanel.flightPhase == FlightPhase.climbout || aircraftWithOpenPanel.flightPhase == FlightPhase.final || aircraftWithOpenPanel.flightPhase == FlightPhase.goAround || aircraftWithOpenPanel.flightPhase == FlightPhase.runwayChange)
				aircraftWithOpenPanel.assignedSlower ();
			closeAircraftPanel ();
		} else if (Input.GetKeyUp("g")) {
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.final)
				aircraftWithOpenPanel.assignedGoAround ();
			closeAircraftPanel ();
		} else if (Input.GetKeyUp("e")) {
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.landingRoll)
				aircraftWithOpenPanel.expediteOff ();
			if (aircraftWithOpenPanel.flightPhase == FlightPhase.downWind || aircraftWithOpenPanel.flightPhase == FlightPhase.baseLeg)
				aircraftWithOpenPanel.extendApproach ();
			closeAircraftPanel ();
		}
	}

	/// <summary>
	/// Applies hard-coded defaults first, then overrides them from PlayerPrefs only once settings
	/// have been saved, so a first run uses the defaults.
	/// </summary>
	void Start () {
		GameManager.busyness = 5;
		GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
		GameManager.swipeDirection = SwipeDirection.normal;
		GameManager.towerHeight = 0.5f;
		GameManager.weather = Weather.sun;
		GameManager.madTweetsOn = true;
		GameManager.musicVol = 0.5f;
		GameManager.soundsVol = 0.5f;
		GameManager.voicesVol = 0.5f;
		controlRoom = ControlRoom.off;

		// One-time initialisation: GetInt returns 0 for a missing key, so the first run writes
		// controlRoom = 0 and marks it done; later runs never reset a saved value here.
		if (PlayerPrefs.GetInt ("setControlRoomToOff") != 1) {
			print ("control room initializes off");
			PlayerPrefs.SetFloat ("controlRoom", 0f);
			PlayerPrefs.SetInt ("setControlRoomToOff", 1);
		}

		if (PlayerPrefs.GetInt ("settingsHaveBeenSaved") == 1) {		
			// In buildingTraffic mode busyness keeps the default 5 instead of the saved traffic
			// rate.
			if (GameManager.gameMode != GameMode.buildingTraffic)
				GameManager.busyness = PlayerPrefs.GetFloat ("trafficRate");
			// Flags are stored as floats and tested for exactly 1; any other value, including 0
			// from a missing key, selects the other setting.
			if (PlayerPrefs.GetFloat ("aircraftTags") == 1) {
				GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
			} else {
				GameManager.aircraftLabelSetting = AicraftLabelSetting.clickOn;
			}
			if (PlayerPrefs.GetFloat ("swipeDirection") == 1) {
				GameManager.swipeDirection = SwipeDirection.reverse;
			} else {
				GameManager.swipeDirection = SwipeDirection.normal;
			}
			// Read with no fallback, so if settingsHaveBeenSaved is 1 but this key or a volume key
			// is missing, GetFloat gives 0 instead of the 0.5 default.
			GameManager.towerHeight = PlayerPrefs.GetFloat ("towerHeight");
			if (PlayerPrefs.GetFloat ("weather") == 1) {
				GameManager.weather = Weather.rain;
			} else {
				GameManager.weather = Weather.sun;
			}
			if (PlayerPrefs.GetFloat ("controlRoom") == 1) {
				controlRoom = ControlRoom.on;
			} else {
				controlRoom = ControlRoom.off;
			}
			// This flag is inverted: a stored 1 turns the comments off.
			if (PlayerPrefs.GetFloat ("tweetComments") == 1) {
				GameManager.madTweetsOn = false;
			} else {
				GameManager.madTweetsOn = true;
			}
			GameManager.musicVol = PlayerPrefs.GetFloat ("musicVolume");
			GameManager.soundsVol = PlayerPrefs.GetFloat ("soundsVolume");
			GameManager.voicesVol = PlayerPrefs.GetFloat ("voicesVolume");
		}
		// GameObject.Find returns only active objects, so each panel must be active in the scene
		// when Start runs; each is cached here and then hidden until openAircraftPanel shows it.
		Panel_Inbound = GameObject.Find ("Panel_Inbound");
		Panel_Inbound.SetActive(false);
		Panel_FinalApproach = GameObject.Find ("Panel_FinalApproach");
		Panel_FinalApproach.SetActive (false);
		Panel_GoAround = GameObject.Find ("Panel_GoAround");
		Panel_GoAround.SetActive (false);
		Panel_RunwayChange = GameObject.Find ("Panel_RunwayChange");
		Panel_RunwayChange.SetActive (false);
		Panel_LandingRoll = GameObject.Find ("Panel_LandingRoll");
		Panel_LandingRoll.SetActive (false);
		Panel_TaxiIn = GameObject.Find ("Panel_TaxiIn");
		Panel_TaxiIn.SetActive (false);
		Panel_Loading = GameObject.Find ("Panel_Loading");
		Panel_Loading.SetActive (false);
		Panel_RequestingTaxi = GameObject.Find ("Panel_RequestingTaxi");
		Panel_RequestingTaxi.SetActive (false);
		Panel_TaxiOut = GameObject.Find ("Panel_TaxiOut");
		Panel_TaxiOut.SetActive (false);
		Panel_TaxiShort = GameObject.Find ("Panel_TaxiShort");
		Panel_TaxiShort.SetActive (false);
		Panel_PastHoldLine = GameObject.Find ("Panel_PastHoldLine");
		Panel_PastHoldLine.SetActive (false);
		Panel_Takeoff = GameObject.Find ("Panel_Takeoff");
		Panel_Takeoff.SetActive (false);
		Panel_Climbout = GameObject.Find ("Panel_Climbout");
		Panel_Climbout.SetActive (false);

		// The sun light and rain script are found by name; rain starts at zero intensity and is
		// bound to the main camera.
		sun = GameObject.Find ("Sun").GetComponent<Light>();
		rain = GameObject.Find ("RainPrefab").GetComponent<RainScript>();
		rain.RainIntensity = 0;
		rain.Camera = Camera.main;
	}

	/// <summary>
	/// Shows the panel for activePlane's current flight phase. The click-position defaults matter
	/// only when openOnRightClick is true, since the computed position is applied to the panels
	/// only then.
	/// </summary>
	public void openAircraftPanel (GameObject activePlane, bool openOnRightClick = false, float rightClickX = 400, float rightClickY = 300) {

		// No panel opens while a replay is running.
		if (activeAirport.replaying)
			return;

		this.openOnRightClick = openOnRightClick;
		Vector2 panelSpot = new Vector2 (0, 0);

		float posX;
		float posY = 0;
		// The panel centre is pushed 150 scaled pixels from the click toward the screen centre on
		// each axis. Example: on a 1920x1080 screen with screenResAdjustment 1, a click at (1500,
		// 200) gives x = 1500 - 150 = 1350 and y = 200 + 150 = 350.
		if (rightClickX < Screen.width * 0.5f) {
			posX = rightClickX + 150 * GameManager.screenResAdjustment;
		} else {
			posX = rightClickX - 150 * GameManager.screenResAdjustment;
		}
		if (rightClickY < Screen.height * 0.5f) {
			posY = rightClickY + 150 * GameManager.screenResAdjustment;
		} else {
			posY = rightClickY - 150 * GameManager.screenResAdjustment;
		}
		var panelPosition = new Vector2 (posX, posY);
		var panelPivot = new Vector2 (0.5f, 0.5f);
		// Every panel, not just the one about to show, is moved to that point with its inner Panel
		// child reset to local (0,0). This runs before the panelIsOpen check, so a right-click
		// while a panel is open still moves all panels.
		if (openOnRightClick) {
			listOfAllPanels = new List <GameObject>();
			GameObject[] allPanels = { Panel_Inbound, Panel_FinalApproach, Panel_GoAround, Panel_RunwayChange, 
				Panel_LandingRoll, Panel_TaxiIn, Panel_Loading, Panel_RequestingTaxi, Panel_TaxiOut, Panel_TaxiShort, Panel_PastHoldLine,
				Panel_Takeoff, Panel_Climbout };
			listOfAllPanels.AddRange (allPanels);
			for (int i = 0; i < listOfAllPanels.Count; i++) {
				listOfAllPanels[i].transform.Find ("Panel").transform.localPosition = panelSpot;
				listOfAllPanels[i].transform.position = panelPosition;
			}
		}

		// One panel at a time; the flag also stays true for 0.125 s after a close, until
		// setPanelIsOpenFalse runs.
		if (panelIsOpen == true) {
			return;
		}
		// The aircraft's data tag text turns light green while its panel is open;
		// closeAircraftPanel sets it back to white.
		Text datatagText = activePlane.GetComponent<Aircraft>().aircraftLabel.transform.Find ("DataTagPanel/SuperText").GetComponent<Text>();
		datatagText.color = new Color (0.64f, 0.87f, 0.57f);
		panelIsOpen = true;
		FlightPhase flightPhase = activePlane.GetComponent <Aircraft> ().flightPhase;
		aircraftWithOpenPanel = null;
		aircraftWithOpenPanel = activePlane.GetComponent <Aircraft> ();
		Aircraft ac = activePlane.GetComponent <Aircraft> ();
		// In click-on label mode the label is shown only while the panel is open and is hidden
		// again on close.
		if (aircraftWithOpenPanel != null && GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn) {
			aircraftWithOpenPanel.aircraftLabel.SetActive (true);
		}

		// Each phase maps to one panel: flare shares the landing-roll panel, rotate the climbout
		// panel, and base leg the inbound panel.
		switch (flightPhase) {

		case FlightPhase.downWind:
			// The panel is activated before its children are found by path, because
			// GameObject.Find skips inactive objects.
			Panel_Inbound.SetActive (true);
			SetAircraftProperties.setRunwayChangeButtons (ac);
			GameObject.Find ("Panel_Inbound/Panel/Faster").GetComponent<Button> ().interactable = true;
			GameObject.Find ("Panel_Inbound/Panel/Slower").GetComponent<Button> ().interactable = true;
			// Kingston and Castlegar get no runway change button here; the ?. tolerates the button
			// already being hidden, since Find then returns null.
			if (GameManager.airport == Airport.KingstonJamaica || GameManager.airport == Airport.Castlegar) {
				GameObject.Find ("Panel_Inbound/Panel/Change Runway")?.SetActive (false);
			}
			// Both speed buttons are enabled first, then the one matching the speed already
			// assigned is disabled, so the same command cannot be given twice.
			switch (ac.speedAdjustment) {
			case SpeedAdjustment.faster:
				GameObject.Find ("Panel_Inbound/Panel/Faster").GetComponent<Button> ().interactable = false;
				break;
			case SpeedAdjustment.slower:
				GameObject.Find ("Panel_Inbound/Panel/Slower").GetComponent<Button> ().interactable = false;
				break;
			}
			tempText = GameObject.Find("Panel_Inbound/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			break;

		// Base leg reuses the inbound panel with the same button rules as downwind.
		case FlightPhase.baseLeg:
			SetAircraftProperties.setRunwayChangeButtons (ac);
			Panel_Inbound.SetActive (true);
			GameObject.Find ("Panel_Inbound/Panel/Faster").GetComponent<Button> ().interactable = true;
			GameObject.Find ("Panel_Inbound/Panel/Slower").GetComponent<Button> ().interactable = true;
			if (GameManager.airport == Airport.KingstonJamaica || GameManager.airport == Airport.Castlegar) {
				GameObject.Find ("Panel_Inbound/Panel/Change Runway")?.SetActive (false);
			}
			switch (ac.speedAdjustment) {
			case SpeedAdjustment.faster:
				GameObject.Find ("Panel_Inbound/Panel/Faster").GetComponent<Button> ().interactable = false;
				break;
			case SpeedAdjustment.slower:
				GameObject.Find ("Panel_Inbound/Panel/Slower").GetComponent<Button> ().interactable = false;
				break;
			}
			tempText = GameObject.Find("Panel_Inbound/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			break;

		case FlightPhase.final:
			SetAircraftProperties.setRunwayChangeButtons (ac);
			Panel_FinalApproach.SetActive (true);
			GameObject.Find ("Panel_FinalApproach/Panel/Faster").GetComponent<Button> ().interactable = true;
			GameObject.Find ("Panel_FinalApproach/Panel/Slower").GetComponent<Button> ().interactable = true;
			switch (ac.speedAdjustment) {
			case SpeedAdjustment.faster:
				GameObject.Find ("Panel_FinalApproach/Panel/Faster").GetComponent<Button> ().interactable = false;
				break;
			case SpeedAdjustment.slower:
				GameObject.Find ("Panel_FinalApproach/Panel/Slower").GetComponent<Button> ().interactable = false;
				break;
			}
			tempText = GameObject.Find("Panel_FinalApproach/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			break;

		case FlightPhase.flare:
		case FlightPhase.landingRoll:
			Panel_LandingRoll.SetActive (true);
			tempText = GameObject.Find("Panel_LandingRoll/Panel/Image/Text").GetComponent<Text>();
			// ExpediteOff is disabled once the aircraft is already expediting.
			GameObject.Find ("Panel_LandingRoll/Panel/ExpediteOff").GetComponent<Button> ().interactable = true;
			if (ac.expeditingOff)
				GameObject.Find ("Panel_LandingRoll/Panel/ExpediteOff").GetComponent<Button> ().interactable = false;
			tempText.text = ac.panelContent;
			break;

		case FlightPhase.taxiIn:
			Panel_TaxiIn.SetActive (true);
			tempText = GameObject.Find("Panel_TaxiIn/Panel/Image/Text").GetComponent<Text>();
			GameObject.Find ("Panel_TaxiIn/Panel/trafficJam").SetActive (false);
			tempText.text = ac.panelContent;
			// The traffic-jam marker shows only when this aircraft is giving way to one whose
			// phase is not taxiIn; stopForTraffic indexes the airport's aircraftScriptList.
			if (ac.givingWay && ac.airportScript.aircraftScriptList [ac.stopForTraffic].flightPhase != FlightPhase.taxiIn) {
				GameObject.Find ("Panel_TaxiIn/Panel/trafficJam").SetActive (true);
			}
			break;

		case FlightPhase.loading:
			Panel_Loading.SetActive (true);
			tempText = GameObject.Find("Panel_Loading/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			break;

		// Shares requestingTaxi with the taxiOut and taxiShort cases below.
		case FlightPhase.requestingTaxi:
			requestingTaxi (ac);
			break;

		case FlightPhase.goAround:
			SetAircraftProperties.setRunwayChangeButtons (ac);
			Panel_GoAround.SetActive (true);
			tempText = GameObject.Find("Panel_GoAround/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			break;

		case FlightPhase.runwayChange:
			SetAircraftProperties.setRunwayChangeButtons (ac);
			Panel_RunwayChange.SetActive (true);
			tempText = GameObject.Find("Panel_RunwayChange/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			// One runway button is labelled per choice at the airport: one for Kingston and
			// Castlegar, two for LaGuardia and Vancouver, three for Toronto Island, Rocky Mountain
			// and Boston, four for Los Angeles, which also hides pilotCam.
			switch (GameManager.airport) {
			case Airport.KingstonJamaica:
				GameObject.Find ("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
				break;
			case Airport.TorontoIsland:
			case Airport.RockyMountain:
			case Airport.Boston:
				GameObject.Find ("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
				GameObject.Find ("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text> ().text = ac.buttonBContent;
				GameObject.Find ("Panel_RunwayChange/Panel/runwayC/Text").GetComponent<Text> ().text = ac.buttonCContent;
				break;
			case Airport.LosAngeles:
				GameObject.Find ("Panel_RunwayChange/Panel/pilotCam")?.SetActive (false);
				GameObject.Find ("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
				GameObject.Find ("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text> ().text = ac.buttonBContent;
				GameObject.Find ("Panel_RunwayChange/Panel/runwayC/Text").GetComponent<Text> ().text = ac.buttonCContent;
				GameObject.Find ("Panel_RunwayChange/Panel/runwayD/Text").GetComponent<Text> ().text = ac.buttonDContent;
				break;
			case Airport.LaGuardia:
				GameObject.Find ("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
				GameObject.Find ("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text> ().text = ac.buttonBContent;
				break;
			case Airport.Vancouver:
				GameObject.Find ("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
				GameObject.Find ("Panel_RunwayChange/Panel/runwayB/Text").GetComponent<Text> ().text = ac.buttonBContent;
				break;
			case Airport.Castlegar:
				GameObject.Find ("Panel_RunwayChange/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
				break;
			}
			break;

		// While none of the nine pushback stops has expired, the aircraft still gets the
		// requesting-taxi panel instead, except at Castlegar and Kingston. A null aircraftPath
		// goes straight to the taxi-out panel.
		case FlightPhase.taxiOut:
			if (ac.aircraftPath != null && !ac.aircraftPath.pushbackStop1.expired &&
				!ac.aircraftPath.pushbackStop2.expired &&
				!ac.aircraftPath.pushbackStop3.expired &&
				!ac.aircraftPath.pushbackStop4.expired &&
				!ac.aircraftPath.pushbackStop5.expired &&
				!ac.aircraftPath.pushbackStop6.expired &&
				!ac.aircraftPath.pushbackStop7.expired &&
				!ac.aircraftPath.pushbackStop8.expired &&
				!ac.aircraftPath.pushbackStop9.expired) {
				Debug.Log (GameManager.airport);
				if (GameManager.airport != Airport.Castlegar && GameManager.airport != Airport.KingstonJamaica) {
					requestingTaxi (ac);
					return;
				}
			}
			Panel_TaxiOut.SetActive (true);

			tempText = GameObject.Find("Panel_TaxiOut/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			// All taxi-out buttons are enabled, then the one matching the current instruction is
			// disabled; a takeoff instruction disables the immediate or the normal takeoff button
			// depending on immediateTakeoffAssigned.
			GameObject.Find ("Panel_TaxiOut/Panel/HoldShort").GetComponent<Button> ().interactable = true;
			GameObject.Find ("Panel_TaxiOut/Panel/LineUp").GetComponent<Button> ().interactable = true;
			GameObject.Find ("Panel_TaxiOut/Panel/TakeOff").GetComponent<Button> ().interactable = true;
			GameObject.Find ("Panel_TaxiOut/Panel/iTakeOff").GetComponent<Button> ().interactable = true;
			GameObject.Find ("Panel_TaxiOut/Panel/TakeOff").GetComponent<Button> ().interactable = true;
			switch (ac.instruction) {
			case Instruction.holdShort:
				GameObject.Find ("Panel_TaxiOut/Panel/HoldShort").GetComponent<Button> ().interactable = false;
				break;
			case Instruction.lineUp:
				GameObject.Find ("Panel_TaxiOut/Panel/LineUp").GetComponent<Button> ().interactable = false;
				break;
			case Instruction.takeoff:
				if (ac.immediateTakeoffAssigned) {
					GameObject.Find ("Panel_TaxiOut/Panel/iTakeOff").GetComponent<Button> ().interactable = false;
				} else {
					GameObject.Find ("Panel_TaxiOut/Panel/TakeOff").GetComponent<Button> ().interactable = false;
				}
				break;
			}
			break;

		case FlightPhase.taxiShort:
			// Same pushback test as taxiOut but only for departures, so an arrival in taxiShort
			// always gets the taxi-short panel.
			if (ac.aircraftPath != null && ac.arrivalOrDeparture == ArrivalOrDeparture.departure) {
				if (!ac.aircraftPath.pushbackStop1.expired &&
					!ac.aircraftPath.pushbackStop2.expired &&
					!ac.aircraftPath.pushbackStop3.expired &&
					!ac.aircraftPath.pushbackStop4.expired &&
					!ac.aircraftPath.pushbackStop5.expired &&
					!ac.aircraftPath.pushbackStop6.expired &&
					!ac.aircraftPath.pushbackStop7.expired &&
					!ac.aircraftPath.pushbackStop8.expired &&
					!ac.aircraftPath.pushbackStop9.expired) {
					Debug.Log (GameManager.airport);
					if (GameManager.airport != Airport.Castlegar && GameManager.airport != Airport.KingstonJamaica) {
						requestingTaxi (ac);
						return;
					}
				}
			}
			Panel_TaxiShort.SetActive (true);
			tempText = GameObject.Find("Panel_TaxiShort/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			break;

		case FlightPhase.pastHoldLine:
			Panel_PastHoldLine.SetActive (true);
			tempText = GameObject.Find("Panel_PastHoldLine/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			GameObject.Find ("Panel_PastHoldLine/Panel/LineUp").GetComponent<Button> ().interactable = true;
			GameObject.Find ("Panel_PastHoldLine/Panel/TakeOff").GetComponent<Button> ().interactable = true;
			// LineUp or TakeOff is disabled when it matches the instruction already given; other
			// instructions leave both enabled.
			switch (ac.instruction) {
			case Instruction.lineUp:
				GameObject.Find ("Panel_PastHoldLine/Panel/LineUp").GetComponent<Button> ().interactable = false;
				break;
			case Instruction.takeoff:
				GameObject.Find ("Panel_PastHoldLine/Panel/TakeOff").GetComponent<Button> ().interactable = false;
				break;
			}
			break;

		case FlightPhase.takeoff:
			Panel_Takeoff.SetActive (true);
			tempText = GameObject.Find("Panel_Takeoff/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			GameObject.Find ("Panel_Takeoff/Panel/Abort").GetComponent<Button> ().interactable = true;
			// Abort is offered only up to speed 110; above that it is disabled.
			if (ac.speed > 110f)
				GameObject.Find ("Panel_Takeoff/Panel/Abort").GetComponent<Button> ().interactable = false;
			break;

		case FlightPhase.rotate:
		case FlightPhase.climbout:
			Panel_Climbout.SetActive (true);
			tempText = GameObject.Find("Panel_Climbout/Panel/Image/Text").GetComponent<Text>();
			tempText.text = ac.panelContent;
			break;

		}
	}

	/// <summary>
	/// Fills the requesting-taxi panel: setRequestingTaxiButtons runs first, and the panel is
	/// activated before its children are found by path.
	/// </summary>
	void requestingTaxi (Aircraft ac) {
		SetAircraftProperties.setRequestingTaxiButtons (ac);
		Panel_RequestingTaxi.SetActive (true);
		tempText = GameObject.Find("Panel_RequestingTaxi/Panel/Image/Text").GetComponent<Text>();
		tempText.text = ac.panelContent;
		switch (GameManager.airport) {
		case Airport.KingstonJamaica:
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
			break;
		case Airport.TorontoIsland:
		case Airport.RockyMountain:
		case Airport.Boston:
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text> ().text = ac.buttonBContent;
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayC/Text").GetComponent<Text> ().text = ac.buttonCContent;
			break;
		case Airport.LosAngeles:
			GameObject.Find ("Panel_RequestingTaxi/Panel/pilotCam")?.SetActive (false);
			// runwayA and runwayD are re-enabled on every call because the panel object is reused
			// and an earlier call may have hidden them; with the Southeast pattern, aircraft at
			// gates 1-3 and 7-9 get them hidden again.
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayA")?.SetActive (true);
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayD")?.SetActive (true);
			if (GameManager.trafficPattern == GameManager.TrafficPattern.Southeast) {
				if (ac.gate == 1 || ac.gate == 2 || ac.gate == 3 || ac.gate == 7 || ac.gate == 8 || ac.gate == 9) {
					GameObject.Find ("Panel_RequestingTaxi/Panel/runwayA")?.SetActive (false);
					GameObject.Find ("Panel_RequestingTaxi/Panel/runwayD")?.SetActive (false);
				}
			}
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text> ().text = ac.buttonBContent;
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayC/Text").GetComponent<Text> ().text = ac.buttonCContent;
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayD/Text").GetComponent<Text> ().text = ac.buttonDContent;
			break;
		case Airport.LaGuardia:
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text> ().text = ac.buttonBContent;
			break;
		case Airport.Vancouver:
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayB/Text").GetComponent<Text> ().text = ac.buttonBContent;
			break;
		case Airport.Castlegar:
			GameObject.Find ("Panel_RequestingTaxi/Panel/runwayA/Text").GetComponent<Text> ().text = ac.buttonAContent;
			break;
		}
	}

	/// <summary>
	/// Undoes openAircraftPanel: label visibility and colour are restored before the reference is
	/// cleared, then every panel is hidden whichever one was shown.
	/// </summary>
	public void closeAircraftPanel () {
		if (aircraftWithOpenPanel != null && GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn) {
			aircraftWithOpenPanel.aircraftLabel.SetActive (false);
		}
		if (aircraftWithOpenPanel != null) {
			Text datatagText = aircraftWithOpenPanel.aircraftLabel.transform.Find ("DataTagPanel/SuperText").GetComponent<Text>();
			datatagText.color = Color.white;
		}
		aircraftWithOpenPanel = null;
		Panel_Inbound.SetActive(false);
		Panel_FinalApproach.SetActive (false);
		Panel_GoAround.SetActive (false);
		Panel_RunwayChange.SetActive (false);
		Panel_LandingRoll.SetActive (false);
		Panel_TaxiIn.SetActive (false);
		Panel_Loading.SetActive (false);
		Panel_RequestingTaxi.SetActive (false);
		Panel_TaxiOut.SetActive (false);
		Panel_TaxiShort.SetActive (false);
		Panel_PastHoldLine.SetActive (false);
		Panel_Takeoff.SetActive (false);
		Panel_Climbout.SetActive (false);
		// panelIsOpen stays true for 0.125 s, so any openAircraftPanel call in that window returns
		// early; refreshPanel schedules its reopen with the same delay.
		Invoke ("setPanelIsOpenFalse", 0.125f);
		// Only right-click opens build listOfAllPanels, so only they release it.
		if (openOnRightClick) {
			listOfAllPanels.Clear ();
			listOfAllPanels = null;
			openOnRightClick = false;
		}
	}

	/// <summary>
	/// Redraws the open panel when the given aircraft, matched by arrayPos, is the one showing it.
	/// The panel is closed and the same aircraft reopened after 0.125 s, the delay of the
	/// panelIsOpen reset, so the reopen depends on that reset having run first.
	/// </summary>
	public void refreshPanel (GameObject aircraftToRefresh) {
		if (!panelIsOpen)
			return;
		Aircraft tempAC = aircraftToRefresh.GetComponent <Aircraft> ();
		if (aircraftWithOpenPanel != null) {
			// A refresh for any other aircraft is ignored.
			if (aircraftWithOpenPanel.arrayPos != tempAC.arrayPos)
				return;
			aircraftWithPanelToBeRefreshed = aircraftWithOpenPanel.gameObject;
			closeAircraftPanel ();
			Invoke ("refreshPanelAfterDelay", 0.125f);
		}
	}

	/// <summary>
	/// Reopens with openOnRightClick false, so positions set by an earlier right-click are kept,
	/// not recomputed.
	/// </summary>
	void refreshPanelAfterDelay () {
		openAircraftPanel (aircraftWithPanelToBeRefreshed);
	}

	/// <summary>
	/// Scheduled by closeAircraftPanel; the only place panelIsOpen returns to false.
	/// </summary>
	void setPanelIsOpenFalse () {
		panelIsOpen = false;
	}
}
