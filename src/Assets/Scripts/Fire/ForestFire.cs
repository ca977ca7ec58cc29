/*
 * Simulates a forest fire as a row of forty scene objects, showing as many of them as the rounded
 * fire intensity, and spawns the firefighting aircraft for the fire game modes. Start picks an
 * initial intensity from GameManager.gameMode, fills the static fireList in inspector order and
 * schedules increaseFire once a second. Each growth tick or water drop changes the shared static
 * intensity and then calls updateFires, which clamps the value to 0–40 and toggles the objects.
 * Once intensity falls to 0.5 or below, growth is zeroed as well, so the fire stays out.
 * generateCastlegarTraffic builds five aircraft through plane1 to plane5, which must run in that
 * order because each reads back its label from aircraftLabelList at a fixed index from 30 to 34.
 */
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine;

public class ForestFire : MonoBehaviour
{
    /// <summary>
    /// Shared by every caller. Rounded, it is the number of active fire objects, and
    /// checkFireIntensityLimits keeps it between 0 and 40.
    /// </summary>
    public static float fireIntensity;
    /// <summary>
    /// Added to fireIntensity once per second by increaseFire. At 0.006 a new fire object appears
    /// roughly every 167 seconds (1 / 0.006). It stays at zero after the fire is put out, since
    /// only Start sets it again.
    /// </summary>
    public static float fireGrowthRate;
    /// <summary>
    /// Index i holds fireN with N = i + 1. Fires therefore light from fire1 upward as intensity
    /// grows and go out from the highest active one downward as it falls.
    /// </summary>
    public static List<GameObject> fireList = new List<GameObject>();
    public static bool notification_extinguished = false;
    public static bool notification_outOfControl = false;

    /// <summary>
    /// Scene references assigned in the Inspector. Their numbering decides which fire shows first.
    /// Each must be assigned, since updateFires calls SetActive on every entry.
    /// </summary>
    public GameObject fire1;
    public GameObject fire2;
    public GameObject fire3;
    public GameObject fire4;
    public GameObject fire5;

    public GameObject fire6;
    public GameObject fire7;
    public GameObject fire8;
    public GameObject fire9;
    public GameObject fire10;

    public GameObject fire11;
    public GameObject fire12;
    public GameObject fire13;
    public GameObject fire14;
    public GameObject fire15;

    public GameObject fire16;
    public GameObject fire17;
    public GameObject fire18;
    public GameObject fire19;
    public GameObject fire20;

    public GameObject fire21;
    public GameObject fire22;
    public GameObject fire23;
    public GameObject fire24;
    public GameObject fire25;

    public GameObject fire26;
    public GameObject fire27;
    public GameObject fire28;
    public GameObject fire29;
    public GameObject fire30;

    public GameObject fire31;
    public GameObject fire32;
    public GameObject fire33;
    public GameObject fire34;
    public GameObject fire35;

    public GameObject fire36;
    public GameObject fire37;
    public GameObject fire38;
    public GameObject fire39;
    public GameObject fire40;

    /// <summary>
    /// Runs once when the component starts. An intensity of 15 lights fire1 to fire15 at once,
    /// while 39.7 rounds to 40 and lights all of them.
    /// </summary>
    void Start()
    {
        if (GameManager.gameMode == GameMode.fire)
        {
            fireIntensity = 15;
        }
        else if (GameManager.gameMode == GameMode.largeFire)
        {
            fireIntensity = 39.7f;
        }
        else
        {
            // In any other mode the first tick raises intensity only to 0.006.
            // checkFireIntensityLimits then resets it to 0 along with the growth rate, so no fire
            // ever appears.
            fireIntensity = 0;
        }
        fireGrowthRate = 0.006f;
        // The array size must match the count of fire fields. This order fixes the order of
        // fireList.
        GameObject[] tempFireArray = new GameObject[40] {
        fire1, fire2, fire3, fire4, fire5,
        fire6, fire7, fire8, fire9, fire10,
        fire11, fire12, fire13, fire14, fire15,
        fire16, fire17, fire18, fire19, fire20,
        fire21, fire22, fire23, fire24, fire25,
        fire26, fire27, fire28, fire29, fire30,
        fire31, fire32, fire33, fire34, fire35,
        fire36, fire37, fire38, fire39, fire40
        };
        // AddRange appends the 40 references after any entries already in the static list.
        fireList.AddRange(tempFireArray);

        // The first call happens at time 0 and then repeats every second. The method is looked up
        // by its name string, so the string must match increaseFire exactly.
        InvokeRepeating("increaseFire", 0f, 1f);
    }

    /// <summary>
    /// Called once per second by the schedule set in Start. Growth is a fixed step per tick and
    /// does not depend on the current size of the fire.
    /// </summary>
    public void increaseFire()
    {
        fireIntensity += fireGrowthRate;
        updateFires();
    }

    /// <summary>
    /// Handles one water drop: it lowers intensity by 1, or by 2 for a DC10, and then refreshes the
    /// objects. For example, 15.3 after a DC10 drop becomes 13.3, which rounds to 13 active fires.
    /// A value of 1.2 after any drop falls to 0.2 or below, which clamps to 0 and stops growth.
    /// </summary>
    public static void decreaseFire(AircraftType type)
    {
        fireIntensity--;
        if(type == AircraftType.DC10)
        {
            fireIntensity -= 1; // in game terms, DC-10 does twice as much water drop
        }
        updateFires();
    }

    /// <summary>
    /// Clamps first so the loop never sees a value outside 0–40. It then activates index i only
    /// while i is below Mathf.Round(fireIntensity). For example, 7.4 rounds to 7, leaving indices
    /// 0–6 (fire1–fire7) active and 7–39 inactive.
    /// </summary>
    public static void updateFires()
    {
        checkFireIntensityLimits();
        for (int i = 0; i < fireList.Count; i++)
        {
            // Mathf.Round sends an exact .5 to the even integer, so 6.5 shows 6 fires and 7.5
            // shows 8.
            if (i >= Mathf.Round(fireIntensity))
            {
                fireList[i].SetActive(false);
            }
            else
            {
                fireList[i].SetActive(true);
            }
        }
    }

    /// <summary>
    /// The upper cap of 40 equals the number of fire objects. Anything at or below 0.5 counts as
    /// extinguished: intensity and growth both go to 0, so later increaseFire ticks add nothing.
    /// Values above 0.5 and up to 40 pass through unchanged.
    /// </summary>
    public static void checkFireIntensityLimits()
    {
        if (fireIntensity > 40)
        {
            fireIntensity = 40;
        }
        if (fireIntensity <= 0.5)
        {
            fireIntensity = 0;
            fireGrowthRate = 0;
        }
    }

    /// <summary>
    /// Spawns the five firefighting aircraft, but only in the fire and largeFire modes. Order
    /// matters: plane1 to plane5 read label indexes 30 to 34. Those indexes match the labels the
    /// methods create only if aircraftLabelList holds exactly 30 entries before plane1 runs and
    /// each call adds one.
    /// </summary>
    public static void generateCastlegarTraffic(KingstonJamaica airportScript)
    {
        if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
        {
            plane1(airportScript);
            plane2(airportScript);
            plane3(airportScript);
            plane4(airportScript);
            plane5(airportScript);
        }
    }

    /// <summary>
    /// Builds a firefighting aircraft parked at gate 6 on apron 2, ready to request taxi. It
    /// instantiates the prefab at a fixed spawn point and registers the aircraft and its data tag
    /// with airportScript. It also hands over the shared gate and vehicle lists, then moves the
    /// aircraft to its gate and sets the state fields the aircraft script reads.
    /// </summary>
    public static void plane1(KingstonJamaica airportScript) // CL-215 LEFT
    {
        GameObject acPrefab;
        Vector3 acInstantiatePosition;
        Quaternion acInstantiateRotation;
        acPrefab = airportScript.CL215L;
        // Temporary spawn point and rotation. The gate position and heading set further down
        // replace both for the aircraft.
        acInstantiatePosition = new Vector3(6643, 400f, 2660);
        acInstantiateRotation = Quaternion.Euler(350, 350, 0f);
        GameObject ac = GameObject.Instantiate(acPrefab, acInstantiatePosition, acInstantiateRotation);
        airportScript.aircraftList.Add(ac);
        ac.transform.parent = airportScript.aircraftParent.transform; // need this
        GameObject pilotCam = ac.transform.Find("PilotCam").gameObject;
        Camera pilotCamera = pilotCam.GetComponent<Camera>();
        // Each aircraft carries its own pilot camera, which starts disabled here.
        pilotCamera.enabled = false;
        Aircraft aircraftScript = ac.GetComponent<Aircraft>();
        aircraftScript.fireFighter = true;
        // arrayPos 30 pairs with aircraftLabelList[30], which is read back further down.
        aircraftScript.arrayPos = 30;
        aircraftScript.airportScript = airportScript; // need this
        airportScript.aircraftScriptList.Add(aircraftScript); // need this
        aircraftScript.gateList = airportScript.gateList; // need this
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.CL215L;
        aircraftScript.airline = "FIF";
        // Runs only after aircraftType and airline are assigned, so it receives both through
        // aircraftScript.
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        // Datatag
        GameObject dataTag = GameObject.Instantiate(airportScript.acLabel, acInstantiatePosition, acInstantiateRotation); // need this
        airportScript.aircraftLabelList.Add(dataTag);
        dataTag.transform.SetParent(airportScript.aircraftParent.transform); // need this
        Text dataTagText = dataTag.transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        // Placeholder text. It is replaced with READY once aircraftLabelText is looked up below.
        dataTagText.text = "ARR\nRWY 30";

        
        aircraftScript.aircraftLabel = dataTag; // need this
        aircraftScript.baseSoundVolume = 0f;
        // The propeller target stays at 0 during setup and is raised to 1440 at the end of the
        // method.
        aircraftScript.targetPropSpeed = 0f;
        // Get rid of radar
        GameObject radar = aircraftScript.transform.Find("radar").gameObject;
        radar.SetActive(false);
        aircraftScript.gate = 6;
        aircraftScript.apron = 2;
        // Marks gate 6 occupied in the shared GateManager so that it agrees with
        // aircraftScript.gate.
        GateManager.gate6.taken = true;
        // The raw gate coordinates (1025.3, -2335) go through AdjustPositionByAngle with the
        // aircraft type and angle 90 before use. y is 0 so the aircraft sits on the ground, and
        // the heading of 90 set below matches the yaw set here.
        ac.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1025.3f, aircraftScript.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-2335f, aircraftScript.aircraftType, 90));
        ac.transform.rotation = Quaternion.Euler(359.9f, 90, 0);
        aircraftScript.speed = aircraftScript.speedAssigned = 0; // need this
        aircraftScript.heading = aircraftScript.headingAssigned = 90; // need this
        aircraftScript.flightPhase = FlightPhase.requestingTaxi; // put this to READY so that its not considered for gate assignment
        aircraftScript.airborne = false; // need this
        // Starts the gate waiting time at the moment of spawning.
        aircraftScript.timeStartedWaitingAtGate = Time.time;
        MeshRenderer asdeGreen = aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>();
        // For this parked, ready aircraft asdeGreen is shown and asde hidden; plane4 and plane5,
        // which start taxiing, do the reverse.
        asdeGreen.enabled = true;
        MeshRenderer asde = aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>();
        asde.enabled = false;
        // Re-reads the label by index 30 instead of keeping dataTag. The two are the same object
        // only when the list held 30 entries before the Add above.
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[30];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[30].transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        aircraftScript.aircraftLabelText.text = "READY";
        aircraftScript.targetPropSpeed = 1440f;
        // Only the alwaysOn setting shows the label here. In other settings its active state is
        // left as the prefab had it.
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            aircraftScript.aircraftLabel.SetActive(true);
        }
    }

    /// <summary>
    /// Same setup as plane1 but with the BER2 prefab, arrayPos and label index 31, and gate 7. Gate
    /// 7's z coordinate of -2478.4 places it 143.4 units from gate 6 along the same x of 1025.3.
    /// </summary>
    public static void plane2(KingstonJamaica airportScript)
    {
        GameObject acPrefab;
        Vector3 acInstantiatePosition;
        Quaternion acInstantiateRotation;
        acPrefab = airportScript.BER2;
        acInstantiatePosition = new Vector3(6643, 400f, 2660);
        acInstantiateRotation = Quaternion.Euler(350, 350, 0f);
        GameObject ac = GameObject.Instantiate(acPrefab, acInstantiatePosition, acInstantiateRotation);
        airportScript.aircraftList.Add(ac);
        ac.transform.parent = airportScript.aircraftParent.transform; // need this
        GameObject pilotCam = ac.transform.Find("PilotCam").gameObject;
        Camera pilotCamera = pilotCam.GetComponent<Camera>();
        pilotCamera.enabled = false;
        Aircraft aircraftScript = ac.GetComponent<Aircraft>();
        aircraftScript.fireFighter = true;
        aircraftScript.arrayPos = 31;
        aircraftScript.airportScript = airportScript; // need this
        airportScript.aircraftScriptList.Add(aircraftScript); // need this
        aircraftScript.gateList = airportScript.gateList; // need this
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.BER2;
        aircraftScript.airline = "FIF";
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        // Datatag
        GameObject dataTag = GameObject.Instantiate(airportScript.acLabel, acInstantiatePosition, acInstantiateRotation); // need this
        airportScript.aircraftLabelList.Add(dataTag);
        dataTag.transform.SetParent(airportScript.aircraftParent.transform); // need this
        Text dataTagText = dataTag.transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        dataTagText.text = "ARR\nRWY 30";

        
        aircraftScript.aircraftLabel = dataTag; // need this
        aircraftScript.baseSoundVolume = 0f;
        aircraftScript.targetPropSpeed = 0f;
        // Get rid of radar
        GameObject radar = aircraftScript.transform.Find("radar").gameObject;
        radar.SetActive(false);
        aircraftScript.gate = 7;
        aircraftScript.apron = 2;
        // Gate 7 is marked taken here, matching the aircraftScript.gate value just above.
        GateManager.gate7.taken = true;
        ac.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1025.3f, aircraftScript.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-2478.4f, aircraftScript.aircraftType, 90));
        ac.transform.rotation = Quaternion.Euler(359.9f, 90, 0);
        aircraftScript.speed = aircraftScript.speedAssigned = 0; // need this
        aircraftScript.heading = aircraftScript.headingAssigned = 90; // need this
        aircraftScript.flightPhase = FlightPhase.requestingTaxi; // put this to READY so that its not considered for gate assignment
        aircraftScript.airborne = false; // need this
        aircraftScript.timeStartedWaitingAtGate = Time.time;
        MeshRenderer asdeGreen = aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>();
        asdeGreen.enabled = true;
        MeshRenderer asde = aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>();
        asde.enabled = false;
        // Index 31 must equal arrayPos. Changing one without the other attaches another aircraft's
        // label.
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[31];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[31].transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        aircraftScript.aircraftLabelText.text = "READY";
        aircraftScript.targetPropSpeed = 1440f;
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            aircraftScript.aircraftLabel.SetActive(true);
        }
    }

    /// <summary>
    /// Same as plane1 with the DC6 prefab, index 32 and gate 8 at z -2644, which is 165.6 units
    /// past gate 7.
    /// </summary>
    public static void plane3(KingstonJamaica airportScript) // DC6
    {
        GameObject acPrefab;
        Vector3 acInstantiatePosition;
        Quaternion acInstantiateRotation;
        acPrefab = airportScript.DC6;
        acInstantiatePosition = new Vector3(6643, 400f, 2660);
        acInstantiateRotation = Quaternion.Euler(350, 350, 0f);
        GameObject ac = GameObject.Instantiate(acPrefab, acInstantiatePosition, acInstantiateRotation);
        airportScript.aircraftList.Add(ac);
        ac.transform.parent = airportScript.aircraftParent.transform; // need this
        GameObject pilotCam = ac.transform.Find("PilotCam").gameObject;
        Camera pilotCamera = pilotCam.GetComponent<Camera>();
        pilotCamera.enabled = false;
        Aircraft aircraftScript = ac.GetComponent<Aircraft>();
        aircraftScript.fireFighter = true;
        aircraftScript.arrayPos = 32;
        aircraftScript.airportScript = airportScript; // need this
        airportScript.aircraftScriptList.Add(aircraftScript); // need this
        aircraftScript.gateList = airportScript.gateList; // need this
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.DC6;
        aircraftScript.airline = "FIF";
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        // Datatag
        GameObject dataTag = GameObject.Instantiate(airportScript.acLabel, acInstantiatePosition, acInstantiateRotation); // need this
        airportScript.aircraftLabelList.Add(dataTag);
        dataTag.transform.SetParent(airportScript.aircraftParent.transform); // need this
        Text dataTagText = dataTag.transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        dataTagText.text = "ARR\nRWY 30";

        
        aircraftScript.aircraftLabel = dataTag; // need this
        aircraftScript.baseSoundVolume = 0f;
        aircraftScript.targetPropSpeed = 0f;
        // Get rid of radar
        GameObject radar = aircraftScript.transform.Find("radar").gameObject;
        radar.SetActive(false);
        aircraftScript.gate = 8;
        aircraftScript.apron = 2;
        // Gate 8 is marked taken to agree with aircraftScript.gate set just above.
        GateManager.gate8.taken = true;
        ac.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1025.3f, aircraftScript.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-2644f, aircraftScript.aircraftType, 90));
        ac.transform.rotation = Quaternion.Euler(359.9f, 90, 0);
        aircraftScript.speed = aircraftScript.speedAssigned = 0; // need this
        aircraftScript.heading = aircraftScript.headingAssigned = 90; // need this
        aircraftScript.flightPhase = FlightPhase.requestingTaxi; // put this to READY so that its not considered for gate assignment
        aircraftScript.airborne = false; // need this
        aircraftScript.timeStartedWaitingAtGate = Time.time;
        MeshRenderer asdeGreen = aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>();
        asdeGreen.enabled = true;
        MeshRenderer asde = aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>();
        asde.enabled = false;
        // Index 32 pairs with arrayPos 32, so the two must change together.
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[32];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[32].transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        aircraftScript.aircraftLabelText.text = "READY";
        aircraftScript.targetPropSpeed = 1440f;
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            aircraftScript.aircraftLabel.SetActive(true);
        }
    }

    /// <summary>
    /// Builds a DC6 that starts out taxiing and holding short instead of parked. It gets a
    /// departure path chosen by GameManager.trafficPattern and starts moving at taxiSpeed under a
    /// holdShort instruction.
    /// </summary>
    public static void plane4(KingstonJamaica airportScript) // DC6 - 34F hold short
    {
        GameObject acPrefab;
        Vector3 acInstantiatePosition;
        Quaternion acInstantiateRotation;
        acPrefab = airportScript.DC6;
        acInstantiatePosition = new Vector3(6643, 400f, 2660);
        acInstantiateRotation = Quaternion.Euler(350, 350, 0f);
        GameObject ac = GameObject.Instantiate(acPrefab, acInstantiatePosition, acInstantiateRotation);
        airportScript.aircraftList.Add(ac);
        ac.transform.parent = airportScript.aircraftParent.transform; // need this
        GameObject pilotCam = ac.transform.Find("PilotCam").gameObject;
        Camera pilotCamera = pilotCam.GetComponent<Camera>();
        pilotCamera.enabled = false;
        Aircraft aircraftScript = ac.GetComponent<Aircraft>();
        aircraftScript.fireFighter = true;
        aircraftScript.arrayPos = 33;
        aircraftScript.airportScript = airportScript; // need this
        airportScript.aircraftScriptList.Add(aircraftScript); // need this
        aircraftScript.gateList = airportScript.gateList; // need this
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.DC6;
        aircraftScript.airline = "FIF";
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        // Datatag
        GameObject dataTag = GameObject.Instantiate(airportScript.acLabel, acInstantiatePosition, acInstantiateRotation); // need this
        airportScript.aircraftLabelList.Add(dataTag);
        dataTag.transform.SetParent(airportScript.aircraftParent.transform); // need this
        Text dataTagText = dataTag.transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        dataTagText.text = "ARR\nRWY 30";

        
        aircraftScript.aircraftLabel = dataTag; // need this
        aircraftScript.baseSoundVolume = 0f;
        aircraftScript.targetPropSpeed = 0f;
        // Get rid of radar
        GameObject radar = aircraftScript.transform.Find("radar").gameObject;
        radar.SetActive(false);
        // No GateManager gate is marked taken for this aircraft, unlike plane1 to plane3.
        aircraftScript.gate = 0;
        aircraftScript.apron = 2;
        // The preferred pattern places it at (1155, -2858) facing 180 on the 34 departure path.
        // The other pattern places it at (1142, -923) facing 360 on the 16 path. Position,
        // rotation, heading and path must agree within each branch.
        if(GameManager.trafficPattern == GameManager.TrafficPattern.preferred)
        {
            ac.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1155, aircraftScript.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-2858, aircraftScript.aircraftType, 90));
            ac.transform.rotation = Quaternion.Euler(359.9f, 180, 0);
            aircraftScript.heading = aircraftScript.headingAssigned = 180; // need this
            // waypointList must already hold entries by the time AddComponent returns. Otherwise
            // the RemoveAt below throws ArgumentOutOfRangeException.
            aircraftScript.aircraftPath = aircraftScript.gameObject.AddComponent<Path_CG_Dep_34_F>();

            // Remove waypoint P
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
        }
        else
        {
            ac.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1142, aircraftScript.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-923, aircraftScript.aircraftType, 90));
            ac.transform.rotation = Quaternion.Euler(359.9f, 360, 0);
            aircraftScript.heading = aircraftScript.headingAssigned = 360; // need this
            aircraftScript.aircraftPath = aircraftScript.gameObject.AddComponent<Path_CG_Dep_16_F>();

            // Remove waypoint N until waypoint K
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            // Four removals at index 0 drop the first four waypoints in order. The 16 path
            // therefore needs at least four entries, and the aircraft follows whatever remains.
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
        }
        // taxiOut replaces plane1's requestingTaxi, matching the nonzero taxi speed set below.
        aircraftScript.flightPhase = FlightPhase.taxiOut; // need this
        aircraftScript.airborne = false; // need this
        aircraftScript.timeStartedWaitingAtGate = Time.time;

        MeshRenderer asdeGreen = aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>();
        asdeGreen.enabled = false;
        MeshRenderer asde = aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>();
        asde.enabled = true;
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[33];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[33].transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        aircraftScript.aircraftLabelText.text = "READY"; // pilot-initiated; need this
        aircraftScript.targetPropSpeed = 1440f;

        // Unlike the parked aircraft, speed and speedAssigned start at taxiSpeed, which is read
        // after setAircraftProperties has run above.
        aircraftScript.speed = aircraftScript.speedAssigned = aircraftScript.taxiSpeed;

        aircraftScript.parked = false;
        // Together with taxiOut and a moving speed, this sets the aircraft taxiing along its
        // trimmed path under a hold-short instruction.
        aircraftScript.instruction = Instruction.holdShort;
        // clickOn hides the label and alwaysOn shows it; any other setting leaves it unchanged.
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn)
        {
            aircraftScript.aircraftLabel.SetActive(false);
        }
        aircraftScript.pushback = false; // pilot-initiated
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            aircraftScript.aircraftLabel.SetActive(true);
        }
    }

    /// <summary>
    /// Same as plane4 but with the DC10 prefab and arrayPos and label index 34. Its start point is
    /// offset from plane4's by 108 units on the preferred path (z -2750 against -2858) and by 127
    /// units on the other (z -1050 against -923). This is the aircraft whose drops count double in
    /// decreaseFire.
    /// </summary>
    public static void plane5(KingstonJamaica airportScript)
    {
        GameObject acPrefab;
        Vector3 acInstantiatePosition;
        Quaternion acInstantiateRotation;
        acPrefab = airportScript.DC10;
        acInstantiatePosition = new Vector3(6643, 400f, 2660);
        acInstantiateRotation = Quaternion.Euler(350, 350, 0f);
        GameObject ac = GameObject.Instantiate(acPrefab, acInstantiatePosition, acInstantiateRotation);
        airportScript.aircraftList.Add(ac);
        ac.transform.parent = airportScript.aircraftParent.transform; // need this
        GameObject pilotCam = ac.transform.Find("PilotCam").gameObject;
        Camera pilotCamera = pilotCam.GetComponent<Camera>();
        pilotCamera.enabled = false;
        Aircraft aircraftScript = ac.GetComponent<Aircraft>();
        aircraftScript.fireFighter = true;
        aircraftScript.arrayPos = 34;
        aircraftScript.airportScript = airportScript; // need this
        airportScript.aircraftScriptList.Add(aircraftScript); // need this
        aircraftScript.gateList = airportScript.gateList; // need this
        aircraftScript.jeepList = airportScript.jeepList;
        aircraftScript.tankerList = airportScript.tankerList;
        aircraftScript.cargoTruckList = airportScript.cargoTruckList;
        aircraftScript.aircraftType = AircraftType.DC10;
        aircraftScript.airline = "FIF";
        SetAircraftProperties.setAircraftProperties(aircraftScript);

        // Datatag
        GameObject dataTag = GameObject.Instantiate(airportScript.acLabel, acInstantiatePosition, acInstantiateRotation); // need this
        airportScript.aircraftLabelList.Add(dataTag);
        dataTag.transform.SetParent(airportScript.aircraftParent.transform); // need this
        Text dataTagText = dataTag.transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        dataTagText.text = "ARR\nRWY 30";

        
        aircraftScript.aircraftLabel = dataTag; // need this
        aircraftScript.baseSoundVolume = 0f;
        aircraftScript.targetPropSpeed = 0f;
        // Get rid of radar
        GameObject radar = aircraftScript.transform.Find("radar").gameObject;
        radar.SetActive(false);
        // Like plane4, it takes no GateManager gate.
        aircraftScript.gate = 0;
        aircraftScript.apron = 2;
        if (GameManager.trafficPattern == GameManager.TrafficPattern.preferred)
        {
            ac.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1155, aircraftScript.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-2750, aircraftScript.aircraftType, 90));
            ac.transform.rotation = Quaternion.Euler(359.9f, 180, 0);
            aircraftScript.heading = aircraftScript.headingAssigned = 180; // need this
            aircraftScript.aircraftPath = aircraftScript.gameObject.AddComponent<Path_CG_Dep_34_F>();

            // Remove waypoint P
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
        }
        else
        {
            ac.transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1142, aircraftScript.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-1050, aircraftScript.aircraftType, 90));
            ac.transform.rotation = Quaternion.Euler(359.9f, 360, 0);
            aircraftScript.heading = aircraftScript.headingAssigned = 360; // need this
            aircraftScript.aircraftPath = aircraftScript.gameObject.AddComponent<Path_CG_Dep_16_F>();

            // Remove waypoint N until waypoint K
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
            aircraftScript.aircraftPath.waypointList.RemoveAt(0);
        }
        aircraftScript.flightPhase = FlightPhase.taxiOut; // need this
        aircraftScript.airborne = false; // need this
        aircraftScript.timeStartedWaitingAtGate = Time.time;

        MeshRenderer asdeGreen = aircraftScript.transform.Find("asdeGreen").GetComponent<MeshRenderer>();
        asdeGreen.enabled = false;
        MeshRenderer asde = aircraftScript.transform.Find("asde").GetComponent<MeshRenderer>();
        asde.enabled = true;
        // Index 34 must match arrayPos 34, the last of the five slots that
        // generateCastlegarTraffic fills.
        aircraftScript.aircraftLabel = airportScript.aircraftLabelList[34];
        aircraftScript.aircraftLabelText = airportScript.aircraftLabelList[34].transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
        aircraftScript.aircraftLabelText.text = "READY"; // pilot-initiated; need this
        aircraftScript.targetPropSpeed = 1440f;

        // Starts at taxiSpeed together with the taxiOut phase set above, the same as plane4.
        aircraftScript.speed = aircraftScript.speedAssigned = aircraftScript.taxiSpeed;

        aircraftScript.parked = false;
        aircraftScript.instruction = Instruction.holdShort;
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.clickOn)
        {
            aircraftScript.aircraftLabel.SetActive(false);
        }
        aircraftScript.pushback = false; // pilot-initiated
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            aircraftScript.aircraftLabel.SetActive(true);
        }
    }
}
