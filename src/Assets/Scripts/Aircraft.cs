/*
 * Simulates one aircraft in an airport-control game as a Unity component. Each unpaused frame,
 * Update repositions the on-screen data tag and charges the waiting penalty. Unless the aircraft
 * is stopped for traffic, it then moves the aircraft along its heading and eases pitch, bank,
 * heading, speed and altitude toward targets chosen by the current flight phase. Last, it rewrites
 * the tag and panel text and records a replay frame. Controller commands (runway assignment, speed
 * changes, hold, cross, line-up, takeoff, go-around, taxi) change the assigned values and swap the
 * AircraftPath component that steers the aircraft. State is shared with Main, AirportScript,
 * Sounds and the static GameManager and Stats values, and the per-gate lists are read at index
 * gate - 1.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

/// <summary>
/// Three-step speed setting that assignedFaster and assignedSlower move one step at a time.
/// updateAircraftTagAndPanel also uses it to colour the tag box red, blue or white.
/// </summary>
public enum SpeedAdjustment {
    faster,
    normal,
    slower
}

/// <summary>
/// Stage of the aircraft's life from arrival to departure. The per-frame pitch, heading, altitude
/// and tag switches all branch on it. A phase missing from a switch leaves that quantity's target
/// as it was: holding is missing from all of them, and rotate is missing from adjustHeading and
/// adjustAltitude.
/// </summary>
public enum FlightPhase {
    downWind,
    baseLeg,
    final,
    flare,
    landingRoll,
    taxiIn,
    loading,
    requestingTaxi,
    taxiOut,
    pastHoldLine,
    takeoff,
    rotate,
    climbout,
    goAround,
    taxiShort,
    runwayChange,
    holding
}

/// <summary>
/// Aircraft model. The class tests it against fixed groups. The five types checked in wakeOn get 8
/// or 11 unit taxi speeds and wake trails, and they skip the touchdown sound and smoke. The four
/// types that reach noPushbackTurn from assignTaxi turn at the gate instead of reversing. Four
/// others drive straight out at 20. makeGateAvailable delays the gate release for seven types.
/// </summary>
public enum AircraftType {
    ERJ170CraftelAir,
    B737,
    A320,
    B737NanRoad,
    B767,
    B747,
    A330,
    B757,
    B777,
    B737Jamaica,
    B7771KAir,
    A320Jamaica,
    B767EvaAir,
    A330EvaAir,
    B7471KAir,
    ConcordeBA,
    TU144,
    A340,
    DH8,
    DH8C,
    DHC3,
    C172,
    C172F,
    CL215,
    CL215F,
    DHC2,
    DHC2F,
    DHC3F,
    DHC6,
    DHC6F,
    B727,
    SF340,
    Concorde,
    A300B4200,
    SR20,
    SR22,
    B777200LRAirJamaica,
    B73700MAXAirCanada,
    B73900MAXAmerican,
    B73900MAXWestJet,
    B73900MAXPorter,
    ERJ190AMR,
    ERJ190Delta,
    A320HAPAmericanEagle,
    A320HAPMesa,
    A321MAXAmerican,
    B767ATSGDHL,
    A380Emirates,
    A380Qantas,
    A380Lufthansa,
    A380EmiratesCS,
    A220AirCanadaJazz,
    A220HAPDelta,
    A319AirCanada,
    A300A4203IranAir,
    A310IranAir,
    B777200ERIranAtr,
    B77W1KA_EtihadStan,
    DH8D,
    DHCTrio,
    E190AirInuit,
    E195AirInuit,
    B77W_Emirates,
    B747TIAT,
    B777ATSGDHL,
    Revo,
    RevoR,
    RevoW,
    SW4,
    GLF4,
    DC10,
    DC6,
    BER2,
    CL215L,
    depCraftel,
    depJamaica1,
    depNanRoad,
    depEvaAir,
    depJamaica2,
    depJamaica3,
    depCraftel737,
    deDH8C,
    depDHC3,
    depC172,
    depC172F,
    depCL215,
    depCL215F,
    depDHC2,
    depDHC2F,
    depDHC3F,
    depDHC6,
    depDHC6F,
    depB727,
    depSF340,
    depConcorde,
    depA300B4200,
    depSR20,
    depSR22,
    depB777200LRAirJamaica,
    depB73700MAXAirCanada,
    depB73900MAXAmerican,
    depB73900MAXWestJet,
    depB73900MAXPorter,
    depERJ190AMR,
    depCraftel190,
    depA320HAPAmericanEagle,
    depA320HAPMesa,
    depA321MAXAmerican,
    depB767ATSGDHL,
    depA380Emirates,
    depA380Qantas,
    depA380Lufthansa,
    depA380EmiratesCS,
    depA220AirCanadaJazz,
    depA220HAPDelta,
    depA319AirCanada,
    depA300A4203IranAir,
    depA310IranAir,
    depB777200ERIranAtr,
    depB77W1KA_EtihadStan,
    depDH8D,
    depDHCTrio,
    depE190AirInuit,
    depE195AirInuit,
    depB77W_Emirates,
    depB747TIAT,
    depB777ATSGDHL,
    depRevo,
    depRevoR,
    depRevoW,
    A380,
    B787,
    MD11,
    MD80,
};

/// <summary>
/// resetAircraft sets arrival and assignTaxi sets departure. The value picks the taxiShort panel
/// text, and assignTaxi rejects a taxi command for an arrival in taxiShort.
/// </summary>
public enum ArrivalOrDeparture {
    arrival,
    departure
};

/// <summary>
/// Latest ground clearance. The tag and panel text for taxiOut, pastHoldLine and taxiShort is
/// chosen from it, and resetAircraft and assignTaxi set it back to holdShort.
/// </summary>
public enum Instruction {
    holdShort,
    cross,
    lineUp,
    takeoff
};

/// <summary>
/// Component on each aircraft object. aircraftLabel, elevation and airline must be assigned before
/// Start runs, because Start reads them, and airportScript must be set before the first Update,
/// which reads it on every frame. resetAircraft calls Start itself when it has not run yet. Several
/// methods are scheduled with Invoke by their string names, so renaming readyForTaxi,
/// noPushbackTaxi, makeGateAvailableAfterDelay, delayedWakeOn or delayedWakeOff breaks those calls
/// with no compile error.
/// </summary>
public class Aircraft : MonoBehaviour {
    /// <summary>
    /// Rolling buffer of world positions, one per recorded frame, trimmed to the latest 500.
    /// replayRotationList grows and shrinks in step with it, so replayCoroutine reads both lists
    /// with one index.
    /// </summary>
    public List<Vector3> replayPositionList = new List<Vector3>();
    public List<Quaternion> replayRotationList = new List<Quaternion>();
    /// <summary>
    /// Type text printed on the data tag after the phase line.
    /// </summary>
    public string typeOfPlane = "test";
    [System.NonSerialized]
    public AircraftType aircraftType = AircraftType.B747;
    [System.NonSerialized]
    public float runwayAlignment = 360;
    [System.NonSerialized]
    public float pitchAssigned = 350;
    [System.NonSerialized]
    public float headingAssigned = 10;
    [System.NonSerialized]
    public float heading = 10;
    [System.NonSerialized]
    public float arrivalSpeed = 160;
    [System.NonSerialized]
    public float taxiSpeed = 20;
    [System.NonSerialized]
    public float departureSpeed = 180;
    [System.NonSerialized]
    public float speed = 160;
    [System.NonSerialized]
    public float normalSpeed = 160;
    [System.NonSerialized]
    public float maxSpeed = 200;
    [System.NonSerialized]
    public float minSpeed = 120;
    [System.NonSerialized]
    public float speedAssigned = 160;
    [System.NonSerialized]
    public float descentSpeed = -15;
    [System.NonSerialized]
    public float climbSpeed = 30;
    [System.NonSerialized]
    public float maxYRotationSpeed = 8;
    [System.NonSerialized]
    public float accelerationRate = 6;
    [System.NonSerialized]
    public float normalDecelerationRate = 7;
    [System.NonSerialized]
    public float maxDecelerationRate = 14;
    [System.NonSerialized]
    public float minDecelerationRate = 5;
    [System.NonSerialized]
    public float decelerationRate = 7;
    [System.NonSerialized]
    public float turnSpeed = 10;
    public Canvas aircraftLabelCanvas;
    public Image dataTagPanelBox;
    [System.NonSerialized]
    public bool airborne = true;
    [System.NonSerialized]
    public float glideSlope = 0.14545f;
    [System.NonSerialized]
    public int stopForTraffic = -1;
    [System.NonSerialized]
    public int holdingAircraft = -1;
    [System.NonSerialized]
    public float conflictDistance = 55;
    [System.NonSerialized]
    public float bumpConflictDistance = 55;
    [System.NonSerialized]
    public string runwayUsing = "99C";
    [System.NonSerialized]
    public string runwayCrossing = "99C";
    [System.NonSerialized]
    public string runwayCrossing2 = "99C";
    [System.NonSerialized]
    public string runwayCrossing3 = "99C";
    public GameObject tagLineDown;
    public GameObject tagLineLeft;
    public GameObject tagLineRight;
    /// <summary>
    /// Set when assignTaxi runs the gate door scripts and cleared when arrivedAtGate runs them.
    /// assignTaxi checks it so the door scripts run only once per departure, even if taxi is
    /// assigned again.
    /// </summary>
    public bool gateOpen;
    /// <summary>
    /// Per-gate scene objects. Gate numbers start at 1 and each list is read at gate - 1, so gate
    /// must hold a real gate number, not the reset value 0, whenever those reads happen.
    /// </summary>
    public List<GameObject> gateList = new List<GameObject>();
    public List<GameObject> jeepList = new List<GameObject>();
    public List<GameObject> tankerList = new List<GameObject>();
    public List<GameObject> cargoTruckList = new List<GameObject>();
    public ParticleSystem instantiatedDrop;
    [System.NonSerialized]
    public float targetSoundPitch = 1f;
    [System.NonSerialized]
    public float smoothTargetSoundPitch = 0.3f;
    [System.NonSerialized]
    public float baseSoundVolume = 0.4f;
    [System.NonSerialized]
    public float targetSoundVolume = 0.4f;
    [System.NonSerialized]
    public float smoothTargetSoundVolume = 0.2f;
    [System.NonSerialized]
    public Vector3 noseWheelOffset = new Vector3(0, 0, 0);
    public Vector3 replaySavedPosition;
    public Quaternion replaySavedLocalRotation;
    public bool enabledForReplay;
    public TrailRenderer trailRenderer1;
    public TrailRenderer trailRenderer2;
    [System.NonSerialized]
    public float aircraftScore = 1000;
    /// <summary>
    /// Selects the alternate arrival and go-around paths at Castlegar, lowers the pattern altitude
    /// to 700 except at Vancouver, and is the only case in which drop spawns particles.
    /// </summary>
    public bool fireFighter;
    [System.NonSerialized]
    public string panelContent = "Test";
    [System.NonSerialized]
    public string buttonAContent = "Test";
    [System.NonSerialized]
    public string buttonBContent = "Test";
    [System.NonSerialized]
    public string buttonCContent = "Test";
    [System.NonSerialized]
    public string buttonDContent = "Test";
    [System.NonSerialized]
    public string callsign = "FLT456";
    [System.NonSerialized]
    public int voice = 1;
    [System.NonSerialized]
    public string airline = "test";
    /// <summary>
    /// toggleTag flips it. While it is set, the tag's Image child is drawn with alpha 0, and
    /// readyForTaxi clears it and restores alpha 1.
    /// </summary>
    public bool showAlternateTagInfo;
    /// <summary>
    /// Horizontal world distance to aircraftPath.threshold, refreshed at the start of
    /// adjustAltitude whenever a path with a threshold exists. The tag divides it by 2850 to show
    /// one decimal of nautical miles, and the approach path multiplies it by glideSlope.
    /// </summary>
    public float distanceToThreshold;
    /// <summary>
    /// thresholdCrossingSpeed and distanceToExitAtDelayDecelerationPoint define adjustSpeed's
    /// landing-roll profile. The target falls linearly from thresholdCrossingSpeed at that distance
    /// from the exit to 20 at the exit. The distance is a divisor there, so it must be non-zero
    /// before flare.
    /// </summary>
    public float thresholdCrossingSpeed;
    public float distanceToExitAtDelayDecelerationPoint;
    /// <summary>
    /// Runway number handed to assignTaxi when the departure is cleared.
    /// </summary>
    public int departureRunway;
    /// <summary>
    /// Set once by expediteOff. While it is set, adjustSpeed multiplies the landing-roll target by
    /// 1.4. arrivedAtGate and resetAircraft clear it.
    /// </summary>
    public bool expeditingOff;
    public Main main;
    public AirportScript airportScript;
    /// <summary>
    /// Path component that steers the aircraft. Runway changes and go-arounds replace it with a new
    /// component rather than editing it, and arrivedAtGate sets it to null, so code that reads it
    /// at the gate must allow null, as adjustAltitude does.
    /// </summary>
    public AircraftPath aircraftPath;
    public FlightPhase flightPhase;
    [System.NonSerialized]
    public GameObject aircraftLabel;
    public Text aircraftLabelText;
    [System.NonSerialized]
    public float timeStartedWaitingAtGate;
    [System.NonSerialized]
    public FlightPhase flightPhaseAtGoAround;
    [System.NonSerialized]
    public bool turningSteeplyForRunwayChange;
    [System.NonSerialized]
    public bool aircraftInitialized;
    [System.NonSerialized]
    public int arrayPos;
    [System.NonSerialized]
    public int gate;
    [System.NonSerialized]
    public int apron;
    [System.NonSerialized]
    public ArrivalOrDeparture arrivalOrDeparture;
    [System.NonSerialized]
    public Instruction instruction;
    [System.NonSerialized]
    public float elevation;
    [System.NonSerialized]
    public bool changingRunways;
    [System.NonSerialized]
    public bool pushback;
    [System.NonSerialized]
    public bool parked;
    [System.NonSerialized]
    public float bankAssigned;
    [System.NonSerialized]
    public float altitudeAssigned;
    [System.NonSerialized]
    public SpeedAdjustment speedAdjustment;
    [System.NonSerialized]
    public float verticalSpeed;
    [System.NonSerialized]
    public float currentYRotationSpeed;
    [System.NonSerialized]
    public float headingAssignedBeforeGivingWay;
    [System.NonSerialized]
    public bool givingWay;
    [System.NonSerialized]
    public bool crashed;
    [System.NonSerialized]
    public float targetPropSpeed;
    [System.NonSerialized]
    public JeepMotion jeepMotion;
    [System.NonSerialized]
    public VehicleMotion vehicleMotion;
    public AudioSource audioSource;
    [System.NonSerialized]
    public RectTransform aircraftLabelRectTrans;
    [System.NonSerialized]
    public float gateAngle;
    private Sounds sounds;
    [System.NonSerialized]
    private GameObject aircraftRadar;
    [System.NonSerialized]
    public bool immediateTakeoffAssigned;
    /// <summary>
    /// Set by trafficJam and cleared by readyForTaxi and resetAircraft.
    /// </summary>
    public bool taxiAnyway;
    [System.NonSerialized]
    public ArrowDirection arrowDirection;

    // Use this for initialization
    void Start() {

        // Caches the label's canvas, lines, box, text and rect, plus Main, Sounds, the audio
        // source and the radar child. Each Find path must exist in the label or scene, because the
        // chained GetComponent or gameObject call throws if Find returns null.
        aircraftLabelCanvas = aircraftLabel.GetComponent<Canvas>();
        tagLineDown = aircraftLabel.transform.Find("DataTagPanel/line_down").gameObject;
        tagLineLeft = aircraftLabel.transform.Find("DataTagPanel/line_left").gameObject;
        tagLineRight = aircraftLabel.transform.Find("DataTagPanel/line_right").gameObject;
        // Must come after the three tag lines are found, since changeArrowDirection activates and
        // deactivates them.
        changeArrowDirection(ArrowDirection.down);
        dataTagPanelBox = aircraftLabel.transform.Find("DataTagPanel/box").GetComponent<Image>();
        // Lets resetAircraft skip calling Start a second time.
        aircraftInitialized = true;
        main = GameObject.Find("main").GetComponent<Main>();
        aircraftLabelText = aircraftLabel.transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        // The altitude target starts at ground level. adjustAltitude replaces it every frame in
        // the airborne phases.
        altitudeAssigned = elevation;
        headingAssignedBeforeGivingWay = headingAssigned;
        audioSource = GetComponent<AudioSource>();
        // Engine audio starts silent and low-pitched. adjustSoundPitch then eases it toward the
        // phase targets.
        audioSource.pitch = 0.3f;
        audioSource.volume = 0;
        speedAdjustment = SpeedAdjustment.normal;
        aircraftLabelRectTrans = aircraftLabel.transform.Find("DataTagPanel").GetComponent<RectTransform>();
        sounds = GameObject.Find("TowerCam").GetComponent<Sounds>();
        aircraftRadar = transform.Find("radar").gameObject;
        voice = Random.Range(1, 4);
        int i = Random.Range(1, 900) + 100;
        // Overwrites the default callsign, so airline must be set before Start runs or the
        // placeholder text becomes the prefix.
        callsign = airline + i.ToString();

    }


    void Update() {
        // While paused nothing changes, including the waiting penalty and the replay recording.
        if (main.pauseState) {
            return;
        }

        if (!gameObject.activeSelf) {
            return;
        }
        
        // The tag and the delay penalty update before the traffic check. A stopped aircraft
        // therefore keeps its tag in place and keeps losing score while frozen.
        moveAircraftLabel();
        delayConsequence();
        if (stopForTraffic != -1) {
            return;
        }
        // Reversing faster than 5 units per second is allowed only during pushback.
        if (speed < -5 && !pushback) {
            speed = -5;
        }
        // Fixed order. Movement uses last frame's heading and speed, then each attitude and speed
        // step eases toward its target. adjustAltitude refreshes distanceToThreshold before the
        // tag text reads it.
        moveForward();
        adjustPitch();
        adjustBank();
        adjustHeading();
        adjustSpeed();
        adjustAltitude();
        adjustSoundPitch();
        flattenRadar();
        updateAircraftTagAndPanel();
        updateReplayData();
    }

    /// <summary>
    /// Each direction shows one line and hides the other two. left shows line_right and right shows
    /// line_left, because moveAircraftLabel places a left tag to the left of the aircraft, so the
    /// line on the side facing the aircraft is the one kept.
    /// </summary>
    public void changeArrowDirection(ArrowDirection dir) {
        arrowDirection = dir;
        if (arrowDirection == ArrowDirection.down) {
            tagLineDown.SetActive(true);
            tagLineLeft.SetActive(false);
            tagLineRight.SetActive(false);
        }
        if (arrowDirection == ArrowDirection.left) {
            tagLineDown.SetActive(false);
            tagLineLeft.SetActive(false);
            tagLineRight.SetActive(true);
        }
        if (arrowDirection == ArrowDirection.right) {
            tagLineDown.SetActive(false);
            tagLineLeft.SetActive(true);
            tagLineRight.SetActive(false);
        }
    }

    public void checkStuff() {
        /// this function is obsolete
        if (aircraftPath != null) {
        }
    }

    private void updateReplayData() {
        // Nothing is recorded during a replay, so the replay never overwrites the frames it is
        // playing back.
        if (airportScript.replaying) {
            return;
        }
        replayPositionList.Add(transform.position);
        // RemoveAt(0) drops the oldest entry. After 600 recorded frames, the list holds frames 101
        // to 600.
        if (replayPositionList.Count > 500) {
            replayPositionList.RemoveAt(0);
        }
        replayRotationList.Add(transform.rotation);
        if (replayRotationList.Count > 500) {
            replayRotationList.RemoveAt(0);
        }
    }

    public IEnumerator replayCoroutine() {
        // The radar child is switched back on so the aircraft shows during the replay.
        transform.Find("radar").gameObject.SetActive(true);
        // replayFrameCount is not advanced here. The loop yields each frame and ends only when
        // another component raises the count to 500.
        while (airportScript.replayFrameCount < 500) {
            Debug.Log("replayPositionList.Count " + replayPositionList.Count + " airportScript.replayFrameCount " + airportScript.replayFrameCount);

            // Maps replay frames 0 to 499 onto the newest 500 recorded entries. With a full list,
            // frame equals replayFrameCount. With only 200 entries, frame is replayFrameCount -
            // 300, clamped to 0, so the aircraft holds its first recorded pose until replay frame
            // 300.
            int frame = airportScript.replayFrameCount - 500 + replayPositionList.Count;
            transform.position = replayPositionList[frame < 0 ? 0 : frame];
            transform.rotation = replayRotationList[frame < 0 ? 0 : frame];
            yield return null;
        }
        Debug.Log(arrayPos + " aircraft replay done");
        // Only aircraft flagged enabledForReplay trigger createReplayCrash.
        if (enabledForReplay) {
            airportScript.createReplayCrash(this, gameObject);
        }
        // Every aircraft that runs this coroutine schedules endGameDueCrash 5 seconds after its
        // own replay loop ends.
        airportScript.Invoke("endGameDueCrash", 5f);
    }

    /// <summary>
    /// Updates the aircraft tag and panel.
    /// </summary>
    private void updateAircraftTagAndPanel() {
        // Box colour tracks the speed setting: red for faster, blue for slower, white for normal.
        if (speedAdjustment == SpeedAdjustment.faster) {
            dataTagPanelBox.color = new Color(0.96f, 0.298f, 0.298f);
        }
        if (speedAdjustment == SpeedAdjustment.slower) {
            dataTagPanelBox.color = new Color(0.004f, 0.118f, 0.999f);
        }
        if (speedAdjustment == SpeedAdjustment.normal) {
            dataTagPanelBox.color = Color.white;
        }

        // The terminal word is used only in the KingstonJamaica branches below.
        string terminal;
        if (apron == 1) {
            terminal = "NORTH";
        } else {
            terminal = "SOUTH";
        }
        float distanceNm = 0;
        switch (flightPhase) {
            case FlightPhase.downWind: {
                // On downwind the tag shows the straight-line distance to the first waypoint plus
                // 2, in tenths of a nautical mile. For example, 5700 units gives 5700 / 285 = 20,
                // rounded and divided by 10 is 2.0, plus 2 is 4.
                float wayPX = aircraftPath.waypointList[0].x - gameObject.transform.position.x;
                float wayPZ = aircraftPath.waypointList[0].z - gameObject.transform.position.z;
                float wayP = Mathf.Sqrt((wayPX * wayPX) + (wayPZ * wayPZ));
                wayP = Mathf.Round(wayP / 285f) / 10; // converted to nautical miles
                float dnbLength = wayP + 2;
                distanceNm = Mathf.Round(distanceToThreshold / 285f) / 10; // converted to nautical miles
                aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString() + "\n" + "DIST " + dnbLength;
                // A whole float converts to text without a decimal, so ".0" is appended. The 4
                // from the example above is shown as "DIST 4.0".
                if (dnbLength % 1f == 0) { // add .0 if needed
                    aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString() + "\n" + "DIST " + dnbLength + ".0";
                }
                panelContent = "AIRCRAFT WILL LAND RUNWAY " + runwayUsing;
            }
                break;
            case FlightPhase.baseLeg:
            case FlightPhase.final:
                // Base leg and final show distanceToThreshold instead. For example, 3990 units
                // gives 3990 / 285 = 14, so 1.4 is shown.
                distanceNm = Mathf.Round(distanceToThreshold / 285f) / 10; // converted to nautical miles
                aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString() + "\n" + "DIST " + distanceNm;
                if (distanceNm % 1f == 0) { // add .0 if needed
                    aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString() + "\n" + "DIST " + distanceNm + ".0";
                }
                panelContent = "AIRCRAFT WILL LAND RUNWAY " + runwayUsing;
                break;
            case FlightPhase.flare:
            case FlightPhase.landingRoll:
                aircraftLabelText.text = "ARR " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                panelContent = "AIRCRAFT IS LANDING RUNWAY " + runwayUsing;
                break;
            case FlightPhase.taxiIn:
                aircraftLabelText.text = "TAXIING" + "\n" + "TO GATE" + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();

                // Airports without a case keep whatever panel text was set in an earlier frame.
                switch (GameManager.airport) {
                    case Airport.KingstonJamaica:
                        panelContent = "AIRCRAFT WILL PARK AT " + terminal + " TERMINAL";
                        break;
                    case Airport.TorontoIsland:
                        panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                        break;
                    case Airport.RockyMountain:
                        panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                        break;
                    case Airport.Castlegar:
                        if (apron == 1) {
                            panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                        } else {
                            panelContent = "AIRCRAFT WILL PARK AT TANKER BASE";
                        }
                        break;
                    case Airport.LaGuardia:
                        panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                        break;
                    case Airport.Vancouver:
                        panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                        break;
                    case Airport.LosAngeles:
                        panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                        break;
                    case Airport.Boston:
                        panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                        break;
                    default:
                        break;
                }
                break;
            case FlightPhase.loading:
                aircraftLabelText.text = "LOADING" + "\n"  + typeOfPlane;
                panelContent = "NOT READY FOR DEPARTURE";
                break;
            case FlightPhase.requestingTaxi:
                aircraftLabelText.text = "READY" + "\n" + typeOfPlane;
                panelContent = "ASSIGN A DEPARTURE RUNWAY";
                break;
            case FlightPhase.taxiOut: {
                    // The cross instruction has no case here, so the tag and panel keep their
                    // previous text.
                    switch (instruction) {
                        case Instruction.holdShort:
                            aircraftLabelText.text = "TAXI TO" + "\n" + "RWY" + " " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                            panelContent = "WILL HOLD SHORT RUNWAY " + runwayUsing;
                            break;
                        case Instruction.lineUp:
                            aircraftLabelText.text = "LINE UP" + "\n" + "RWY" + " " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                            panelContent = "WILL LINE UP ON RUNWAY " + runwayUsing;
                            break;
                        case Instruction.takeoff:
                            aircraftLabelText.text = "DEP" + " " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                            panelContent = "WILL TAKEOFF RUNWAY " + runwayUsing;
                            break;
                    }
                }
                break;
            case FlightPhase.pastHoldLine: {
                    // Past the hold line only lineUp and takeoff are handled. holdShort and cross
                    // keep the previous text.
                    switch (instruction) {
                        case Instruction.lineUp:
                            aircraftLabelText.text = "LINE UP" + "\n" + "RWY" + " " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                            panelContent = "WILL LINE UP ON RUNWAY " + runwayUsing;
                            break;
                        case Instruction.takeoff:
                            aircraftLabelText.text = "DEP" + " " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                            panelContent = "WILL TAKEOFF RUNWAY " + runwayUsing;
                            break;
                    }
                }
                break;
            case FlightPhase.takeoff:
            case FlightPhase.rotate:
                aircraftLabelText.text = "DEP" + " " + runwayUsing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                panelContent = "AIRCRAFT IS DEPARTING RUNWAY " + runwayUsing;
                break;
            case FlightPhase.taxiShort: {
                    // In taxiShort the tag names runwayCrossing, the runway being held for or
                    // crossed, rather than runwayUsing.
                    if (instruction == Instruction.holdShort) {
                        aircraftLabelText.text = "HOLD" + " " + runwayCrossing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                    } else {
                        aircraftLabelText.text = "CROSS" + " " + runwayCrossing + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                    }
                    switch (arrivalOrDeparture) {
                        case ArrivalOrDeparture.arrival:
                            // For arrivals, KingstonJamaica names the terminal and Castlegar names
                            // the parking area chosen by apron. The others describe the hold or
                            // crossing.
                            switch (GameManager.airport) {
                                case Airport.KingstonJamaica:
                                    panelContent = " TAXIING FOR " + terminal + " TERMINAL";
                                    break;
                                case Airport.TorontoIsland:
                                    if (instruction == Instruction.holdShort) {
                                        panelContent = "WILL HOLD FOR RUNWAY " + runwayCrossing;
                                    } else {
                                        panelContent = "WILL CROSS RUNWAY " + runwayCrossing;
                                    }
                                    break;
                                case Airport.RockyMountain:
                                    if (instruction == Instruction.holdShort) {
                                        panelContent = "WILL HOLD FOR RUNWAY " + runwayCrossing;
                                    } else {
                                        panelContent = "WILL CROSS RUNWAY " + runwayCrossing;
                                    }
                                    break;
                                case Airport.Castlegar:
                                    if (apron == 1) {
                                        panelContent = "AIRCRAFT WILL PARK AT TERMINAL";
                                    } else {
                                        panelContent = "AIRCRAFT WILL PARK AT TANKER BASE";
                                    }
                                    break;
                                case Airport.LaGuardia:
                                    if (instruction == Instruction.holdShort) {
                                        panelContent = "WILL HOLD FOR RUNWAY " + runwayCrossing;
                                    } else {
                                        panelContent = "WILL CROSS RUNWAY " + runwayCrossing;
                                    }
                                    break;
                                case Airport.Vancouver:
                                    if (instruction == Instruction.holdShort) {
                                        panelContent = "WILL HOLD FOR RUNWAY " + runwayCrossing;
                                    } else {
                                        panelContent = "WILL CROSS RUNWAY " + runwayCrossing;
                                    }
                                    break;
                                case Airport.LosAngeles:
                                    if (instruction == Instruction.holdShort) {
                                        panelContent = "WILL HOLD FOR RUNWAY " + runwayCrossing;
                                    } else {
                                        panelContent = "WILL CROSS RUNWAY " + runwayCrossing;
                                    }
                                    break;
                                case Airport.Boston:
                                    if (instruction == Instruction.holdShort) {
                                        panelContent = "WILL HOLD FOR RUNWAY " + runwayCrossing;
                                    } else {
                                        panelContent = "WILL CROSS RUNWAY " + runwayCrossing;
                                    }
                                    break;
                                default:
                                    break;
                            }

                            break;
                        case ArrivalOrDeparture.departure:
                            // For departures the panel names the departure runway. KingstonJamaica
                            // also prefixes the terminal.
                            switch (GameManager.airport) {
                                case Airport.KingstonJamaica:
                                    panelContent = terminal + " TERMINAL: TAXIING FOR RUNWAY " + runwayUsing;
                                    break;
                                case Airport.TorontoIsland:
                                    panelContent = "DEPARTURE RUNWAY " + runwayUsing;
                                    break;
                                case Airport.RockyMountain:
                                    panelContent = "DEPARTURE RUNWAY " + runwayUsing;
                                    break;
                                case Airport.Castlegar:
                                    panelContent = "DEPARTURE RUNWAY " + runwayUsing;
                                    break;
                                case Airport.LaGuardia:
                                    panelContent = "DEPARTURE RUNWAY " + runwayUsing;
                                    break;
                                case Airport.Vancouver:
                                    panelContent = "DEPARTURE RUNWAY " + runwayUsing;
                                    break;
                                case Airport.LosAngeles:
                                    panelContent = "DEPARTURE RUNWAY " + runwayUsing;
                                    break;
                                case Airport.Boston:
                                    panelContent = "DEPARTURE RUNWAY " + runwayUsing;
                                    break;
                                default:
                                    break;
                            }

                            break;
                    }
                }
                break;
            case FlightPhase.climbout:
                aircraftLabelText.text = "CLIMB" + "\n"  + typeOfPlane + " " + Mathf.Round(speed).ToString();
                panelContent = "AIRCRAFT HAS DEPARTED";
                break;
            case FlightPhase.goAround:
                aircraftLabelText.text = "GOING" + "\n" + "AROUND" + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                panelContent = "CLIMBING ON RUNWAY HEADING";
                break;
            case FlightPhase.runwayChange:
                aircraftLabelText.text = "CHANGE" + "\n" + "RUNWAY" + "\n" + typeOfPlane + " " + Mathf.Round(speed).ToString();
                panelContent = "ASSIGN NEW LANDING RUNWAY";
                break;
            // Phases with no case, such as holding, keep the last tag and panel text.
            default:
                break;
        }


    }

    /// <summary>
    /// Flattens the radar dome so it doesn't tilt along with the aircraft.
    /// </summary>
    private void flattenRadar() {
        // Each frame, the radar child's local rotation takes the aircraft's current local pitch
        // and roll, with its local yaw fixed at 180.
        aircraftRadar.transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, 180f, transform.localEulerAngles.z);
    }

    /// <summary>
    /// Delays the consequence. An aircraft becomes angry when waiting at the gate for too long.
    /// </summary>
    private void delayConsequence() {
        // No penalty accrues while a replay is playing.
        if (airportScript.replaying) {
            return;
        }

        // Waiting means a speed of exactly 0 or being stopped for traffic. loading is excluded,
        // but requestingTaxi at the gate is not, so a ready aircraft that gets no taxi clearance
        // keeps draining score.
        if (speed == 0 || stopForTraffic != -1) {
            if (flightPhase != FlightPhase.loading) {
                float factor = 0;
                // The per-aircraft rate falls as more planes wait, from 0.1 per second with one or
                // none waiting to 0.04 with seven or more. Total drain still rises: seven waiters
                // give 7 × 0.04 = 0.28 per second against 0.1 for one.
                if (Stats.numPlanesWaiting > 6) {
                    factor = Time.deltaTime * 0.04f;
                } else if (Stats.numPlanesWaiting > 5) {
                    factor = Time.deltaTime * 0.05f;
                } else if (Stats.numPlanesWaiting > 4) {
                    factor = Time.deltaTime * 0.06f;
                } else if (Stats.numPlanesWaiting > 3) {
                    factor = Time.deltaTime * 0.07f;
                } else if (Stats.numPlanesWaiting > 2) {
                    factor = Time.deltaTime * 0.08f;
                } else if (Stats.numPlanesWaiting > 1) {
                    factor = Time.deltaTime * 0.09f;
                } else {
                    factor = Time.deltaTime * 0.1f;
                }
                // The slider change is scaled by 0.01 and negated. A lone waiting aircraft lowers
                // the slider by 0.001 per second, or 0.06 per minute.
                airportScript.adjustSanitySlider(factor * 0.01f * -1);
                // At 10 points per second, 80 seconds of waiting takes the score from 1000 down to
                // its floor of 200.
                aircraftScore -= Time.deltaTime * 10;
                if (aircraftScore < 200) {
                    aircraftScore = 200;
                }
            }
        }
    }

    /// <summary>
    /// Moves the data tag.
    /// </summary>
    public void moveAircraftLabel() {
        Vector3 screenPos;
        float distance;
        float size, sizeTweak;
        screenPos = Camera.main.WorldToScreenPoint(gameObject.transform.position);
        distance = screenPos.z;
        sizeTweak = 30f;
        // screenPos.z is the depth from the camera, so the offset shrinks with distance. At 1000
        // units it is 22000 / 1000 + 30 = 52 pixels. Very near the camera the value is capped at
        // 1000.
        size = 22000f / distance + sizeTweak;
        if(size > 1000) { size = 1000; }
        screenPos.z = 900; // bring in front of Screen Space Camera
        // if the camera is zoomed far out, bring it on top of the poloffsets
        float moreOffsetSize = 40f - Camera.main.fieldOfView;
        if (moreOffsetSize < 0) { moreOffsetSize = 0; }
        size += moreOffsetSize;

        // adjust for screen resolution
        size *= GameManager.screenResAdjustment;
        // The resolution factor multiplies the whole offset first. Screens wider than 2500 pixels
        // then get a flat 50 more.
        if (Screen.width > 2500) {
            size += 50;
        }

        // A down tag sits above the aircraft by size. Side tags are pushed twice as far
        // horizontally.
        if (arrowDirection == ArrowDirection.down) {
            aircraftLabelRectTrans.position = screenPos + new Vector3(0, size, 0);
        }
        if (arrowDirection == ArrowDirection.left) {
            aircraftLabelRectTrans.position = screenPos + new Vector3(-size*2, 0, 0);
        }
        if (arrowDirection == ArrowDirection.right) {
            aircraftLabelRectTrans.position = screenPos + new Vector3(size * 2, 0, 0);
        }

        // if off to side, zone out
        Vector3 dirToTarget = gameObject.transform.position - Camera.main.transform.position;
        Vector3 CameraDirection = Camera.main.transform.forward;
        // The angle between the camera's forward axis and the line to the aircraft decides
        // visibility. Beyond 60 degrees the canvas is disabled, which also covers aircraft behind
        // the camera, whose negative depth would give a negative size.
        float angle = Vector3.Angle(dirToTarget, CameraDirection);

        if (angle > 60) { // Normally 35, hack for decreased FOV
            aircraftLabelCanvas.enabled = false;
        } else {
            aircraftLabelCanvas.enabled = true;
        }
            
    }

    public void adjustSoundPitch() {
        /// Engine sound is adjusted according to aircraft speed.
        if (speedAssigned == 0) {
            if (flightPhase == FlightPhase.loading || flightPhase == FlightPhase.requestingTaxi) {
                targetSoundPitch = 0.1f;
                targetSoundVolume = 0;
            }
        }
        // Reversing on pushback uses normal pitch at full taxi volume.
        if (speedAssigned < 0.1f && pushback) {
            targetSoundPitch = 1f;
            targetSoundVolume = 0.4f;
        }
        // A taxiing aircraft more than 5 below its taxi speed is accelerating and gets pitch 1.4.
        // Once above taxi speed minus 5 the pitch target drops back to 1.
        if (speed < speedAssigned - 5 && speedAssigned == taxiSpeed) {
            targetSoundPitch = 1.4f;
            targetSoundVolume = 0.4f;
        }
        if (speed > speedAssigned - 5 && speedAssigned == taxiSpeed) {
            targetSoundPitch = 1f;
        }
        // Takeoff, climbout and go-around override everything above with the loudest, highest
        // setting.
        if (flightPhase == FlightPhase.takeoff || flightPhase == FlightPhase.climbout || flightPhase == FlightPhase.goAround) {
            targetSoundPitch = 2f;
            targetSoundVolume = 0.6f;
        }
        if (flightPhase == FlightPhase.baseLeg) {
            targetSoundPitch = 1f;
            targetSoundVolume = 0.4f;
        }
        // Lerp with 0.3 × deltaTime closes about 63 percent of the gap in 3.3 seconds, so pitch
        // and volume settle over several seconds instead of jumping.
        audioSource.pitch = Mathf.Lerp(audioSource.pitch, targetSoundPitch, smoothTargetSoundPitch * Time.deltaTime);
        baseSoundVolume = Mathf.Lerp(baseSoundVolume, targetSoundVolume, smoothTargetSoundVolume * Time.deltaTime);
        // The final volume is the global setting times 2 times the eased base: a base of 0.4 plays
        // at 0.8 of the global volume.
        audioSource.volume = GameManager.soundsVol * 2 * baseSoundVolume;
    }

    public void assignArrivalRunway(int runway) {
        // The old path is deactivated, emptied and destroyed before any new one is chosen. The
        // code after the switch reads aircraftPath, so runway must be a number handled for the
        // current airport and traffic pattern.
        aircraftPath.inactive = true;
        aircraftPath.waypointList.Clear();
        aircraftPath.destroyPath();
        aircraftPath = null;
        // This is gonna change for each Airport class
        switch (GameManager.airport) {
            case Airport.Castlegar:
                switch (runway) {
                    case 1:
                        // Castlegar has a single runway entry, with separate path variants for
                        // fireFighter aircraft.
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            if (!fireFighter) {
                                aircraftPath = gameObject.AddComponent<Path_CG_Arr_34>();

                            } else {
                                aircraftPath = gameObject.AddComponent<Path_CG_Arr_34_F>();
                            }
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            if (!fireFighter) {
                                aircraftPath = gameObject.AddComponent<Path_CG_Arr_16>();
                            } else {
                                aircraftPath = gameObject.AddComponent<Path_CG_Arr_16_F>();
                            }
                        }
                        break;
                }
                break;
            case Airport.KingstonJamaica:
                switch (runway) {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_KJ_Arr_30_N>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_KJ_Arr_12_N>();
                        }
                        break;
                }
                break;
            case Airport.TorontoIsland:
                switch (runway) {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_15>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_33>();
                        }
                        break;
                    case 2:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_06>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_24>();
                        }
                        break;
                    case 3:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_08>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_TO_Arr_26>();
                        }
                        break;
                }
                break;
            case Airport.RockyMountain:
                switch (runway) {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_21>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_03>();
                        }
                        break;
                    case 2:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_12L>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_30L>();
                        }
                        break;
                    case 3:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_12R>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_RM_Arr_30R>();
                        }
                        break;
                }
                break;
            case Airport.LosAngeles:
                switch (runway) {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_LA_Arr_25L>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_LA_Arr_07R>();
                        }
                        break;
                    case 2:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_LA_Arr_25R>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_LA_Arr_07L>();
                        }
                        break;
                    case 3:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_LA_Arr_24L>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_LA_Arr_06R>();
                        }
                        break;
                    case 4:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_LA_Arr_24R>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_LA_Arr_06L>();
                        }
                        break;
                }
                break;
            case Airport.LaGuardia:
                switch (runway) {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_LG_Arr_22W>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_LG_Arr_04W>();
                        }
                        break;
                    case 2:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_LG_Arr_31W>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_LG_Arr_13W>();
                        }
                        break;
                }
                break;
            case Airport.Vancouver:
                switch (runway) {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_VH_Arr_09>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_VH_Arr_27>();
                        }
                        break;
                    case 2:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_VH_Arr_17>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_VH_Arr_35>();
                        }
                        break;
                }
                break;
            case Airport.Boston:
                switch (runway) {
                    case 1:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_BO_Arr_04L>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_BO_Arr_32>();
                        }
                        break;
                    case 2:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_BO_Arr_04R>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_BO_Arr_33L>();
                        }
                        break;
                    case 3:
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB) {
                            aircraftPath = gameObject.AddComponent<Path_BO_Arr_09>();
                        }
                        if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA) {
                            aircraftPath = gameObject.AddComponent<Path_BO_Arr_27>();
                        }
                        break;
                }
                break;
        }
        // Every new runway starts on downwind. The shortening step below may switch the phase to
        // final.
        flightPhase = FlightPhase.downWind;
        sounds.transmissionQueue(voice, callsign, "will_land", runwayUsing);
        // Skipped when the last go-around came from final, in which case the full pattern is
        // flown.
        if (flightPhaseAtGoAround != FlightPhase.final) {
            float wayPX = aircraftPath.final3.x - gameObject.transform.position.x;
            float wayPZ = aircraftPath.final3.z - gameObject.transform.position.z;
            // Atan2 with x first gives a bearing measured from +z toward +x. This matches
            // moveForward, where heading 90 moves along +x.
            float bearingToFinal3 = Mathf.Atan2(wayPX, wayPZ) * 57.3f; //57.3 is approximately 180/pi = degrees/radian conversion
            bearingToFinal3 = aircraftPath.fixDegrees(bearingToFinal3);
            // After fixDegrees the bearing is compared with the runway alignment. The absolute
            // difference can lie anywhere up to 360, so both small and near-360 values count as
            // aligned.
            float angle = Mathf.Abs(bearingToFinal3 - aircraftPath.runwayAlignment);

            List<Waypoint> tempList = new List<Waypoint>();
            print("runway change angle is " + angle);


            // Nearly aligned with the final approach: drop the ld, rd, lb and rb waypoints and fly
            // straight to final. For example, a bearing of 100 against an alignment of 90 gives
            // 10.
            if (angle < 45 || angle > 315) {
                turningSteeplyForRunwayChange = true;
                flightPhase = FlightPhase.final;
                // The kept waypoints stay in their original order in a new list that replaces the
                // path's list.
                for (int i = 0; i < aircraftPath.waypointList.Count; i++) {
                    if (aircraftPath.waypointList[i].name == "ld" || aircraftPath.waypointList[i].name == "rd" || aircraftPath.waypointList[i].name == "lb" || aircraftPath.waypointList[i].name == "rb") {
                        continue;
                    }
                    tempList.Add(aircraftPath.waypointList[i]);
                }
                aircraftPath.waypointList.Clear();
                aircraftPath.waypointList = tempList;
            } else if (angle < 90 || angle > 270) {
                turningSteeplyForRunwayChange = true;
                flightPhase = FlightPhase.final;
                for (int i = 0; i < aircraftPath.waypointList.Count; i++) {
                    if (aircraftPath.waypointList[i].name == "ld" || aircraftPath.waypointList[i].name == "rd") {
                        continue;
                    }
                    tempList.Add(aircraftPath.waypointList[i]);
                }
                aircraftPath.waypointList.Clear();
                aircraftPath.waypointList = tempList;
                print("runway change, new path:  next point is " + aircraftPath.waypointList[0].name);
            }
        }
    }

    public void assignedFaster() {
        // Already faster means no change and no radio call, so repeated clicks stay silent.
        if(speedAdjustment == SpeedAdjustment.faster) {
            return;
        }
        // One step per call. From normal it goes to maxSpeed with the largest deceleration; from
        // slower it goes back to normalSpeed with the normal rate.
        if (speedAdjustment == SpeedAdjustment.normal) {
            speedAssigned = maxSpeed;
            decelerationRate = maxDecelerationRate;
            speedAdjustment = SpeedAdjustment.faster;
        } else if (speedAdjustment == SpeedAdjustment.slower) {
            speedAssigned = normalSpeed;
            decelerationRate = normalDecelerationRate;
            speedAdjustment = SpeedAdjustment.normal;
        }
        sounds.transmissionQueue(voice, callsign, "speed_up", "");
    }

    public void assignedSlower() {
        // Mirrors assignedFaster. From normal it goes to minSpeed with the smallest deceleration;
        // from faster it goes back to normal.
        if (speedAdjustment == SpeedAdjustment.slower) {
            return;
        }
        if (speedAdjustment == SpeedAdjustment.normal) {
            speedAssigned = minSpeed;
            decelerationRate = minDecelerationRate;
            speedAdjustment = SpeedAdjustment.slower;
        } else if (speedAdjustment == SpeedAdjustment.faster) {
            speedAssigned = normalSpeed;
            decelerationRate = normalDecelerationRate;
            speedAdjustment = SpeedAdjustment.normal;
        }
        sounds.transmissionQueue(voice, callsign, "slow_down", "");
    }

    public void holdShortRunway() {
        instruction = Instruction.holdShort;
        sounds.transmissionQueue(voice, callsign, "hold_short", runwayUsing);
        // Restores the standard ground speeds and clears the immediate-takeoff flag. Only the five
        // wake-trail types also get speedAssigned changed here, to 8.
        taxiSpeed = 20;
        turnSpeed = 20;
        immediateTakeoffAssigned = false;

        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            taxiSpeed = 8;
            speedAssigned = 8;
            turnSpeed = 8;
        }
    }

    public void holdForOtherRunway() {
        // Holds for the crossing runway: only the instruction and the radio call change, and
        // speeds are left alone.
        instruction = Instruction.holdShort;
        sounds.transmissionQueue(voice, callsign, "hold_short", runwayCrossing);
    }

    public void crossRunway() {
        instruction = Instruction.cross;
        sounds.transmissionQueue(voice, callsign, "cross", runwayCrossing);
        // During pushback the reverse speedAssigned is kept. Otherwise the aircraft resumes taxi
        // speed, which is 8 for the wake-trail types.
        if (!pushback) {
            if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
                taxiSpeed = 8;
                speedAssigned = 8;
                turnSpeed = 8;
            }
            speedAssigned = taxiSpeed;
        }
    }

    public void lineUp() {
        // A repeated line-up clearance returns before the radio call and the speed reset.
        if (instruction == Instruction.lineUp) {
            return;
        }
        instruction = Instruction.lineUp;
        sounds.transmissionQueue(voice, callsign, "line_up", runwayUsing);
        taxiSpeed = 20;
        turnSpeed = 20;
        immediateTakeoffAssigned = false;

        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            taxiSpeed = 8;
            speedAssigned = 8;
            turnSpeed = 8;
        }
        // As in crossRunway, the reverse speed of a pushback is not overwritten.
        if (!pushback) {
            speedAssigned = taxiSpeed;
        }
    }

    public void takeoff() {
        // Standard takeoff clearance: ground speeds return to 20 (8 for the wake-trail types) and
        // the immediate flag is cleared.
        instruction = Instruction.takeoff;
        sounds.transmissionQueue(voice, callsign, "cleared_for_takeoff", runwayUsing);
        taxiSpeed = 20;
        turnSpeed = 20;
        immediateTakeoffAssigned = false;
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            taxiSpeed = 8;
            speedAssigned = 8;
            turnSpeed = 8;
        }
        if (!pushback) {
            speedAssigned = taxiSpeed;
        }
    }

    public void immediateTakeoff() {
        instruction = Instruction.takeoff;
        sounds.transmissionQueue(voice, callsign, "cleared_immediate_takeoff", runwayUsing);
        // Raises the ground speeds to 28 (11 for the wake-trail types). The flag set next makes
        // adjustHeading allow a 28 degree per second ground turn instead of 20.
        taxiSpeed = 28;
        turnSpeed = 28;
        immediateTakeoffAssigned = true;
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            taxiSpeed = 11;
            speedAssigned = 11;
            turnSpeed = 11;
        }
        if (!pushback) {
            speedAssigned = taxiSpeed;
        }
    }

    public void extendApproach() {
        // Both coordinates of lb, rb and their final copies are passed through
        // AdjustPositionByAngle with the runway alignment. Each pair is updated the same way so
        // the base-leg points and their final-leg copies move together.
        aircraftPath.lb.x = AdjustPositionByAngle.adjustWaypointX(aircraftPath.lb.x, aircraftPath.runwayAlignment);
        aircraftPath.finalLb.x = AdjustPositionByAngle.adjustWaypointX(aircraftPath.finalLb.x, aircraftPath.runwayAlignment);
        aircraftPath.rb.x = AdjustPositionByAngle.adjustWaypointX(aircraftPath.rb.x, aircraftPath.runwayAlignment);
        aircraftPath.finalRb.x = AdjustPositionByAngle.adjustWaypointX(aircraftPath.finalRb.x, aircraftPath.runwayAlignment);

        aircraftPath.lb.z = AdjustPositionByAngle.adjustWaypointZ(aircraftPath.lb.z, aircraftPath.runwayAlignment);
        aircraftPath.finalLb.z = AdjustPositionByAngle.adjustWaypointZ(aircraftPath.finalLb.z, aircraftPath.runwayAlignment);
        aircraftPath.rb.z = AdjustPositionByAngle.adjustWaypointZ(aircraftPath.rb.z, aircraftPath.runwayAlignment);
        aircraftPath.finalRb.z = AdjustPositionByAngle.adjustWaypointZ(aircraftPath.finalRb.z, aircraftPath.runwayAlignment);
        sounds.transmissionQueue(voice, callsign, "roger", "");
    }

    /// <summary>
    /// Assigns the go around.
    /// </summary>
    public void assignedGoAround() {
        // Go around is not allowed once the aircraft is flaring to land
        if (flightPhase == FlightPhase.flare) {
            return;
        }
        // Saved so assignArrivalRunway can tell whether the go-around started from final.
        flightPhaseAtGoAround = flightPhase;

        flightPhase = FlightPhase.goAround;
        // The current arrival path's name picks the matching go-around path component. A path name
        // with no case keeps the current path, but the phase is still set to goAround.
        switch (GameManager.airport) {
            case Airport.Boston:
                switch (aircraftPath.path) {
                    case "Arr_04L":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_BO_GoAround_04L>();
                        break;
                    case "Arr_32":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_BO_GoAround_32>();
                        break;
                    case "Arr_04R":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_BO_GoAround_04R>();
                        break;
                    case "Arr_33L":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_BO_GoAround_33L>();
                        break;
                    case "Arr_09":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_BO_GoAround_09>();
                        break;
                    case "Arr_27":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_BO_GoAround_27>();
                        break;
                    default:
                        break;
                }
                break;
            case Airport.Castlegar:
                switch (aircraftPath.path) {
                    case "Arr_34":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_CG_GoAround_34>();
                        break;
                    case "Arr_16":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_CG_GoAround_16>();
                        break;
                    case "Arr_34_F":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_CG_GoAround_34_F>();
                        break;
                    case "Arr_16_F":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_CG_GoAround_16_F>();
                        break;
                    default:
                        break;
                }
                break;
            case Airport.KingstonJamaica:
                switch (aircraftPath.path) {
                    // The two KingstonJamaica arrival variants for each runway share one go-around
                    // path. The LaGuardia E and W variants do the same.
                    case "Arr_30_N":
                    case "Arr_30_S":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_KJ_GoAround_30>();
                        break;
                    case "Arr_12_N":
                    case "Arr_12_S":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_KJ_GoAround_12>();
                        break;
                    default:
                        break;
                }
                break;
            case Airport.TorontoIsland:
                switch (aircraftPath.path) {
                    case "Arr_15":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_TO_GoAround_15>();
                        break;
                    case "Arr_06":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_TO_GoAround_06>();
                        break;
                    case "Arr_08":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_TO_GoAround_08>();
                        break;
                    case "Arr_33":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_TO_GoAround_33>();
                        break;
                    case "Arr_24":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_TO_GoAround_24>();
                        break;
                    case "Arr_26":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_TO_GoAround_26>();
                        break;
                    default:
                        break;
                }
                break;
            case Airport.RockyMountain:
                switch (aircraftPath.path) {
                    case "Arr_21":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_RM_GoAround_21>();
                        break;
                    case "Arr_03":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_RM_GoAround_03>();
                        break;
                    case "Arr_12L":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_RM_GoAround_12L>();
                        break;
                    case "Arr_12R":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_RM_GoAround_12R>();
                        break;
                    case "Arr_30L":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_RM_GoAround_30L>();
                        break;
                    case "Arr_30R":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_RM_GoAround_30R>();
                        break;
                    default:
                        break;
                }
                break;
            case Airport.LosAngeles:
                switch (aircraftPath.path) {
                    case "Arr_25L":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LA_GoAround_25L>();
                        break;
                    case "Arr_25R":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LA_GoAround_25R>();
                        break;
                    case "Arr_24L":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LA_GoAround_24L>();
                        break;
                    case "Arr_24R":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LA_GoAround_24R>();
                        break;
                    case "Arr_07R":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LA_GoAround_07R>();
                        break;
                    case "Arr_07L":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LA_GoAround_07L>();
                        break;
                    case "Arr_06R":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LA_GoAround_06R>();
                        break;
                    case "Arr_06L":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LA_GoAround_06L>();
                        break;
                    default:
                        break;
                }
                break;
            case Airport.LaGuardia:
                switch (aircraftPath.path) {
                    case "Arr_22_E":
                    case "Arr_22_W":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LG_GoAround_22>();
                        break;
                    case "Arr_04_E":
                    case "Arr_04_W":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LG_GoAround_04>();
                        break;
                    case "Arr_13_E":
                    case "Arr_13_W":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LG_GoAround_13>();
                        break;
                    case "Arr_31_E":
                    case "Arr_31_W":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_LG_GoAround_31>();
                        break;
                    default:
                        break;
                }
                break;
            case Airport.Vancouver:
                switch (aircraftPath.path) {
                    case "Arr_09":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_VH_GoAround_09>();
                        break;
                    case "Arr_27":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_VH_GoAround_27>();
                        break;
                    case "Arr_17":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_VH_GoAround_17>();
                        break;
                    case "Arr_35":
                        aircraftPath.inactive = true;
                        aircraftPath.waypointList.Clear();
                        aircraftPath = null;
                        aircraftPath = gameObject.AddComponent<Path_VH_GoAround_35>();
                        break;
                    default:
                        break;
                }
                break;
            default:
                break;
        }
        // Speed jumps straight to normalSpeed rather than easing, and the speed setting returns to
        // normal. Each go-around costs 0.1 on the sanity slider.
        speed = normalSpeed;
        speedAssigned = normalSpeed;
        speedAdjustment = SpeedAdjustment.normal;
        airportScript.adjustSanitySlider(-.1f);
        sounds.transmissionQueue(voice, callsign, "going_around", "");
    }

    public void expediteOff() {
        // Only the first call adds the 20 percent speed boost, for example 50 to 60. Later calls
        // only repeat the radio message.
        if (!expeditingOff) {
            expeditingOff = true;
            speed *= 1.2f;
        }
        sounds.transmissionQueue(voice, callsign, "expedite_off", runwayUsing);
    }

    public void makeGateAvailable() {

        // These seven types free their gate after a 10-second Invoke. All others free it at once.
        if (aircraftType == AircraftType.DH8 || aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F ||
            aircraftType == AircraftType.DH8C || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            Invoke("makeGateAvailableAfterDelay", 10f);
        } else {
            GateManager.makeGateAvailable(gameObject);
        }
    }

    public void makeGateAvailableAfterDelay() {
        GateManager.makeGateAvailable(gameObject);
    }

    public void assignAvailableGate() {
        GateManager.assignAvailableGate(gameObject);
    }

    public void assignTaxi(int dr) {
        // The marker swap runs before the checks below, so it happens even when the taxi command
        // is rejected.
        transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = false;
        transform.Find("asde").GetComponent<MeshRenderer>().enabled = true;
        // Taxi is accepted only while requesting taxi, taxiing out or in taxiShort. Arrivals in
        // taxiShort are rejected next.
        if (flightPhase != FlightPhase.requestingTaxi && flightPhase != FlightPhase.taxiOut && flightPhase != FlightPhase.taxiShort) {
            return;
        }
        if (flightPhase == FlightPhase.taxiShort && arrivalOrDeparture == ArrivalOrDeparture.arrival) {
            return;
        }
        if (aircraftPath != null) {
            // Any expired pushback stop on the current path blocks the command.
            if (aircraftPath.pushbackStop1.expired || aircraftPath.pushbackStop2.expired || aircraftPath.pushbackStop3.expired || 
                aircraftPath.pushbackStop4.expired || aircraftPath.pushbackStop5.expired || aircraftPath.pushbackStop6.expired || 
                aircraftPath.pushbackStop7.expired || aircraftPath.pushbackStop8.expired || aircraftPath.pushbackStop9.expired) {
                return;
            }
        }
        wakeOn();
        pushback = true;
        parked = false;
        departureRunway = dr;
        instruction = Instruction.holdShort;
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn) {
            aircraftLabel.SetActive(false);
        }
        main.closeAircraftPanel();
        // Every type outside these two groups reverses off the gate. It gets a departure path and
        // a negative speedAssigned, and since pushback is now set, Update does not clamp it at -5.
        // From a standstill at the normal rate of 7, speed reaches -10 in about 1.4 seconds.
        if (aircraftType != AircraftType.DH8 && aircraftType != AircraftType.C172F && aircraftType != AircraftType.CL215F &&
            aircraftType != AircraftType.DH8C && aircraftType != AircraftType.DHC2F && aircraftType != AircraftType.DHC3F && aircraftType != AircraftType.DHC6F &&
            aircraftType != AircraftType.SW4 && aircraftType != AircraftType.GLF4 && aircraftType != AircraftType.DC10 &&
            aircraftType != AircraftType.DC6 && aircraftType != AircraftType.BER2 && aircraftType != AircraftType.CL215L) {
            SetAircraftProperties.setDeparturePath(this);
            aircraftPath.setFlightPhase();
            if (GameManager.airport == Airport.RockyMountain)  {
                speedAssigned = -14;
            } else {
                speedAssigned = -10;
            }
        }
        arrivalOrDeparture = ArrivalOrDeparture.departure;
        // The gate door scripts are run only when the door has not already been handled for this
        // departure.
        if (!gateOpen) {
            gateOpen = true;
            DoorScript ds = gateList[gate - 1].transform.Find("PivotArm").GetComponent<DoorScript>();
            ds.ChangeDoorState();
            GateHeightScript ghs = gateList[gate - 1].transform.GetComponent<GateHeightScript>();
            ghs.gateAngle = 0;
            ghs.ChangeDoorState();
        }
        targetPropSpeed = 1440f;

        // These four types turn in place. An assigned speed below 1 becomes -0.02 before
        // noPushbackTurn, which then takes its 180-degree turn branch.
        if (aircraftType == AircraftType.DH8 || aircraftType == AircraftType.DH8C || aircraftType == AircraftType.SW4 || aircraftType == AircraftType.GLF4) {
            if (speedAssigned < 1) {
                speedAssigned = -.02f;
            }
            noPushbackTurn();
        }
        // These four types drive straight out at 20 with no reversing: pushback is cleared and the
        // path is told the pushback is already complete.
        if (aircraftType == AircraftType.DC10 || aircraftType == AircraftType.DC6 || aircraftType == AircraftType.BER2 || aircraftType == AircraftType.CL215L) {
            speedAssigned = 20f;
            taxiSpeed = 20;
            turnSpeed = 20;
            pushback = false;
            SetAircraftProperties.setDeparturePath(this);
            aircraftPath.setFlightPhase();
            aircraftPath.pushbackComplete(true);
        }
        // The wake-trail types also turn in place. noPushbackTurn sees the old speedAssigned, and
        // only afterwards are speeds set to 8.
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            noPushbackTurn();
            speedAssigned = 8;
            taxiSpeed = 8;
            turnSpeed = 8;
        }

        // Types that do not reverse answer "roger" instead of the pushback call.
        if (aircraftType == AircraftType.DH8 || aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F ||
            aircraftType == AircraftType.DH8C || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F ||
            aircraftType == AircraftType.SW4 || aircraftType == AircraftType.DC10 || aircraftType == AircraftType.DC6 ||
            aircraftType == AircraftType.BER2 || aircraftType == AircraftType.CL215L || aircraftType == AircraftType.GLF4) {
            sounds.transmissionQueue(voice, callsign, "roger", "");  
        } else {
            sounds.transmissionQueue(voice, callsign, "on_the_pushback", "");
        }
        wakeOn();
    }

    public void abortTakeoff() {
        // The abort path and phase are set up by SetAbortTakeoffPath.
        SetAbortTakeoffPath.setAbortTakeoffPath(this);
    }

    private void noPushbackTurn() {
        print("noPushbackTurn()");
        pushback = false;
        SetAircraftProperties.setDeparturePath(this);
        aircraftPath.setFlightPhase();
        Debug.Log("speed assigned is " + speedAssigned);
        // From a standstill the aircraft turns around: 180 is added to the heading and wrapped, so
        // 270 becomes 90. It creeps at 0.2 while adjustHeading turns it, and noPushbackTaxi starts
        // the taxi 8 seconds later.
        if (speedAssigned < 1) {
            headingAssigned += 180;
            if (headingAssigned > 360) {
                headingAssigned -= 360;
            }
            speed = .2f;
            Invoke("noPushbackTaxi", 8f);
            aircraftPath.pushbackComplete(false);
        } else {
            noPushbackTaxi();
        }
    }
    
    private void noPushbackTaxi() {
        print("noPushbackTaxi()");
        // Uses taxiSpeed as it stands when called, which is 8 for the wake-trail types.
        speedAssigned = taxiSpeed;
    }

    private void moveForward() {
        if (airportScript.replaying) {
            return;
        }
        // cos(heading - 90) equals sin(heading) for x and sin(90 - heading) equals cos(heading)
        // for z, so heading 0 moves along +z and 90 along +x. For example, speed 160 for a 0.02 s
        // frame at heading 90 moves 3.2 units in x.
        transform.Translate(Mathf.Cos((-90f + heading) * Mathf.Deg2Rad) * speed * Time.deltaTime, 0, Mathf.Sin((90f - heading) * Mathf.Deg2Rad) * speed * Time.deltaTime, Space.World);
    }

    private void adjustPitch() {
        if (airportScript.replaying) {
            return;
        }
        switch (flightPhase) {
            case FlightPhase.downWind:
                pitchAssigned = 355f;
                if (speedAssigned < normalSpeed) {
                    pitchAssigned = 353;
                }
                // Well below the target altitude and under 479, downwind uses the 342 climb
                // attitude instead of the cruise value.
                if (transform.position.y < altitudeAssigned - 1) {
                    if (transform.position.y < 479) {
                        pitchAssigned = 342f;
                    }
                }
                break;
            case FlightPhase.baseLeg:
            case FlightPhase.final:
                pitchAssigned = 355f;
                if (speedAssigned < normalSpeed) {
                    pitchAssigned = 352;
                }
                break;
            case FlightPhase.flare:
                pitchAssigned = 352f;
                break;
            case FlightPhase.landingRoll:
                pitchAssigned = 359.4f;
                break;
            case FlightPhase.taxiIn:
            case FlightPhase.loading:
            case FlightPhase.requestingTaxi:
            case FlightPhase.taxiOut:
            case FlightPhase.pastHoldLine:
            case FlightPhase.takeoff:
            case FlightPhase.taxiShort:
                // Ground phases force the pitch level every frame, so the small nudge applied
                // below never builds up.
                transform.localEulerAngles = new Vector3(360f, transform.localEulerAngles.y, transform.localEulerAngles.z);
                break;
            case FlightPhase.rotate:
            case FlightPhase.climbout:
                pitchAssigned = 337f;
                break;
            case FlightPhase.goAround:
            case FlightPhase.runwayChange:
                pitchAssigned = 342f;
                break;
            default:
                break;
        }
        // Pitch moves 2 degrees per second toward the target. For example, from level (read back
        // as 0) toward 337, 0 is less than 337, so the nose first moves down.
        if (transform.localEulerAngles.x < pitchAssigned) {
            transform.Rotate(2f * Time.deltaTime, 0, 0);
        }
        if (transform.localEulerAngles.x > pitchAssigned) {
            transform.Rotate(-2f * Time.deltaTime, 0, 0);
        }
        // Within 0.6 degrees the pitch snaps exactly to the target.
        if(Mathf.Abs(transform.localEulerAngles.x - pitchAssigned) < 0.6) {
            transform.localEulerAngles = new Vector3(pitchAssigned, transform.localEulerAngles.y, transform.localEulerAngles.z);
        }
        // Values from 180 to 336 are more than 24 degrees nose-up and are pulled back to 340.
        if(transform.localEulerAngles.x < 336f) {
            if(transform.localEulerAngles.x > 180) {
                transform.localEulerAngles = new Vector3(340f, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
        }
        // More than 3 degrees nose-down jumps to 359.4. This is how the 0/360 seam is crossed: in
        // the example above the pitch goes past 3, jumps to 359.4, and then climbs down toward
        // 337.
        if(transform.localEulerAngles.x > 3f) {
            if (transform.localEulerAngles.x < 180) {
                transform.localEulerAngles = new Vector3(359.4f, transform.localEulerAngles.y, transform.localEulerAngles.z);
            }
        }

        // On downwind below the target altitude, and when not already steeper than 342, the nose
        // is raised a further 10 degrees per second.
        if (transform.localEulerAngles.x > 342 || transform.localEulerAngles.x < 180) {
            if (flightPhase == FlightPhase.downWind) {
                if(transform.position.y < altitudeAssigned) {
                    transform.Rotate(-10f * Time.deltaTime, 0, 0);
                }
            }
        }
    }

    private void adjustBank() {
        if (airportScript.replaying) {
            return;
        }
        // Roll is frozen during flare.
        if (flightPhase == FlightPhase.flare) {
            return;
        }
        // On the ground the bank target is reset and no roll is applied.
        if (transform.position.y == elevation) {
            bankAssigned = 0;
            return;
        }
        // Once yaw is within 1 degree of the assigned heading (or 359, across the seam), yaw snaps
        // to it and both the bank target and the yaw rate are cleared.
        if (Mathf.Abs(transform.localEulerAngles.y - headingAssigned) < 1f || Mathf.Abs(transform.localEulerAngles.y - headingAssigned) > 359f) {
            bankAssigned = 0;
            currentYRotationSpeed = 0;
            transform.localEulerAngles = new Vector3(transform.localEulerAngles.x, headingAssigned, transform.localEulerAngles.z);
        }
        if (Mathf.Abs(transform.localEulerAngles.z - bankAssigned) < 1f) {
            return;
        }
        // Rolls 12 degrees per second the short way round. For example, z = 10 with target 330:
        // 330 is more than 10 + 180, so the roll goes negative, from 10 through 0 to 330, covering
        // 20 degrees.
        if (transform.localEulerAngles.z <= 180f) {
            if (bankAssigned > transform.localEulerAngles.z && bankAssigned <= transform.localEulerAngles.z + 180) {
                transform.Rotate(0, 0, 12f * Time.deltaTime);
            } else {
                transform.Rotate(0, 0, -12f * Time.deltaTime);
            }
        } else if (transform.localEulerAngles.z > 180f) {
            if (bankAssigned > transform.localEulerAngles.z || bankAssigned < transform.localEulerAngles.z - 180) {
                transform.Rotate(0, 0, 12f * Time.deltaTime);
            } else {
                transform.Rotate(0, 0, -12f * Time.deltaTime);
            }
        }
    }

    private void adjustHeading() {
        if (airportScript.replaying) {
            return;
        }

        // Below a height of 100 and already on heading, the method returns before any cap is
        // recomputed. Higher up, adjustBank's snap stops the turn instead.
        if (transform.position.y < 100) {
            if (Mathf.Abs(headingAssigned - transform.localEulerAngles.y) < 1f ||
                Mathf.Abs(headingAssigned - transform.localEulerAngles.y) > 359f) {
                return;
            }
        }

        switch (flightPhase) {
            case FlightPhase.downWind:
            case FlightPhase.climbout:
            case FlightPhase.goAround:
            case FlightPhase.runwayChange:
                // Airborne turn caps scale with speed: at 160 the downwind cap is 12 degrees per
                // second, and at 80 it is 6.
                turnSpeed = 12f * (speed / 160);
                maxYRotationSpeed = 8;
                break;
            case FlightPhase.baseLeg:
            case FlightPhase.final:
            case FlightPhase.flare:
            case FlightPhase.landingRoll:
                turnSpeed = 20f * (speed / 160);
                maxYRotationSpeed = 8;
                break;
            case FlightPhase.taxiIn:
            case FlightPhase.loading:
            case FlightPhase.requestingTaxi:
            case FlightPhase.taxiOut:
            case FlightPhase.pastHoldLine:
            case FlightPhase.takeoff:
            case FlightPhase.taxiShort:
                turnSpeed = 20;
                if (immediateTakeoffAssigned) {
                    turnSpeed = 28;
                }
                // On the ground the rate ramps at 80 per second squared, so it reaches the 20 cap
                // in 0.25 seconds.
                maxYRotationSpeed = 80;
                break;
        }
        if (turningSteeplyForRunwayChange && airborne) {
            turnSpeed = 50f * (speed / 160);
            maxYRotationSpeed = 80;
        }
        // Picks the short way round, as adjustBank does. For example, yaw 350 with target 10: 10
        // is less than 350 - 180, so yaw increases through 360 for a 20-degree right turn.
        if (transform.localEulerAngles.y <= 180f) {
            if (headingAssigned > transform.localEulerAngles.y && headingAssigned <= transform.localEulerAngles.y + 180) {
                // The rate ramps by maxYRotationSpeed per second up to turnSpeed. At 8 per second
                // squared, a downwind turn at speed 160 reaches its 12 degree cap after 1.5
                // seconds.
                currentYRotationSpeed += maxYRotationSpeed * Time.deltaTime;
                if (currentYRotationSpeed > turnSpeed) {
                    currentYRotationSpeed = turnSpeed;
                }
                transform.Rotate(0, currentYRotationSpeed * Time.deltaTime, 0);
                bankAssigned = 330f;
            } else {
                currentYRotationSpeed -= maxYRotationSpeed * Time.deltaTime;
                if (currentYRotationSpeed < -turnSpeed) {
                    currentYRotationSpeed = -turnSpeed;
                }
                transform.Rotate(0, currentYRotationSpeed * Time.deltaTime, 0);
                bankAssigned = 30f;
            }
        } else if (transform.localEulerAngles.y > 180f) {
            if (headingAssigned > transform.localEulerAngles.y || headingAssigned < transform.localEulerAngles.y - 180) {
                currentYRotationSpeed += maxYRotationSpeed * Time.deltaTime;
                if (currentYRotationSpeed > turnSpeed) {
                    currentYRotationSpeed = turnSpeed;
                }
                transform.Rotate(0, currentYRotationSpeed * Time.deltaTime, 0);
                bankAssigned = 330f;
            } else {
                currentYRotationSpeed -= maxYRotationSpeed * Time.deltaTime;
                if (currentYRotationSpeed < -turnSpeed) {
                    currentYRotationSpeed = -turnSpeed;
                }
                transform.Rotate(0, currentYRotationSpeed * Time.deltaTime, 0);
                bankAssigned = 30f;
            }
        }
        // localEulerAngles.y already lies between 0 and 360; the two checks below keep heading in
        // that range.
        heading = transform.localEulerAngles.y;
        if (heading > 360f) {
            heading = heading - 360;
        }
        if (heading < 0f) {
            heading = heading + 360;
        }

    }

    private void adjustSpeed() {
        if (airportScript.replaying) {
            return;
        }
        if (flightPhase == FlightPhase.landingRoll || flightPhase == FlightPhase.flare) {
            if (expeditingOff) {
                // The target falls linearly with the remaining distance to the exit. For example,
                // a crossing speed of 140 with half the distance left gives 120 × 0.5 + 20 = 80,
                // or 112 when expediting. Speed is cut to this value at once rather than
                // decelerated.
                speedAssigned = (((thresholdCrossingSpeed - 20) * (getDistance(aircraftPath.exit) / distanceToExitAtDelayDecelerationPoint)) + 20) * 1.4f;
            } else {
                speedAssigned = ((thresholdCrossingSpeed - 20) * (getDistance(aircraftPath.exit) / distanceToExitAtDelayDecelerationPoint)) + 20;
            }
            if (speed > speedAssigned) {
                speed = speedAssigned;
            }
        }
        // Within 0.5 of the target, speed snaps to it and nothing else changes this frame.
        if (Mathf.Abs(speed - speedAssigned) < .5f) {
            speed = speedAssigned;
            return;
        }
        else if (speed < speedAssigned) {
            speed += accelerationRate * Time.deltaTime;
        }
        // A pushback from 0 toward -10 also goes through this branch, at decelerationRate.
        if (speed > speedAssigned) {
            speed -= decelerationRate * Time.deltaTime;
        }
    }

    private void adjustAltitude() {
        if (airportScript.replaying) {
            return;
        }
        // The threshold distance is measured in the horizontal plane only, and only while a path
        // with a threshold exists.
        if (aircraftPath != null) {
            if (aircraftPath.threshold != null) {
                float waypointX = aircraftPath.threshold.x - gameObject.transform.position.x;
                float waypointZ = aircraftPath.threshold.z - gameObject.transform.position.z;

                distanceToThreshold = Mathf.Sqrt(waypointX * waypointX + waypointZ * waypointZ);
            }
        }
        switch (flightPhase) {
            case FlightPhase.downWind:
                altitudeAssigned = 800;
                if (fireFighter) {
                    altitudeAssigned = 700;
                }
                // The Vancouver value overrides the fireFighter value.
                if (GameManager.airport == Airport.Vancouver) {
                    altitudeAssigned = 480;
                }
                // Vertical speed changes by 1.5 per second squared going down and 1.8 going up,
                // clamped to descentSpeed and climbSpeed.
                if (transform.position.y > altitudeAssigned) {
                    verticalSpeed -= 1.5f * Time.deltaTime;
                    if (verticalSpeed < descentSpeed) {
                        verticalSpeed = descentSpeed;
                    }
                }
                if (transform.position.y < altitudeAssigned) {
                    verticalSpeed += 1.8f * Time.deltaTime;
                    if (verticalSpeed > climbSpeed) {
                        verticalSpeed = climbSpeed;
                    }
                }
                break;
            case FlightPhase.baseLeg:
            case FlightPhase.final:
                // Reset to -3 every frame, so on the approach the climb and descent adjustments
                // below only ever add one frame's worth to it.
                verticalSpeed = -3;
                float glitch = 11f;
                // The target height lies on the approach slope, offset by a fixed 11. For example,
                // at 2850 units it is 414.5 + 11 = 425.5 above elevation.
                float idealHeight = distanceToThreshold * glideSlope + elevation + glitch;
                Vector3 heightTweak = transform.position;
                heightTweak.y = idealHeight;
                altitudeAssigned = idealHeight;
                // Within 20 of the approach height, the aircraft is placed exactly on it.
                if(Mathf.Abs(altitudeAssigned - transform.position.y) < 20) {
                    transform.position = heightTweak;
                }

                if (transform.position.y > altitudeAssigned) {
                    // Further off the slope it moves 52 units per second toward it, or 57 for one
                    // aircraft type when descending.
                    if (aircraftType == AircraftType.Concorde) {
                        transform.Translate(Vector3.down * 57f * Time.deltaTime, Space.World);
                    } else {
                        transform.Translate(Vector3.down * 52f * Time.deltaTime, Space.World);
                    }
                    verticalSpeed -= 1.6f * Time.deltaTime;
                    if (verticalSpeed < descentSpeed) {
                        verticalSpeed = descentSpeed;
                    }
                }
                if (transform.position.y < altitudeAssigned) {
                    transform.Translate(Vector3.up * 52f * Time.deltaTime, Space.World);
                    verticalSpeed += 1.8f * Time.deltaTime;
                    if (verticalSpeed > climbSpeed) {
                        verticalSpeed = climbSpeed;
                    }
                }
                break;
            case FlightPhase.flare:
                // Flare sets a fixed sink of 6 per second until y reaches elevation and touchdown
                // runs.
                verticalSpeed = -6;
                descentSpeed = -6;
                altitudeAssigned = elevation;
                break;
            case FlightPhase.landingRoll:
            case FlightPhase.taxiIn:
            case FlightPhase.loading:
            case FlightPhase.requestingTaxi:
            case FlightPhase.taxiOut:
            case FlightPhase.pastHoldLine:
            case FlightPhase.takeoff:
            case FlightPhase.taxiShort:
                // Ground phases pin y to elevation with zero vertical speed.
                verticalSpeed = 0;
                altitudeAssigned = elevation;
                transform.position = new Vector3(transform.position.x, elevation, transform.position.z);
                break;
            case FlightPhase.climbout:
            case FlightPhase.goAround:
            case FlightPhase.runwayChange:
                altitudeAssigned = 800;
                if (fireFighter) {
                    altitudeAssigned = 700;
                }
                if(GameManager.airport == Airport.Vancouver) {
                    altitudeAssigned = 480;
                }
                // Climb phases speed up at 1.5 per second squared (4 for one aircraft type) up to
                // climbSpeed. Only the 0.5 snap below levels the aircraft off at altitudeAssigned.
                verticalSpeed += 1.5f * Time.deltaTime;
                if (aircraftType == AircraftType.Concorde) {
                    verticalSpeed += 2.5f * Time.deltaTime;
                }
                if (verticalSpeed > climbSpeed) {
                    verticalSpeed = climbSpeed;
                }
                break;
            default:
                break;
        }
        // Within 0.5 of the target altitude, y snaps to it and vertical speed is zeroed before the
        // move below.
        if(Mathf.Abs(transform.position.y - altitudeAssigned) < .5f) {
            transform.position = new Vector3(transform.position.x, altitudeAssigned, transform.position.z);
            verticalSpeed = 0;
        }
        transform.Translate(Vector3.up * verticalSpeed * Time.deltaTime, Space.World);
        // Touchdown fires once, on the first frame at or below elevation while airborne.
        if (airborne) {
            if(transform.position.y <= elevation) {
                touchdown();
            }
        }
    }

    private void touchdown() {
        if (airportScript.replaying) {
            return;
        }

        // The wake-trail types get no touchdown sound or tire smoke; the other types get both.
        if (aircraftType != AircraftType.C172F && aircraftType != AircraftType.CL215F 
                        && aircraftType != AircraftType.DHC2F && aircraftType != AircraftType.DHC3F && aircraftType != AircraftType.DHC6F) {
            sounds.playTouchdown();
            airportScript.showTireSmoke(transform.position.x, transform.position.z);
        }
        wakeOn();
        // The phase change to landingRoll switches adjustSpeed to the exit-distance profile from
        // the next frame.
        flightPhase = FlightPhase.landingRoll;
        main.refreshPanel(gameObject);
        airborne = false;
        descentSpeed = 4f;
        altitudeAssigned = elevation;
        transform.position = new Vector3(transform.position.x, elevation, transform.position.z);
        pitchAssigned = 359.4f;
        // The score remaining after waiting penalties, between 200 and 1000, is banked at
        // touchdown.
        airportScript.adjustScore(aircraftScore);
        turningSteeplyForRunwayChange = false;
    }

    public void wakeOn() {
        // Only the wake-trail types react. The trail shortens to 0.3 at once, and delayedWakeOn
        // enables it with a 2-second trail 0.2 seconds later.
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            Invoke("delayedWakeOn", .2f);
            trailRenderer1.time = .3f;
            trailRenderer2.time = .3f;
        }
    }

    public void wakeOff() {
        // The trail lengthens to 1.5 at once and is disabled 3 seconds later by delayedWakeOff.
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            Invoke("delayedWakeOff", 3f);
            trailRenderer1.time = 1.5f;
            trailRenderer2.time = 1.5f;
        }
    }

    public void delayedWakeOn() {
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            trailRenderer1.enabled = true;
            trailRenderer2.enabled = true;
            trailRenderer1.time = 2f;
            trailRenderer2.time = 2f;
        }
    }

    public void delayedWakeOff() {
        if (aircraftType == AircraftType.C172F || aircraftType == AircraftType.CL215F || aircraftType == AircraftType.DHC2F || aircraftType == AircraftType.DHC3F || aircraftType == AircraftType.DHC6F) {
            trailRenderer1.enabled = false;
            trailRenderer2.enabled = false;
            trailRenderer1.time = 2f;
            trailRenderer2.time = 2f;
        }
    }

    public void arrivedAtGate() {
        wakeOff();
        expeditingOff = false;
        // The arrival path is discarded, so aircraftPath stays null until assignTaxi sets a
        // departure path.
        aircraftPath.inactive = true;
        aircraftPath.waypointList.Clear();
        aircraftPath = null;
        aircraftLabelText.text = "UNLOADING";
        flightPhase = FlightPhase.loading;
        main.refreshPanel(gameObject);
        // Random.Range(0, 7) with ints yields 0 to 6, so unloading lasts 12 to 18 seconds, or 8 to
        // 14 at RockyMountain.
        int r = Random.Range(0, 7);
        int wait = 12 + r;
        if (GameManager.airport == Airport.RockyMountain) {
            wait -= 4;
            Invoke("readyForTaxi", wait);
        } else {
            Invoke("readyForTaxi", wait);
        }
        // Undoes assignTaxi's door handling. The gate's height script gets this aircraft's
        // gateAngle, where assignTaxi uses 0.
        gateOpen = false;
        DoorScript ds = gateList[gate - 1].transform.Find("PivotArm").GetComponent<DoorScript>();
        ds.ChangeDoorState();
        GateHeightScript ghs = gateList[gate - 1].transform.GetComponent<GateHeightScript>();
        ghs.gateAngle = gateAngle;
        ghs.ChangeDoorState();
        targetPropSpeed = 0f;
        parked = true;
        // The tanker and cargo truck for this gate move out. readyForTaxi moves them back.
        vehicleMotion = tankerList[gate-1].transform.GetComponent<VehicleMotion>();
        vehicleMotion.moveOut();
        vehicleMotion = cargoTruckList[gate-1].transform.GetComponent<VehicleMotion>();
        vehicleMotion.moveOut();
    }

    public void readyForTaxi() {
        // The green marker replaces the normal one while the aircraft waits for a taxi clearance.
        // assignTaxi and resetAircraft swap them back.
        transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = true;
        transform.Find("asde").GetComponent<MeshRenderer>().enabled = false;
        taxiAnyway = false;
        aircraftLabelText.text = "READY";
        aircraftLabel.SetActive(true);
        flightPhase = FlightPhase.requestingTaxi;
        main.refreshPanel(gameObject);
        // This gate's jeep is connected to the aircraft with its wheels turning backwards.
        jeepMotion = jeepList[gate-1].transform.GetComponent<JeepMotion>();
        jeepMotion.connectVehicle();
        jeepMotion.aircraft = this;
        jeepMotion.state = "connected";
        jeepMotion.enabled = true;
        jeepMotion.targetJeepWheelSpeed = -300f;
        vehicleMotion = tankerList[gate-1].transform.GetComponent<VehicleMotion>();
        vehicleMotion.moveBack();
        vehicleMotion = cargoTruckList[gate-1].transform.GetComponent<VehicleMotion>();
        vehicleMotion.moveBack();
        targetPropSpeed = 1440;
        sounds.transmissionQueue(voice, callsign, "request_taxi", "");
        if (showAlternateTagInfo) {
            showAlternateTagInfo = false;
            aircraftLabel.transform.Find("DataTagPanel/Image").GetComponent<Image>().canvasRenderer.SetAlpha(1f);
        }
        // Marks when the wait at the gate began.
        timeStartedWaitingAtGate = Time.time;
        // A speed setting left over from the arrival is cleared before departure.
        decelerationRate = normalDecelerationRate;
        speedAdjustment = SpeedAdjustment.normal;
    }

    public void resetAircraft() {
        // Returns the aircraft to arrival defaults. Start runs first if it never has, because
        // changeArrowDirection and the radar reference below need Start's lookups.
        transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = false;
        transform.Find("asde").GetComponent<MeshRenderer>().enabled = true;
        if (!aircraftInitialized) {
            Start();
        }
        descentSpeed = -15f;
        showAlternateTagInfo = false;
        taxiSpeed = 20;
        turnSpeed = 20;
        immediateTakeoffAssigned = false;
        aircraftRadar.SetActive(true);
        arrivalOrDeparture = ArrivalOrDeparture.arrival;
        instruction = Instruction.holdShort;
        changingRunways = false;
        pushback = false;
        parked = false;
        speed = normalSpeed;
        speedAssigned = normalSpeed;
        speedAdjustment = SpeedAdjustment.normal;
        currentYRotationSpeed = 0;
        airborne = true;
        stopForTraffic = -1;
        holdingAircraft = -1;
        givingWay = false;
        crashed = false;
        climbSpeed = 30;

        gate = 0;
        expeditingOff = false;
        turningSteeplyForRunwayChange = false;
        // Anything other than final makes the next runway assignment run its pattern-shortening
        // step.
        flightPhaseAtGoAround = FlightPhase.climbout;
        wakeOff();
        taxiAnyway = false;
        changeArrowDirection(ArrowDirection.down);

    }

    public void removeExpiredAircraft() {
        aircraftLabel.SetActive(false);
        // If this aircraft's pilot camera is live, it is switched off. When none of the three
        // airport cameras is on, toggleCameras(4) picks a view.
        if (main.aircraftWithActiveCamera != null && transform.Find("PilotCam").GetComponent<Camera>().enabled) {
            transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
            main.aircraftWithActiveCamera = null;
            if (!airportScript.cam1.enabled && !airportScript.cam2.enabled && !airportScript.cam3.enabled) {
                airportScript.toggleCameras(4);
            }
        }

        gate = 0;
        apron = 1;
        // The path is deactivated before the object is hidden and destroyed afterwards.
        if (aircraftPath != null) {
            aircraftPath.inactive = true;
            aircraftPath.waypointList.Clear();
        }
        gameObject.SetActive(false);
        aircraftScore = 1000;
        if (aircraftPath != null) {
            aircraftPath.destroyPath();
            aircraftPath = null;
        }
    }

    /// <summary>
    /// Kills the sounds.
    /// </summary>
    public void killSounds() {
        if (audioSource != null) {
            audioSource.volume = 0;
        }
    }
    /// <summary>
    /// Gets the distance of a waypoint from the aircraft.
    /// </summary>
    /// <returns>The distance of a waypoint from the aircraft.</returns>
    /// <param name="waypoint">Waypoint.</param>
    public float getDistance(Waypoint waypoint) {
        // Horizontal distance only, ignoring height. For example, offsets of 300 in x and 400 in z
        // give 500.
        float waypointX = waypoint.x - gameObject.transform.position.x;
        float waypointZ = waypoint.z - gameObject.transform.position.z;
        return Mathf.Sqrt(waypointX * waypointX + waypointZ * waypointZ);
    }

    public void toggleTag() {
        // Flips showAlternateTagInfo and hides or shows the tag's Image by setting its alpha to 0
        // or 1.
        if (showAlternateTagInfo) {
            showAlternateTagInfo = false;
            aircraftLabel.transform.Find("DataTagPanel/Image").GetComponent<Image>().canvasRenderer.SetAlpha(1f);
        } else {
            showAlternateTagInfo = true;
            aircraftLabel.transform.Find("DataTagPanel/Image").GetComponent<Image>().canvasRenderer.SetAlpha(0f);
        }
        
    }

    public void trafficJam() {
        // Only sets the flag; readyForTaxi and resetAircraft clear it.
        taxiAnyway = true;
    }

    public void drop() {
        // For fireFighter aircraft only, a particle system is spawned at the drop child, parented
        // to the aircraft, played, and destroyed 5 seconds later.
        if (fireFighter) {
            ParticleSystem ps = Instantiate(instantiatedDrop, transform.Find("drop").transform.position, transform.Find("drop").transform.rotation, gameObject.transform);
            ps.GetComponent<ParticleSystem>().Play();
            Destroy(ps.gameObject, 5f);
        }
    }
}
