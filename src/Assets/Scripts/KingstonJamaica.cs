using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


/// <summary>
/// Expects a single instance per scene. Start registers it as GameManager.activeAirport and
/// main.activeAirport, and every pooled Aircraft receives it as airportScript, so calls such as
/// adjustScore, adjustLandings and createReplayCrash reach this object from the aircraft
/// themselves.
/// </summary>
public class KingstonJamaica : AirportScript
{
    //--------------------------------------------------------------------------------
    public static KingstonJamaica kingstonJamaica = null;

    /// <summary>
    /// One-shot latches for the time-trial countdown messages. updateTimeElapsedCounter sets each
    /// one the first time elapsed time passes 300, 600 or 780 seconds, so each message appears once
    /// instead of on every later tick.
    /// </summary>
    public bool twoMinutesLeftNotification = false;
    public bool fiveMinutesLeftNotification = false;
    public bool tenMinutesLeftNotification = false;
    /// <summary>
    /// openQuitPopup shows this text and hides the submit button in the fire modes while the fire
    /// is still burning. closeQuitPopup and the end of Start put both back, so the quit popup
    /// offers normal submitting.
    /// </summary>
    public GameObject GameOver_CannotSubmit_CastlegarText;
    public GameObject GameOver_SubmitButton;

    /// <summary>
    /// Start picks this up from a ForestFire component on this same GameObject when one exists. The
    /// quit paths destroy it only when the airport is Castlegar.
    /// </summary>
    public ForestFire forestFire;
    public GameObject trafficRateDisplay;
    public GameObject counterCanvas;
    public Text trafficRateValueText;
    /// <summary>
    /// Flips on every createReplayCrash call, so the two aircraft of a replayed crash use alternate
    /// explosion and debris slots, and only one call of each pair plays the explosion sound.
    /// </summary>
    public bool toggleReplayExplosionAndDebrisObjects = false;
    /// <summary>
    /// collisionCheck sets these to the two aircraft of the latest airspace crash, alongside their
    /// crashed flags.
    /// </summary>
    public Aircraft crashedAircraftScriptA;
    public Aircraft crashedAircraftScriptB;
    public Image sanityImage;
    /// <summary>
    /// Start fills this with GetComponents, so the order is the component order on this GameObject.
    /// Start writes volumes to indexes 0 to 3, so at least four AudioSource components are needed
    /// or the array access throws.
    /// </summary>
    public AudioSource[] audioSources;
    public GameObject radarOverlayDisplays;
    public AchievementNotification achievementNotification;
    public GameObject towerCab;                     // TowerCab Control Room camera object
    public GameObject towerCam;                     // Control Tower camera
    public GameObject thresholdCam;                 // Threshold camera
    public GameObject skyCam;                       // Overhead camera
    /// <summary>
    /// Start looks up radarCam and ASDECam again by path, replacing whatever was assigned in the
    /// Inspector.
    /// </summary>
    public GameObject radarCam;                     // Radar camera
    public GameObject ASDECam;                      // ASDE camera
    /// <summary>
    /// Both groups are set to alpha 0 when a game-over popup opens. Fade raises gameOverCanvas step
    /// by step and sets gameOverInternalCanvas to 1 only at the end.
    /// </summary>
    public CanvasGroup gameOverCanvas;
    public CanvasGroup gameOverInternalCanvas;
    /// <summary>
    /// endGameDueCrash or endGameDueSuccess fill these per game mode and copy them into
    /// gameOverTitleText and gameOverFeedbackText. A mode without a case keeps whatever text an
    /// earlier call left.
    /// </summary>
    private string gameOverTitle;
    private string gameOverFeedback;
    public Text gameOverTitleText;
    public Text gameOverFeedbackText;
    public Text counterLabelText;
    public Text counterValueText;
    public GameObject settings;
    public GameObject popupPause;
    public GameObject popupQuit;
    /// <summary>
    /// Its activeSelf is the guard that stops endGameDueCrash and endGameDueSuccess from running
    /// their setup twice.
    /// </summary>
    public GameObject popupGameOver;

    /// <summary>
    /// Start copies the nine gate, jeep, tanker and cargo truck fields in numeric order into
    /// gateList, jeepList, tankerList and cargoTruckList, so gate N sits at index N-1.
    /// createGatedPlanes relies on that when it uses gate - 1 to reach a gate and its jeep.
    /// </summary>
    public GameObject gate1;
    public GameObject gate2;
    public GameObject gate3;
    public GameObject gate4;
    public GameObject gate5;
    public GameObject gate6;
    public GameObject gate7;
    public GameObject gate8;
    public GameObject gate9;

    public GameObject jeep1;
    public GameObject jeep2;
    public GameObject jeep3;
    public GameObject jeep4;
    public GameObject jeep5;
    public GameObject jeep6;
    public GameObject jeep7;
    public GameObject jeep8;
    public GameObject jeep9;

    public GameObject tanker1;
    public GameObject tanker2;
    public GameObject tanker3;
    public GameObject tanker4;
    public GameObject tanker5;
    public GameObject tanker6;
    public GameObject tanker7;
    public GameObject tanker8;
    public GameObject tanker9;

    public GameObject cargoTruck1;
    public GameObject cargoTruck2;
    public GameObject cargoTruck3;
    public GameObject cargoTruck4;
    public GameObject cargoTruck5;
    public GameObject cargoTruck6;
    public GameObject cargoTruck7;
    public GameObject cargoTruck8;
    public GameObject cargoTruck9;
    public Main main;
    public GameObject activePlane;

    /// <summary>
    /// These hold the latest instances spawned by createCrash or createReplayCrash. endGameDueCrash
    /// destroys the debris held here before its timed destroy runs out.
    /// </summary>
    public GameObject explosion1;
    public GameObject explosion2;
    public GameObject explosion;
    public GameObject debris1;
    public GameObject debris2;
    /// <summary>
    /// These are the debris prefabs that createCrash and createReplayCrash choose per AircraftType.
    /// debris320 is also the fallback for any type without a case there.
    /// </summary>
    public GameObject debris320;
    public GameObject debris747;
    public GameObject debris757;
    public GameObject debris767;
    public GameObject debrisDH8;
    public GameObject debris_floater;
    private float popupX, popupY;
    public static int aircraftCounter = 0;
    /// <summary>
    /// Prefabs for the aircraft pool. Start picks among them with a random number per airport, and
    /// several are listed under two numbers so they are drawn twice as often.
    /// </summary>
    public GameObject Original747;
    public GameObject Red747;

    public GameObject Arc757;
    public GameObject Peak757;
    public GameObject Revolven757;
    public GameObject blueDH8;
    public GameObject redDH8;
    public GameObject Original767;
    public GameObject BlueStar767;
    public GameObject SlamJet767;
    public GameObject OriginalA320;
    public GameObject redA320;
    public GameObject B787a;
    public GameObject B787b;
    public GameObject A380a;
    public GameObject A380b;
    public GameObject A380c;

    // new Castlegar aircraft
    public GameObject C172F;
    public GameObject DHC6F;
    public GameObject DHC2F;
    public GameObject CL215F;
    public GameObject DHC3F;
    public GameObject DH8C;
    public GameObject DH8C2;
    public GameObject Concorde;

    public GameObject DC10;
    public GameObject DC6;
    public GameObject B737;
    public GameObject B737max;
    public GameObject GLF4;
    public GameObject SW4;
    public GameObject BER2;
    public GameObject CL215L;
    public GameObject MD80a;
    public GameObject MD80b;
    public GameObject MD11a;
    public GameObject MD11b;
    public GameObject B777a;

    /// <summary>
    /// Prefab for each aircraft's data tag. Start instantiates one per pooled aircraft and expects
    /// DataTagPanel and DataTagPanel/SuperText children in it.
    /// </summary>
    public GameObject acLabel;
    public enum Path
    {
        Arrival_30
    }

    private clickScript myClickScript;

    Sounds sounds;
    /// <summary>
    /// Start finds this by name and makes it the parent of every pooled aircraft and label.
    /// </summary>
    public GameObject aircraftParent;
    public GameObject radarScreens;
    private List<Aircraft> sortedAircraftLabelRectTrans = new List<Aircraft>();
    private List<Aircraft> activeAircraftScriptList = new List<Aircraft>();
    /// <summary>
    /// Public list instances that Start hands to every Aircraft. Each aircraft holds a reference to
    /// these same lists, not a copy.
    /// </summary>
    public List<GameObject> gateList = new List<GameObject>();
    public List<GameObject> tankerList = new List<GameObject>();
    public List<GameObject> cargoTruckList = new List<GameObject>();
    public bool showPopup = true;
    /// <summary>
    /// Size of the aircraft pool. Start creates exactly this many, and instantiateAnAircraft and
    /// createGatedPlanes scan only this many. Once every entry is active, no further aircraft
    /// appear until one is deactivated, and gate aircraft placed in Start use up slots too.
    /// </summary>
    private int numPlanes = 30;
    private Text cameraToggleButtonText;
    /// <summary>
    /// Speed limit for the taxiway branch of collisionCheck. A close pair where both are at or
    /// below 40 gets a give-way hold; a close pair where either is faster is handled as an airspace
    /// conflict.
    /// </summary>
    float conflictSpeed = 40f;
    /// <summary>
    /// Largest altitude difference, in world units, at which a close airborne pair counts as a
    /// crash in collisionCheck.
    /// </summary>
    float verticalConflictDistance = 25f;
    private int collisionCheckCounter;
    /// <summary>
    /// Scratch values shared by collisionCheck and createCrash. createCrash reads aircraftScriptA/B
    /// and aircraftGameObjectA/B as collisionCheck left them for the pair it was examining, so it
    /// must run before those fields are reassigned.
    /// </summary>
    private float xDist, yDist, separation, conflictDistance;
    private float dX, dZ, bearingA, bearingB, relativeBearingA, relativeBearingB, positiveRelativeBearingA, positiveRelativeBearingB;
    private GameObject aircraftGameObjectA, aircraftGameObjectB;
    private Aircraft aircraftScriptA, aircraftScriptB;
    public Slider cameraSlider;
    public Slider sanitySlider;
    public Text scoreText;
    public Text landingsText;
    public Text takeoffsText;
    public Text mishapsText;
    public Text timeElapsedText;
    /// <summary>
    /// Number of one-second ticks instantiateAnAircraft waits before the next arrival. It starts at
    /// 1 so the first tick spawns an aircraft, and NonSerialized keeps the Inspector from supplying
    /// a value.
    /// </summary>
    [System.NonSerialized] public float currentRandomInstantiateNumber = 1f;
    private GameObject radar;
    /// <summary>
    /// Ticks counted since the last arrival. It is compared for equality with
    /// currentRandomInstantiateNumber and reset to 0 on a match.
    /// </summary>
    [System.NonSerialized] public float aircraftInstantiateCounter;
    public GameObject pauseButton;
    public GameObject playButton;
    /// <summary>
    /// checkNumPlanesWaiting builds this when the fire goes out, and endGameDueSuccess later reads
    /// it as the feedback text for the two fire modes.
    /// </summary>
    private string fireCompletionTempString;

    //--------------------------------------------------------------------------------
    public override void playFunction()
    {
        // Resumes play unless the settings panel is open. Because of this guard, closeSettings
        // must hide the panel before its unpause takes effect.
        if (settings.activeSelf)
        {
            return;
        }
        pauseButton.SetActive(true);
        playButton.SetActive(false);
        main.pauseState = false;
        // Time.timeScale is global across scenes and objects, so this resumes
        // Time.deltaTime-driven motion and scaled WaitForSeconds delays for the whole game, not
        // only this airport.
        Time.timeScale = 1f;
    }

    /// <summary>
    /// Freezes the game by setting Time.timeScale to 0, which makes Time.deltaTime 0 and stalls
    /// scaled waits. pauseState tells Main that play is paused.
    /// </summary>
    public override void pauseFunction()
    {
        pauseButton.SetActive(false);
        playButton.SetActive(true);
        main.pauseState = true;
        Time.timeScale = 0f;
    }

    /// <summary>
    /// Pauses, shows the settings panel, marks the settings window as active for Main, and hides
    /// all data tags.
    /// </summary>
    public override void openSettings()
    {
        pauseFunction();
        settings.SetActive(true);
        main.settingsWindowActive = true;
        pauseButton.SetActive(false);
        playButton.SetActive(true);
        hideTags();
        // In building-traffic and time-trial modes the game sets GameManager.busyness itself (in
        // takeActionForGameMode and UpdateTest). For those modes the traffic-rate control is moved
        // to x = -1284, off to the left of the screen.
        if (GameManager.gameMode == GameMode.buildingTraffic || GameManager.gameMode == GameMode.timeTrial)
        {
            // Vector3 is a struct, so the code copies the position, changes its x and writes the
            // whole value back; transform.position.x cannot be assigned directly.
            Vector3 newTrafficRateButtonPosition = GameObject.Find("UI/Panels/Settings/Panel/TrafficRate").transform.position;
            newTrafficRateButtonPosition.x = -1284f;
            GameObject.Find("UI/Panels/Settings/Panel/TrafficRate").transform.position = newTrafficRateButtonPosition;
        }
    }

    /// <summary>
    /// Saves a flag that settings were saved and flushes PlayerPrefs to storage. It then closes the
    /// panel and restores tags and the tower cab to match the current settings.
    /// </summary>
    public override void closeSettings()
    {
        PlayerPrefs.SetInt("settingsHaveBeenSaved", 1);
        PlayerPrefs.Save();
        // While the panel is still active, this first playFunction call returns at its guard. The
        // call after settings.SetActive(false) is the one that actually unpauses.
        playFunction();
        settings.SetActive(false);
        main.settingsWindowActive = false;
        playFunction();
        pauseButton.SetActive(true);
        playButton.SetActive(false);

        // alwaysOn shows every label. Any other setting goes through setTagsOff, which keeps only
        // the labels of aircraft requesting taxi.
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            setTagsOn();
        }
        else
        {
            setTagsOff();
        }
        // Re-applies the control-room choice, which the settings panel may have changed.
        // towerCabOn hides the radar overlays and towerCabOff shows them.
        if (Main.controlRoom == ControlRoom.on)
        {
            towerCabOn();
        }
        else
        {
            towerCabOff();
        }
    }

    /// <summary>
    /// Pauses behind the quit popup. settingsWindowActive is also set here, so Main treats the quit
    /// popup like the settings window.
    /// </summary>
    public override void openQuitPopup()
    {
        main.settingsWindowActive = true;
        popupQuit.SetActive(true);
        pauseFunction();
        pauseButton.SetActive(false);
        playButton.SetActive(true);        
        hideTags();
        // In the two fire modes a score can only be submitted after the fire is out, matching the
        // check in quitSceneAndSubmit. Until ForestFire.notification_extinguished is true, the
        // popup shows an explanatory text in place of the submit button.
        if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
        {
            if (!ForestFire.notification_extinguished)
            {
                GameOver_CannotSubmit_CastlegarText.SetActive(true);
                GameOver_SubmitButton.SetActive(false);
            }
        }
    }

    /// <summary>
    /// Reverses openQuitPopup and always resets the submit button and the fire text, so a later
    /// quit popup shows the normal layout.
    /// </summary>
    public override void closeQuitPopup()
    {
        main.settingsWindowActive = false;
        popupQuit.SetActive(false);
        playFunction();
        pauseButton.SetActive(true);
        playButton.SetActive(false);

        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            setTagsOn();
        }
        else
        {
            setTagsOff();
        }
        GameOver_CannotSubmit_CastlegarText.SetActive(false);
        GameOver_SubmitButton.SetActive(true);
    }

    /// <summary>
    /// Same pause and tag hiding as the settings window, with the pause popup shown in its place.
    /// </summary>
    public override void openPausePopup()
    {
        main.settingsWindowActive = true;
        pauseFunction();
        popupPause.SetActive(true);
        hideTags();
    }

    /// <summary>
    /// The settings panel is closed here, so playFunction is not blocked and play resumes. Tags
    /// then return according to the label setting.
    /// </summary>
    public override void closePausePopup()
    {
        main.settingsWindowActive = false;
        playFunction();
        popupPause.SetActive(false);

        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            setTagsOn();
        }
        else
        {
            setTagsOff();
        }
    }

    /// <summary>
    /// Hides tags temporarily only when they are set to always on. With any other setting the
    /// labels are already managed per aircraft and are left as they are; unsuspendTags mirrors
    /// this.
    /// </summary>
    public override void suspendTags()
    {
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            setTagsOff();
        }
    }

    public override void unsuspendTags()
    {
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            setTagsOn();
        }
    }

    /// <summary>
    /// Saves the score and returns to the Intro scene. ForestFire keeps its fire list and
    /// extinguished flag in static fields, which survive a scene load. For Castlegar this method
    /// clears them and destroys the component, so the next session starts clean.
    /// </summary>
    public override void quitSceneFunction()
    {
        GameManager.saveScore();
        GameManager.startIntroMusic();
        if (forestFire != null)
        {
            if (GameManager.airport == Airport.Castlegar)
            {
                ForestFire.fireList.Clear();
                ForestFire.notification_extinguished = false;
                Destroy(forestFire);
            }
        }
        SceneManager.LoadScene("Intro");
    }

    /// <summary>
    /// Flushes PlayerPrefs before Application.Quit, which has no effect when running inside the
    /// editor.
    /// </summary>
    public override void quitGame()
    {
        PlayerPrefs.Save();
        Application.Quit();
    }

    /// <summary>
    /// Goes to the SubmitScore scene. In the fire modes it does nothing until the fire is
    /// extinguished, so a fire run can only be submitted once completed. Otherwise it clears the
    /// static fire state the same way quitSceneFunction does and saves the score first.
    /// </summary>
    public override void quitSceneAndSubmit()
    {
        if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
        {
            if (!ForestFire.notification_extinguished)
            {
                return;
            }
        }
        if (forestFire != null)
        {
            if (GameManager.airport == Airport.Castlegar)
            {
                ForestFire.fireList.Clear();
                ForestFire.notification_extinguished = false;
                Destroy(forestFire);
            }
        }
        GameManager.saveScore();
        SceneManager.LoadScene("SubmitScore");
    }

    /// <summary>
    /// The control-room view and the radar overlays are mutually exclusive: turning the cab on
    /// hides the overlays, and turning it off shows them.
    /// </summary>
    public override void towerCabOn()
    {
        radarOverlayDisplays.SetActive(false);
        towerCab.SetActive(true);
    }

    public override void towerCabOff()
    {
        radarOverlayDisplays.SetActive(true);
        towerCab.SetActive(false);
    }

    //--------------------------------------------------------------------------------
    public override void toggleCameras(int cameraChoice)
    {
        // Switches the view: 1 is the control room (cam1), 2 the threshold (cam2), 3 overhead
        // (cam3), and 4 leaves a pilot view for cam1. Every case disables the PilotCam of every
        // pooled aircraft, so each aircraft prefab needs a PilotCam child with a Camera or Find
        // fails. Without the control room, the radar overlays are forced on first. Any other
        // choice value stops after that step.
        if (Main.controlRoom == ControlRoom.off)
        {
            radarOverlayDisplays.SetActive(true);
        }

        // Choosing a view that is already on does nothing, so the remembered yaws are not
        // overwritten with the same camera's value. Case 4 is never skipped.
        if (cam1.enabled && cameraChoice == 1)
        {
            return;
        }
        if (cam2.enabled && cameraChoice == 2)
        {
            return;
        }
        if (cam3.enabled && cameraChoice == 3)
        {
            return;
        }

        switch (cameraChoice)
        {
            // Control Room
            case 1:
                // Camera.main is read before the enabled flags change, so the saved value is the
                // yaw of whichever camera Camera.main returns at that moment. After the switch,
                // cam1's side gets back the yaw stored in rememberCam1RadarY. Case 2 does the
                // reverse, so the control-room and threshold views each come back facing where
                // they were left.
                main.rememberCam2RadarY = Camera.main.transform.localEulerAngles.y;
                cam1.enabled = true;
                cam2.enabled = false;
                cam3.enabled = false;
                // The rain effect is told which camera renders, so it follows the active view.
                main.rain.Camera = cam1;
                for (int i = 0; i < aircraftList.Count; i++)
                {
                    aircraftList[i].transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
                }
                Camera.main.transform.localEulerAngles = new Vector3(Camera.main.transform.localEulerAngles.x, main.rememberCam1RadarY, Camera.main.transform.localEulerAngles.z);
                // Rain uses linear fog from 0 to 3000 units and a fixed solid background colour;
                // other weather uses exponential-squared fog with the skybox. Cases 2 and 3 repeat
                // this for their own cameras.
                if (GameManager.weather == Weather.rain)
                {
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogStartDistance = 0f;
                    RenderSettings.fogEndDistance = 3000f;
                    cam1.clearFlags = CameraClearFlags.SolidColor;
                    cam1.backgroundColor = new Color(0.612f, 0.69f, 0.808f);
                }
                else
                {
                    RenderSettings.fogMode = FogMode.ExponentialSquared;
                    cam1.clearFlags = CameraClearFlags.Skybox;
                }
                break;

            // Threshold
            case 2:
                main.rememberCam1RadarY = Camera.main.transform.localEulerAngles.y;
                cam1.enabled = false;
                cam2.enabled = true;
                cam3.enabled = false;
                main.rain.Camera = cam2;
                for (int i = 0; i < aircraftList.Count; i++)
                {
                    aircraftList[i].transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
                }
                Camera.main.transform.localEulerAngles = new Vector3(Camera.main.transform.localEulerAngles.x, main.rememberCam2RadarY, Camera.main.transform.localEulerAngles.z);
                if (GameManager.weather == Weather.rain)
                {
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogStartDistance = 0f;
                    RenderSettings.fogEndDistance = 3000f;
                    cam2.clearFlags = CameraClearFlags.SolidColor;
                    cam2.backgroundColor = new Color(0.612f, 0.69f, 0.808f);
                }
                else
                {
                    RenderSettings.fogMode = FogMode.ExponentialSquared;
                    cam2.clearFlags = CameraClearFlags.Skybox;
                }
                break;

            // Overhead
            case 3:
                // The overhead view neither saves nor restores a remembered yaw, so it keeps its
                // own rotation between visits.
                cam1.enabled = false;
                cam2.enabled = false;
                cam3.enabled = true;
                main.rain.Camera = cam3;
                for (int i = 0; i < aircraftList.Count; i++)
                {
                    aircraftList[i].transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
                }
                if (GameManager.weather == Weather.rain)
                {
                    RenderSettings.fogMode = FogMode.Linear;
                    RenderSettings.fogStartDistance = 0f;
                    RenderSettings.fogEndDistance = 3000f;
                    cam3.clearFlags = CameraClearFlags.SolidColor;
                    cam3.backgroundColor = new Color(0.612f, 0.69f, 0.808f);

                }
                else
                {
                    RenderSettings.fogMode = FogMode.ExponentialSquared;
                    cam3.clearFlags = CameraClearFlags.Skybox;
                }
                break;

            // Quick Jump to Pilot View aircraft
            case 4:
                // Returns to the control-room camera and restores its remembered yaw. Fog, clear
                // flags and the rain camera stay as they were.
                cam1.enabled = true;
                cam2.enabled = false;
                cam3.enabled = false;
                for (int i = 0; i < aircraftList.Count; i++)
                {
                    aircraftList[i].transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
                }
                Camera.main.transform.localEulerAngles = new Vector3(Camera.main.transform.localEulerAngles.x, main.rememberCam1RadarY, Camera.main.transform.localEulerAngles.z);
                break;
        }
    }

    /// <summary>
    /// The camera slider calls this. The slider value becomes the vertical field of view in
    /// degrees, so a smaller value zooms in.
    /// </summary>
    public void cameraZoom()
    {
        Camera.main.fieldOfView = cameraSlider.value;
    }

    /// <summary>
    /// Turns a stored best time back into "m:ss". Times are stored as 100000 minus elapsed seconds,
    /// so a larger stored value means a faster run. For example, 99520 gives 480 seconds, which is
    /// 8 minutes and 0 seconds, shown as "8:00".
    /// </summary>
    private string convertTimeForDisplay(float storedTime)
    {
        float tempTimeSeconds = (storedTime * -1) + 100000;
        float minutes = Mathf.Floor(tempTimeSeconds / 60);
        float seconds = Mathf.Floor(tempTimeSeconds % 60);
        string displayMinutes = minutes.ToString();
        string displaySeconds = seconds.ToString();
        // Single-digit seconds get a leading zero, so 7 becomes "07".
        if (seconds < 10)
        {
            displaySeconds = "0" + seconds.ToString();
        }
        if (seconds == 60)
        {
            minutes += 1;
            displayMinutes = minutes.ToString();
            displaySeconds = "00";
        }
        return displayMinutes + ":" + displaySeconds;
    }

    /// <summary>
    /// Runs every second from Start. It counts active aircraft that are held for traffic
    /// (stopForTraffic not -1) or standing still, leaving out aircraft in the loading phase;
    /// UpdateTest uses the count to set the time-trial traffic rate. In the Castlegar fire modes it
    /// also watches ForestFire.fireIntensity for the fire going out or flaring up.
    /// </summary>
    public void checkNumPlanesWaiting()
    {
        // Reset before counting, so the value is a fresh count each second rather than a running
        // total.
        Stats.numPlanesWaiting = 0;
        for (int i = 0; i < aircraftScriptList.Count; i++)
        {
            if (aircraftScriptList[i].stopForTraffic != -1 || aircraftScriptList[i].speed == 0)
            {
                // aircraftScriptList[i] and aircraftList[i] are the same aircraft, so activeSelf
                // filters out parked pool entries that still report speed 0.
                if (aircraftScriptList[i].flightPhase != FlightPhase.loading && aircraftList[i].activeSelf)
                {
                    Stats.numPlanesWaiting++;
                }
            }
        }
        if (GameManager.airport == Airport.Castlegar)
        {
            if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
            {
                // notification_extinguished latches the completion. The check repeats every
                // second, but this block, the record update and the delayed end of game run once
                // per fire.
                if (ForestFire.fireIntensity == 0 && !ForestFire.notification_extinguished)
                {
                    ForestFire.notification_extinguished = true;
                    // Elapsed time is floored to whole seconds before the message and record are
                    // built. For example, 754.6 s becomes 754 s, shown as "12 minutes, 34
                    // seconds".
                    Stats.sessionTimeElapsed = Mathf.Floor(Stats.sessionTimeElapsed);
                    float minutes = Mathf.Floor(Stats.sessionTimeElapsed / 60);
                    float seconds = Mathf.Floor(Stats.sessionTimeElapsed % 60);
                    string displayMinutes = minutes.ToString();
                    string displaySeconds = seconds.ToString();
                    fireCompletionTempString = "Congrats! You extinguished the fire in \n" + displayMinutes + " minutes, " + displaySeconds + " seconds!";
                    if (GameManager.gameMode == GameMode.fire)
                    {
                        // PlayerPrefs.GetFloat returns 0 for a missing key, so 0 means no record
                        // yet and the first finish is stored outright. After that, a larger value
                        // of 100000 minus elapsed seconds wins. A 754 s best is stored as 99246; a
                        // later 700 s finish gives 99300, which is larger, so it replaces the
                        // record and switches to the new-record message.
                        if (PlayerPrefs.GetFloat("regfireExtinguishTime") == 0)
                        {
                            float newBestTimeSeconds = 100000 - Stats.sessionTimeElapsed;
                            PlayerPrefs.SetFloat("regfireExtinguishTime", newBestTimeSeconds);
                            // The formatted "m:ss" string is stored beside the number, so the best
                            // time can be shown without converting it again.
                            PlayerPrefs.SetString("regFireExtinguishString", convertTimeForDisplay(newBestTimeSeconds));
                        }
                        else if ((100000 - Stats.sessionTimeElapsed) > PlayerPrefs.GetFloat("regfireExtinguishTime"))
                        {
                            float newBestTimeSeconds = 100000 - Stats.sessionTimeElapsed;
                            PlayerPrefs.SetFloat("regfireExtinguishTime", newBestTimeSeconds);
                            PlayerPrefs.SetString("regFireExtinguishString", convertTimeForDisplay(newBestTimeSeconds));
                            fireCompletionTempString = "A new record! Just \n" + displayMinutes + " minutes, " + displaySeconds + " seconds!";
                        }
                        else
                        {
                            float oldTimeSeconds = PlayerPrefs.GetFloat("regfireExtinguishTime");
                            PlayerPrefs.SetFloat("regfireExtinguishTime", oldTimeSeconds);
                        }
                    }
                    // Same record logic for the large fire under its own keys, so the two fire
                    // modes keep separate best times.
                    if (GameManager.gameMode == GameMode.largeFire)
                    {
                        if (PlayerPrefs.GetFloat("largefireExtinguishTime") == 0)
                        {
                            float newBestTimeSeconds = 100000 - Stats.sessionTimeElapsed;
                            PlayerPrefs.SetFloat("largefireExtinguishTime", newBestTimeSeconds);
                            PlayerPrefs.SetString("largeFireExtinguishString", convertTimeForDisplay(newBestTimeSeconds));
                        }
                        else if ((100000 - Stats.sessionTimeElapsed) > PlayerPrefs.GetFloat("largefireExtinguishTime"))
                        {
                            float newBestTimeSeconds = 100000 - Stats.sessionTimeElapsed;
                            PlayerPrefs.SetFloat("largefireExtinguishTime", newBestTimeSeconds);
                            PlayerPrefs.SetString("largeFireExtinguishString", convertTimeForDisplay(newBestTimeSeconds));
                            fireCompletionTempString = "A new record! Just \n" + displayMinutes + " minutes, " + displaySeconds + " seconds!";
                        }
                        else
                        {
                            float oldTimeSeconds = PlayerPrefs.GetFloat("largefireExtinguishTime");
                            PlayerPrefs.SetFloat("largefireExtinguishTime", oldTimeSeconds);
                        }
                    }
                    // The notification shows the congratulation or record text. The string is then
                    // replaced with a neutral sentence, which endGameDueSuccess uses as the
                    // game-over feedback when Invoke calls it 6 seconds later in scaled time.
                    displayAchievementNotification(fireCompletionTempString);
                    fireCompletionTempString = "You extinguished the fire in \n" + displayMinutes + " minutes, " + displaySeconds + " seconds.";
                    Invoke("endGameDueSuccess", 6f);
                    GameManager.checkForAndSaveFireAchievement(this);
                }
                // Warns once when intensity equals 40. notification_outOfControl is re-armed only
                // after intensity drops below 30, so the warning does not repeat while the value
                // moves around 40.
                if (ForestFire.fireIntensity == 40 && !ForestFire.notification_outOfControl)
                {
                    ForestFire.notification_outOfControl = true;
                    displayAchievementNotification("The forest fire is consuming the town!", false);
                }
                if (ForestFire.fireIntensity < 30)
                {
                    ForestFire.notification_outOfControl = false;
                }
            }
        }
    }

    /// <summary>
    /// Builds the session in a fixed order: HUD placement and timers, stats reset, gate and vehicle
    /// lists, scene lookups, the aircraft pool with labels, gate occupancy and parked aircraft,
    /// windsocks, cameras, audio, traffic rate and mode setup. The lists must exist before the
    /// pool, because each Aircraft receives references to them. The pool must exist before
    /// createGatedPlanes, because that method activates pool entries.
    /// </summary>
    void Start()
    {
        // The fire component is optional. Without it, forestFire keeps its Inspector value, and
        // the quit paths skip the fire cleanup when it is null.
        if (GetComponent<ForestFire>() != null)
        {
            forestFire = GetComponent<ForestFire>();
        }

        // reposition buttons
        Vector3 buttonPosition = new Vector3();
        // Screen coordinates start at the bottom-left, so y = Screen.height minus a margin puts
        // the traffic-rate display near the top-left corner. The 20-pixel margin is scaled by
        // GameManager.screenResAdjustment.
        buttonPosition.x = 20f;
        buttonPosition.y = Screen.height - (20f * GameManager.screenResAdjustment);
        trafficRateDisplay.transform.position = buttonPosition;

        buttonPosition = new Vector3();
        // The counter gets the same scaled margin from the right and top edges, placing it near
        // the top-right corner.
        buttonPosition.x = Screen.width - (20f * GameManager.screenResAdjustment);
        buttonPosition.y = Screen.height - (20f * GameManager.screenResAdjustment);
        counterCanvas.transform.position = buttonPosition;

        // Invoke callbacks fire on later frames, so the first UpdateTest and checkNumPlanesWaiting
        // calls come after Start has filled the lists they read. The 0.1 s period is why
        // UpdateTest works in tenths: the clock adds 0.1 and the radar turns 36 degrees per call.
        InvokeRepeating("UpdateTest", 0.01f, 0.1f);
        InvokeRepeating("checkNumPlanesWaiting", 0.01f, 1f);

        // Registered first, so other scripts that go through GameManager.activeAirport find this
        // airport.
        GameManager.activeAirport = this;
        Stats.reset();
        settings.SetActive(false);
        popupQuit.SetActive(false);
        popupPause.SetActive(false);
        popupGameOver.SetActive(false);

        // for Building Traffic, continuous play and the fire modes, hide counter
        if (GameManager.gameMode == GameMode.buildingTraffic || GameManager.gameMode == GameMode.continuousPlay || GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
        {
            // These modes have no count or countdown, so the top-right counter is hidden.
            counterCanvas.SetActive(false);
        }
        // move100 counts down from 100 movements, updated by adjustLandings and adjustTakeoffs.
        // timeTrial shows the remaining time, written every tick by updateTimeElapsedCounter.
        if (GameManager.gameMode == GameMode.move100)
        {
            counterLabelText.text = "PLANES LEFT";
            counterValueText.text = "100";
        }
        else if (GameManager.gameMode == GameMode.timeTrial)
        {
            counterLabelText.text = "TIME LEFT";
        }


        // Array order fixes list order, so index 0 is gate 1 and its jeep, tanker and truck.
        GameObject[] tempGates = { gate1, gate2, gate3, gate4, gate5, gate6, gate7, gate8, gate9 };
        gateList.AddRange(tempGates);
        GameObject[] tempJeeps = { jeep1, jeep2, jeep3, jeep4, jeep5, jeep6, jeep7, jeep8, jeep9 };
        jeepList.AddRange(tempJeeps);
        GameObject[] tempTankers = { tanker1, tanker2, tanker3, tanker4, tanker5, tanker6, tanker7, tanker8, tanker9 };
        tankerList.AddRange(tempTankers);
        GameObject[] tempCargoTrucks = { cargoTruck1, cargoTruck2, cargoTruck3, cargoTruck4, cargoTruck5, cargoTruck6, cargoTruck7, cargoTruck8, cargoTruck9 };
        cargoTruckList.AddRange(tempCargoTrucks);
        // Main is found by the GameObject name "main". It holds shared state such as pauseState,
        // the remembered camera yaws and the rain effect, and it receives this airport and a field
        // elevation of 6.8.
        main = GameObject.Find("main").GetComponent<Main>();
        main.activeAirport = this;
        main.fieldElevation = 6.8f;


        // Every HUD element is found by GameObject name. GameObject.Find returns null for an
        // absent or inactive object, and the GetComponent call on that null then throws, so all
        // these objects must exist and be active when the scene starts.
        aircraftParent = GameObject.Find("aircraftParent");
        trafficRateValueText = GameObject.Find("trafficRateValueText").GetComponent<Text>();
        cameraSlider = GameObject.Find("cameraSlider").GetComponent<Slider>();
        sanitySlider = GameObject.Find("sanitySlider").GetComponent<Slider>();
        scoreText = GameObject.Find("ScoreText").GetComponent<Text>();
        landingsText = GameObject.Find("LandingsText").GetComponent<Text>();
        takeoffsText = GameObject.Find("TakeoffsText").GetComponent<Text>();
        mishapsText = GameObject.Find("MishapsText").GetComponent<Text>();
        timeElapsedText = GameObject.Find("TimeElapsedText").GetComponent<Text>();


        // set up stats, buttons, and cameras
        Stats.reset();
        // Initial HUD texts. The adjust methods later rewrite them with their own wording; for
        // example, LANDINGS becomes ARRIVALS: after the first landing.
        scoreText.text = "SCORE  " + Stats.sessionScore.ToString();
        landingsText.text = "LANDINGS  " + Stats.sessionLandings.ToString();
        takeoffsText.text = "TAKEOFFS  " + Stats.sessionTakeoffs.ToString();
        mishapsText.text = "MISHAPS  " + Stats.sessionMishaps.ToString();
        timeElapsedText.text = "TIME ELAPSED  " + Stats.sessionTimeElapsed.ToString();
        sanitySlider.value = Stats.sessionSanity;
        pauseButton.SetActive(true);
        playButton.SetActive(false);

        // The session always starts on the control-room camera.
        cam1.enabled = true;
        cam2.enabled = false;
        cam3.enabled = false;

        // Set up aircraft
        myClickScript = GetComponent<clickScript>();
        // clickScript and Sounds are expected on this same GameObject. sounds plays the explosion,
        // failure and success sounds.
        sounds = GetComponent<Sounds>();

        // instantiate
        for (int i = 0; i < numPlanes; i++)
        {

            // Each pool entry draws instantiateNumber once. The same number picks the prefab here
            // and the aircraft type and airline code in the second switch further down, so both
            // tables must stay aligned case by case for each airport. This default prefab is used
            // only if the number misses every case, and with the ranges below every number has a
            // case.
            GameObject planeToInstantiate = Original747;

            int instantiateNumber = 1;
            if (GameManager.airport == Airport.Castlegar)
            {
                // Random.Range with integers excludes its upper bound, so this draws 1 to 12. GLF4
                // (9 and 10) and DH8C2 (8 and 12) each appear under two numbers, giving each of
                // them 2 in 12 of the draws.
                instantiateNumber = UnityEngine.Random.Range(1, 13);
                switch (instantiateNumber)
                {
                    case 1:
                        planeToInstantiate = B737;
                        break;

                    case 2:
                        planeToInstantiate = B737max;
                        break;

                    case 3:
                        planeToInstantiate = OriginalA320;
                        break;

                    case 4:
                        planeToInstantiate = redA320;
                        break;

                    case 5:
                        planeToInstantiate = blueDH8;
                        break;

                    case 6:
                        planeToInstantiate = redDH8;
                        break;

                    case 7:
                        planeToInstantiate = DH8C;
                        break;

                    case 8:
                        planeToInstantiate = DH8C2;
                        break;

                    case 9:
                        planeToInstantiate = GLF4;
                        break;

                    case 10:
                        planeToInstantiate = GLF4;
                        break;

                    case 11:
                        planeToInstantiate = SW4;
                        break;

                    case 12:
                        planeToInstantiate = DH8C2;
                        break;

                }
            }
            else if (GameManager.airport == Airport.Vancouver)
            {
                // Draws 1 to 5, with one prefab per number, so each has a 1 in 5 chance.
                instantiateNumber = UnityEngine.Random.Range(1, 6);
                switch (instantiateNumber)
                {
                    case 1:
                        planeToInstantiate = C172F;
                        break;

                    case 2:
                        planeToInstantiate = DHC2F;
                        break;

                    case 3:
                        planeToInstantiate = DHC3F;
                        break;

                    case 4:
                        planeToInstantiate = DHC6F;
                        break;

                    case 5:
                        planeToInstantiate = CL215F;
                        break;

                }
            }
            else
            {
                // Draws 1 to 31. Concorde (20 and 21), DH8C2 (19 and 25) and B777a (30 and 31)
                // appear twice, so each has 2 in 31 of the draws and every other prefab has 1 in
                // 31.
                instantiateNumber = UnityEngine.Random.Range(1, 32);
                switch (instantiateNumber)
                {
                    case 1:
                        planeToInstantiate = Original747;
                        break;

                    case 2:
                        planeToInstantiate = Red747;
                        break;

                    case 3:
                        planeToInstantiate = Arc757;
                        break;

                    case 4:
                        planeToInstantiate = Peak757;
                        break;

                    case 5:
                        planeToInstantiate = Revolven757;
                        break;

                    case 6:
                        planeToInstantiate = blueDH8;
                        break;

                    case 7:
                        planeToInstantiate = redDH8;
                        break;

                    case 8:
                        planeToInstantiate = Original767;
                        break;

                    case 9:
                        planeToInstantiate = BlueStar767;
                        break;

                    case 10:
                        planeToInstantiate = SlamJet767;
                        break;

                    case 11:
                        planeToInstantiate = OriginalA320;
                        break;

                    case 12:
                        planeToInstantiate = redA320;
                        break;

                    case 13:
                        planeToInstantiate = A380a;
                        break;

                    case 14:
                        planeToInstantiate = A380b;
                        break;

                    case 15:
                        planeToInstantiate = A380c;
                        break;

                    case 16:
                        planeToInstantiate = B787a;
                        break;

                    case 17:
                        planeToInstantiate = B787b;
                        break;

                    case 18:
                        planeToInstantiate = DH8C;
                        break;

                    case 19:
                        planeToInstantiate = DH8C2;
                        break;

                    case 20:
                        planeToInstantiate = Concorde;
                        break;

                    case 21:
                        planeToInstantiate = Concorde;
                        break;

                    case 22:
                        planeToInstantiate = B737;
                        break;

                    case 23:
                        planeToInstantiate = B737max;
                        break;

                    case 24:
                        planeToInstantiate = SW4;
                        break;

                    case 25:
                        planeToInstantiate = DH8C2;
                        break;

                    case 26:
                        planeToInstantiate = MD11a;
                        break;

                    case 27:
                        planeToInstantiate = MD11b;
                        break;

                    case 28:
                        planeToInstantiate = MD80a;
                        break;

                    case 29:
                        planeToInstantiate = MD80b;
                        break;

                    case 30:
                        planeToInstantiate = B777a;
                        break;

                    case 31:
                        planeToInstantiate = B777a;
                        break;

                }
            }

            // Every pool entry starts inactive at the same off-field point with the same rotation.
            // It gets its real position when activated, from setArrivalPath in
            // instantiateAnAircraft or from createGatedPlanes.
            GameObject tempAircraft = Instantiate(planeToInstantiate, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0f)));
            tempAircraft.SetActive(false);
            aircraftList.Add(tempAircraft);
            tempAircraft.transform.parent = aircraftParent.transform;

            // Pilot cameras start off so only the scene cameras render. toggleCameras switches
            // them all off again on every view change.
            Camera tempCam = tempAircraft.transform.Find("PilotCam").GetComponent<Camera>();
            tempCam.enabled = false;

            Aircraft tempScript = tempAircraft.GetComponent<Aircraft>();
            // arrayPos must equal the entry's index in aircraftScriptList. collisionCheck stores
            // it in stopForTraffic and holdingAircraft, and createCrash uses those values to index
            // that list.
            tempScript.arrayPos = i;
            tempScript.airportScript = this;
            aircraftScriptList.Add(tempScript);

            // Each aircraft gets references to the same four lists, not copies, so every aircraft
            // sees the same gates and vehicles.
            tempScript.gateList = gateList;
            tempScript.jeepList = jeepList;
            tempScript.tankerList = tankerList;
            tempScript.cargoTruckList = cargoTruckList;

            // Sets the type and a three-letter airline code from the same instantiateNumber,
            // matching the prefab chosen above for the same airport.
            if (GameManager.airport == Airport.Castlegar)
            {
                switch (instantiateNumber)
                {
                    case 1:
                        tempScript.aircraftType = AircraftType.B737;
                        tempScript.airline = "FTJ";
                        break;

                    case 2:
                        tempScript.aircraftType = AircraftType.B737;
                        tempScript.airline = "BZZ";
                        break;

                    case 3:
                        tempScript.aircraftType = AircraftType.A320;
                        tempScript.airline = "FTJ";
                        break;

                    case 4:
                        tempScript.aircraftType = AircraftType.A320;
                        tempScript.airline = "BZZ";
                        break;

                    case 5:
                        tempScript.aircraftType = AircraftType.DH8;
                        tempScript.airline = "FTJ";
                        break;

                    case 6:
                        tempScript.aircraftType = AircraftType.DH8;
                        tempScript.airline = "BZZ";
                        break;

                    case 7:
                        tempScript.aircraftType = AircraftType.DH8C;
                        tempScript.airline = "FTJ";
                        break;

                    case 8:
                        tempScript.aircraftType = AircraftType.DH8C;
                        tempScript.airline = "BZZ";
                        break;

                    case 9:
                        tempScript.aircraftType = AircraftType.GLF4;
                        tempScript.airline = "FTJ";
                        break;

                    case 10:
                        tempScript.aircraftType = AircraftType.GLF4;
                        tempScript.airline = "FTJ";
                        break;

                    case 11:
                        tempScript.aircraftType = AircraftType.SW4;
                        tempScript.airline = "BZZ";
                        break;

                    case 12:
                        tempScript.aircraftType = AircraftType.DH8C;
                        tempScript.airline = "BZZ";
                        break;
                }
            }
            else if (GameManager.airport == Airport.Vancouver)
            {
                switch (instantiateNumber)
                {
                    case 1:
                        tempScript.aircraftType = AircraftType.C172F;
                        tempScript.airline = "STB";
                        break;

                    case 2:
                        tempScript.aircraftType = AircraftType.DHC2F;
                        tempScript.airline = "INF";
                        break;

                    case 3:
                        tempScript.aircraftType = AircraftType.DHC3F;
                        tempScript.airline = "STM";
                        break;

                    case 4:
                        tempScript.aircraftType = AircraftType.DHC6F;
                        tempScript.airline = "CPR";
                        break;

                    case 5:
                        tempScript.aircraftType = AircraftType.CL215F;
                        tempScript.airline = "NTM";
                        break;

                }
            }
            else
            {
                switch (instantiateNumber)
                {
                    case 1:
                        tempScript.aircraftType = AircraftType.B747;
                        tempScript.airline = "FTJ";
                        break;

                    case 2:
                        tempScript.aircraftType = AircraftType.B747;
                        tempScript.airline = "BZZ";
                        break;

                    case 3:
                        tempScript.aircraftType = AircraftType.B757;
                        tempScript.airline = "STM";
                        break;

                    case 4:
                        tempScript.aircraftType = AircraftType.B757;
                        tempScript.airline = "INF";
                        break;

                    case 5:
                        tempScript.aircraftType = AircraftType.B757;
                        tempScript.airline = "CPR";
                        break;

                    case 6:
                        tempScript.aircraftType = AircraftType.DH8;
                        tempScript.airline = "FTJ";
                        break;

                    case 7:
                        tempScript.aircraftType = AircraftType.DH8;
                        tempScript.airline = "BZZ";
                        break;

                    case 8:
                        tempScript.aircraftType = AircraftType.B767;
                        tempScript.airline = "FTJ";
                        break;

                    case 9:
                        tempScript.aircraftType = AircraftType.B767;
                        tempScript.airline = "BLS";
                        break;

                    case 10:
                        tempScript.aircraftType = AircraftType.B767;
                        tempScript.airline = "SLJ";
                        break;

                    case 11:
                        tempScript.aircraftType = AircraftType.A320;
                        tempScript.airline = "FTJ";
                        break;

                    case 12:
                        tempScript.aircraftType = AircraftType.A320;
                        tempScript.airline = "BZZ";
                        break;

                    case 13:
                        tempScript.aircraftType = AircraftType.A380;
                        tempScript.airline = "NTM";
                        break;

                    case 14:
                        tempScript.aircraftType = AircraftType.A380;
                        tempScript.airline = "STL";
                        break;

                    case 15:
                        tempScript.aircraftType = AircraftType.A380;
                        tempScript.airline = "SLJ";
                        break;

                    case 16:
                        tempScript.aircraftType = AircraftType.B787;
                        tempScript.airline = "NTM";
                        break;

                    case 17:
                        tempScript.aircraftType = AircraftType.B787;
                        tempScript.airline = "STL";
                        break;

                    case 18:
                        tempScript.aircraftType = AircraftType.DH8C;
                        tempScript.airline = "BZZ";
                        break;

                    case 19:
                        tempScript.aircraftType = AircraftType.DH8C;
                        tempScript.airline = "BZZ";
                        break;

                    case 20:
                        tempScript.aircraftType = AircraftType.Concorde;
                        tempScript.airline = "NTM";
                        break;

                    case 21:
                        tempScript.aircraftType = AircraftType.Concorde;
                        tempScript.airline = "NTM";
                        break;

                    case 22:
                        tempScript.aircraftType = AircraftType.B737;
                        tempScript.airline = "FTJ";
                        break;

                    case 23:
                        tempScript.aircraftType = AircraftType.B737;
                        tempScript.airline = "BZZ";
                        break;

                    case 24:
                        tempScript.aircraftType = AircraftType.SW4;
                        tempScript.airline = "BZZ";
                        break;

                    case 25:
                        tempScript.aircraftType = AircraftType.DH8C;
                        tempScript.airline = "BZZ";
                        break;

                    case 26:
                        tempScript.aircraftType = AircraftType.MD11;
                        tempScript.airline = "SLJ";
                        break;

                    case 27:
                        tempScript.aircraftType = AircraftType.MD11;
                        tempScript.airline = "STL";
                        break;

                    case 28:
                        tempScript.aircraftType = AircraftType.MD80;
                        tempScript.airline = "SLJ";
                        break;

                    case 29:
                        tempScript.aircraftType = AircraftType.MD80;
                        tempScript.airline = "STL";
                        break;

                    case 30:
                        tempScript.aircraftType = AircraftType.B777;
                        tempScript.airline = "NTM";
                        break;

                    case 31:
                        tempScript.aircraftType = AircraftType.B777;
                        tempScript.airline = "NTM";
                        break;

                }
            }

            // Called once the type and airline are assigned, with the configured script as its
            // only argument.
            SetAircraftProperties.setAircraftProperties(tempScript);

            // One label per aircraft, created inactive at the same spawn point. On mobile, the
            // DataTagPanel scale is set to 1 on each axis.
            GameObject tempLabel = Instantiate(acLabel, new Vector3(6643f, 400f, 2660f), Quaternion.Euler(new Vector3(350f, 350f, 0f)));
            tempLabel.SetActive(false);
            if (GameManager.forMobile)
            {
                tempLabel.GetComponent<RectTransform>().Find("DataTagPanel").GetComponent<RectTransform>().localScale = new Vector3(1, 1, 1);
            }
            // The label is added in the same iteration as its aircraft, so aircraftLabelList[i]
            // belongs to aircraftList[i]. instantiateAnAircraft, createGatedPlanes and setTagsOff
            // all rely on that pairing.
            aircraftLabelList.Add(tempLabel);
            tempLabel.transform.SetParent(aircraftParent.transform);
            Text tempLabelSuperText = tempLabel.transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
            // Two-line arrival tag text. createGatedPlanes overwrites it with READY for parked
            // aircraft.
            tempLabelSuperText.text = "ARR\nRWY 30";
            tempScript.aircraftLabel = tempLabel;

        }

        // The click script starts with the first pool entry as its active plane, even though that
        // entry is still inactive.
        myClickScript.activePlane = aircraftList[0];

        // After GateManager.initialize, gates 5, 8 and 9 start as taken and the others as free.
        // The airport checks below free some of them: LaGuardia frees 8 and 9, Castlegar frees 8,
        // and Los Angeles and Boston free all three.
        GateManager.initialize();
        GateManager.gate1.taken = false;
        GateManager.gate2.taken = false;
        GateManager.gate3.taken = false;
        GateManager.gate4.taken = false;
        GateManager.gate5.taken = true;
        GateManager.gate6.taken = false;
        GateManager.gate7.taken = false;
        GateManager.gate8.taken = true;
        GateManager.gate9.taken = true;
        if (GameManager.airport == Airport.LaGuardia)
        {
            GateManager.gate8.taken = false;
            GateManager.gate9.taken = false;
        }
        if (GameManager.airport == Airport.Castlegar)
        {
            GateManager.gate8.taken = false;
        }
        if (GameManager.airport == Airport.LosAngeles || GameManager.airport == Airport.Boston)
        {
            GateManager.gate5.taken = false;
            GateManager.gate8.taken = false;
            GateManager.gate9.taken = false;
        }



        // All jeeps start disabled. createGatedPlanes enables the jeep of each gate it fills.
        for (int i = 0; i < jeepList.Count; i++)
        {
            jeepList[i].transform.GetComponent<JeepMotion>().enabled = false;
        }

        // The arrival timer starts 1 s after Start and ticks once per second.
        InvokeRepeating("instantiateAnAircraft", 1f, 1f);

        // Parked aircraft per airport: Los Angeles fills all nine gates (apron 1 for gates 1 to 5,
        // apron 2 for 6 to 9), Boston fills gates 1, 2, 4, 6, 7 and 9, and every other airport
        // fills gates 1 to 4. Each call takes one pool entry, so Los Angeles starts with 21 of 30
        // entries left for arrivals.
        if (GameManager.airport == Airport.LosAngeles)
        {
            createGatedPlanes(1, 1);
            createGatedPlanes(2, 1);
            createGatedPlanes(3, 1);
            createGatedPlanes(4, 1);
            createGatedPlanes(5, 1);
            createGatedPlanes(6, 2);
            createGatedPlanes(7, 2);
            createGatedPlanes(8, 2);
            createGatedPlanes(9, 2);
        }
        else if (GameManager.airport == Airport.Boston)
        {
            createGatedPlanes(1, 1);
            createGatedPlanes(2, 1);
            createGatedPlanes(4, 1);
            createGatedPlanes(6, 2);
            createGatedPlanes(7, 2);
            createGatedPlanes(9, 2);

            // Indexes 2, 4 and 7 are gates 3, 5 and 8, the Boston gates left empty above. The door
            // and gate-height state of each is changed.
            gateList[2].transform.Find("PivotArm").GetComponent<DoorScript>().ChangeDoorState();
            gateList[4].transform.Find("PivotArm").GetComponent<DoorScript>().ChangeDoorState();
            gateList[7].transform.Find("PivotArm").GetComponent<DoorScript>().ChangeDoorState();

            gateList[2].transform.GetComponent<GateHeightScript>().ChangeDoorState();
            gateList[4].transform.GetComponent<GateHeightScript>().ChangeDoorState();
            gateList[7].transform.GetComponent<GateHeightScript>().ChangeDoorState();
        }
        else
        {
            createGatedPlanes(1, 1);
            createGatedPlanes(2, 1);
            createGatedPlanes(3, 1);
            createGatedPlanes(4, 1);
            // Indexes 5 to 8 are gates 6 to 9, which this branch leaves empty. Gate 5 (index 4) is
            // not changed here.
            gateList[5].transform.Find("PivotArm").GetComponent<DoorScript>().ChangeDoorState();
            gateList[6].transform.Find("PivotArm").GetComponent<DoorScript>().ChangeDoorState();
            gateList[7].transform.Find("PivotArm").GetComponent<DoorScript>().ChangeDoorState();
            gateList[8].transform.Find("PivotArm").GetComponent<DoorScript>().ChangeDoorState();

            gateList[5].transform.GetComponent<GateHeightScript>().ChangeDoorState();
            gateList[6].transform.GetComponent<GateHeightScript>().ChangeDoorState();
            gateList[7].transform.GetComponent<GateHeightScript>().ChangeDoorState();
            gateList[8].transform.GetComponent<GateHeightScript>().ChangeDoorState();

        }


        // This may be null if the path is not in the scene; UpdateTest checks for null before
        // rotating it.
        radar = GameObject.Find("Airport/Tower/radar");

        main.rain.Camera = cam1;

        // Both windsocks get the same three parameters for the airport. The first branch is taken
        // for PatternB at some airports and for PatternA at others, so the else branch covers
        // every other pattern value. Vancouver sets only windsock1, and an airport without a case
        // leaves the windsocks as they are.
        switch (GameManager.airport)
        {
            case Airport.Castlegar:
                if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(20, 360, 340);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(20, 360, 340);
                }
                else
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(200, 180, 160);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(200, 180, 160);
                }
                break;

            case Airport.KingstonJamaica:
                if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(133, 113, 93);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(133, 113, 93);
                }
                else
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(313, 293, 273);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(313, 293, 273);
                }
                break;

            case Airport.Boston:
                if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(65, 45, 25);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(65, 45, 25);
                }
                else
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(225, 205, 185);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(225, 205, 185);
                }
                break;

            case Airport.TorontoIsland:
                if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(133, 113, 93);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(133, 113, 93);
                }
                else
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(313, 293, 273);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(313, 293, 273);
                }
                break;

            case Airport.RockyMountain:
                if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(185, 165, 145);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(185, 165, 145);
                }
                else
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(5, 345, 325);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(5, 345, 325);
                }
                break;

            case Airport.LosAngeles:
                if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(110, 90, 70);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(110, 90, 70);
                }
                else
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(290, 270, 250);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(290, 270, 250);
                }
                break;

            case Airport.LaGuardia:
                if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternB)
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(245, 265, 285);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(245, 265, 285);
                }
                else
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(65, 85, 105);
                    GameObject.Find("windsock2").GetComponent<Wind>().setParams(65, 85, 105);
                }
                break;

            case Airport.Vancouver:
                if (GameManager.trafficPattern == GameManager.TrafficPattern.PatternA)
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(110, 90, 70);
                }
                else
                {
                    GameObject.Find("windsock1").GetComponent<Wind>().setParams(290, 270, 250);
                }
                break;
        }


        // Looked up by path, overriding Inspector values. UpdateTest rotates both every tick
        // without a null check, so these objects must exist.
        radarCam = GameObject.Find("radarCams/radarCam");
        ASDECam = GameObject.Find("radarCams/ASDECam");

        // Overlays start off; the towerCabOff call below turns them back on when the control room
        // is off.
        radarOverlayDisplays.SetActive(false);

        GameManager.stopIntroMusic();
        if (Main.controlRoom == ControlRoom.on)
            towerCabOn();
        else
            towerCabOff();

        // timeScale is global and survives scene loads. Without this reset, a session entered
        // after quitting from a paused popup would start frozen at 0.
        Time.timeScale = 1f;

        // hack to ensure proper volume
        audioSources = GetComponents<AudioSource>();

        // Index 0 gets the music volume, indexes 1 and 3 the sounds volume, and index 2 the voices
        // volume.
        audioSources[0].volume = GameManager.musicVol;
        audioSources[1].volume = GameManager.soundsVol;
        audioSources[2].volume = GameManager.voicesVol;
        audioSources[3].volume = GameManager.soundsVol;


        // hack to snap busyness to 10
        if (GameManager.busyness > 10)
        {
            // The traffic rate is capped at 10, and the cap is saved under "trafficRate" for later
            // sessions. Building traffic and move100 then start at 5 regardless;
            // takeActionForGameMode changes the building-traffic rate on the first movement.
            GameManager.busyness = 10;
            PlayerPrefs.SetFloat("trafficRate", 10f);
        }

        if (GameManager.gameMode == GameMode.buildingTraffic)
        {
            GameManager.busyness = 5;
        }
        if (GameManager.gameMode == GameMode.move100)
        {
            GameManager.busyness = 5;
        }
        // Shown immediately; UpdateTest refreshes it every tick.
        trafficRateValueText.text = GameManager.busyness.ToString();

        // Initialize Terrain LOD for Castlegar
        if (GameManager.airport == Airport.Castlegar)
        {
            // Raises the terrain base-map distance to 10000 for Castlegar, so full-resolution
            // terrain texturing reaches further before the low-resolution base map takes over.
            Terrain.activeTerrain.basemapDistance = 10000;
        }

        // Check for Forest Fire scenario
        if (GameManager.gameMode == GameMode.fire)
        {
            // Both fire modes set up Castlegar fire traffic and show the goal. The 30 and 60
            // minute limits appear only in the message and are not checked here.
            ForestFire.generateCastlegarTraffic(this);
            displayAchievementNotification("Can you extinguish the forest fire in less than 30 minutes?", false);
        }

        if (GameManager.gameMode == GameMode.largeFire)
        {
            ForestFire.generateCastlegarTraffic(this);
            displayAchievementNotification("Can you extinguish the forest fire in less than 60 minutes?", false);
        }

        // set floor height for cam3
        float cam3Y = towerCam.transform.position.y;
        float controlRoomY = towerCab.transform.position.y;
        float towerCabYDifference = towerCam.transform.position.y - towerCab.transform.position.y;

        // For Los Angeles, this GameObject is moved to a height of towerHeight times 400, and
        // towerCab is placed 2 units below it. A stored 0 is treated as unset and replaced by 0.5,
        // giving a height of 200, so a height of exactly 0 is never kept.
        if (GameManager.airport == Airport.LosAngeles)
        {
            Vector3 cam3Position = this.transform.position;

            if (PlayerPrefs.GetFloat("towerHeight") == 0)
            {
                PlayerPrefs.SetFloat("towerHeight", 0.5f);
            }
            cam3Position.y = PlayerPrefs.GetFloat("towerHeight") * 400f;
            this.transform.position = cam3Position;

            float controlRoomYPosition = this.transform.position.y - 2f;
            towerCab.transform.position = new Vector3(towerCab.transform.position.x, controlRoomYPosition, towerCab.transform.position.z);
        }

        // Hidden at start; only openQuitPopup shows it.
        GameOver_CannotSubmit_CastlegarText.SetActive(false);
    }

    /// <summary>
    /// Called every 0.1 s. Checks collisions first, then advances the radar, sanity and clock,
    /// turns the radar and ASDE cameras to match the current view, and in time trial recomputes the
    /// traffic rate.
    /// </summary>
    void UpdateTest()
    {
        collisionCheck();

        if (radar != null)
        {
            // 36 degrees per call at 10 calls a second is one radar turn per second.
            radar.transform.Rotate(0, 360f * 0.1f, 0);
        }

        // adjustSanitySlider subtracts its argument, so this lowers Stats.sessionSanity by 0.001
        // per call, or 0.01 per second. The 0.5 a crash adds takes 50 s to drain.
        adjustSanitySlider(0.1f * 0.01f);

        updateTimeElapsedCounter();

        float newRot = 0;

        // The radar cameras' angle follows the active scene camera: negative camera yaw plus 93
        // for the tower and threshold cameras, and plus 68 for the overhead camera. A tower yaw of
        // 10 gives 83. With no scene camera enabled, as in a pilot view, the angle is 0.
        if (cam1.enabled)
        {
            newRot = -towerCam.transform.localEulerAngles.y + 93;
        }
        else if (cam2.enabled)
        {
            newRot = -thresholdCam.transform.localEulerAngles.y + 93;
        }
        else if (cam3.enabled)
        {
            newRot = -skyCam.transform.localEulerAngles.y + 68;
        }
        else
        {
            newRot = 0;
        }

        // radarCam uses code-based rotation for 3d effect
        Quaternion radarRotation = new Quaternion();
        // The rotation is built from Euler angles, with the computed angle on z, and written as a
        // world rotation.
        radarRotation.eulerAngles = new Vector3(radarCam.transform.localEulerAngles.x, radarCam.transform.localEulerAngles.x, newRot);
        radarCam.transform.rotation = radarRotation;

        // ASDECam uses code-based rotation for 3d effect
        Quaternion ASDERotation = new Quaternion();
        ASDERotation.eulerAngles = new Vector3(ASDECam.transform.localEulerAngles.x, ASDECam.transform.localEulerAngles.x, newRot);
        ASDECam.transform.rotation = ASDERotation;

        // Update the GUI elements
        trafficRateValueText.text = GameManager.busyness.ToString();

        // The text is written before this recalculation, so in time trial the display shows the
        // rate from the previous tick. Time trial sets the rate from congestion: 10 minus aircraft
        // waiting, 2 less with no movement yet and 1 less after one, never below 2. For example, 3
        // waiting with no movements gives 5, and 9 waiting gives 1, which is raised to 2.
        if (GameManager.gameMode == GameMode.timeTrial)
        {
            GameManager.busyness = 10 - Stats.numPlanesWaiting;
            float totalMoves = Stats.sessionLandings + Stats.sessionTakeoffs;
            if (totalMoves == 0)
            {
                GameManager.busyness -= 2f;
            }
            if (totalMoves == 1)
            {
                GameManager.busyness -= 1f;
            }
            if (GameManager.busyness < 2f)
            {
                GameManager.busyness = 2f;
            }
        }
    }

    /// <summary>
    /// Called once a second. Counts ticks until the current random gap is reached, then draws the
    /// next gap and activates one inactive pool entry as an arrival. Between arrivals it returns
    /// early.
    /// </summary>
    void instantiateAnAircraft()
    {
        aircraftInstantiateCounter++;

        if (aircraftInstantiateCounter == currentRandomInstantiateNumber)
        {
            aircraftInstantiateCounter = 0;
            // Next gap in seconds: 38, plus a roll of 1 to 20, minus three times the traffic rate.
            // At rate 5 a roll of 10 gives 33 s; at rate 10 a roll of 1 gives 9 s. Los Angeles
            // takes 5 s off, and a burning Castlegar fire in the fire modes doubles the gap.
            currentRandomInstantiateNumber = 38 + UnityEngine.Random.Range(1, 21) - (GameManager.busyness * 3);

            if (GameManager.airport == Airport.LosAngeles)
            {
                currentRandomInstantiateNumber -= 5f;
            }

            if (GameManager.airport == Airport.Castlegar && ForestFire.fireIntensity > 1)
            {
                if (GameManager.gameMode == GameMode.fire || GameManager.gameMode == GameMode.largeFire)
                {
                    currentRandomInstantiateNumber *= 2f;
                }
            }

            // Floor of 8 s: at rate 15 a roll of 1 gives -6, which is raised to 8. The counter
            // restarts at 0 and the gap is at least 8, so the equality check is always reached
            // eventually.
            if (currentRandomInstantiateNumber < 8f)
            {
                currentRandomInstantiateNumber = 8;
            }
        }
        else
        {
            return;
        }


        // Takes the first inactive entry. If all 30 are active, the loop finds none and no
        // aircraft appears, although the gap timer has already restarted.
        for (int i = 0; i < numPlanes; i++)
        {
            if (!aircraftList[i].activeSelf)
            {
                aircraftList[i].SetActive(true);
                // The arrival path is set first, then resetAircraft runs on the same script, and
                // the prop target speed is set last.
                SetAircraftProperties.setArrivalPath(aircraftList[i].GetComponent<Aircraft>());
                // A new arrival's label appears at once only when tags are always on; otherwise it
                // stays hidden.
                if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
                {
                    aircraftLabelList[i].SetActive(true);
                }
                aircraftList[i].GetComponent<Aircraft>().resetAircraft();
                aircraftList[i].GetComponent<Aircraft>().targetPropSpeed = 1440f;

                break;
            }
        }
    }

    /// <summary>
    /// Parks one pooled aircraft at gate (1 to 9) with the given apron value, ready to request
    /// taxi. It activates the first inactive entry, places and orients it per airport and gate,
    /// zeroes its speed, sets its heading, labels it READY, closes the gate's door and height
    /// scripts, and attaches the gate's jeep. Each call uses one entry, and nothing happens if the
    /// pool has no inactive entry.
    /// </summary>
    void createGatedPlanes(int gate, int apron)
    {

        for (int i = 0; i < numPlanes; i++)
        {
            if (!aircraftList[i].activeSelf)
            {

                aircraftList[i].SetActive(true);
                // The label is shown whatever the label setting; setTagsOff also keeps labels of
                // aircraft requesting taxi visible.
                aircraftLabelList[i].SetActive(true);

                Aircraft tempAircraft = aircraftList[i].GetComponent<Aircraft>();
                // Sound and prop speed start at 0 while the aircraft is placed; the prop target is
                // set back to 1440 at the end.
                tempAircraft.baseSoundVolume = 0f;
                tempAircraft.targetPropSpeed = 0f;

                GameObject tempRadar = tempAircraft.transform.Find("radar").gameObject;
                tempRadar.SetActive(false);
                tempAircraft.gate = gate;
                tempAircraft.apron = apron;

                // Each position passes the aircraft type and the parked heading to
                // adjustInstantiationX and Z, with y 0 on the ground, and the rotation uses a
                // pitch of 359.9. A gate with no case for the airport leaves the entry at its
                // spawn point and marks no gate taken, but the rest of the setup still runs.
                switch (GameManager.airport)
                {
                    case Airport.Castlegar:
                        switch (gate)
                        {
                            case 1:
                                GateManager.gate1.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(785.15f, tempAircraft.aircraftType, 270), 0, AdjustPositionByAngle.adjustInstantiationZ(-1029.5f, tempAircraft.aircraftType, 270));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 270f, 0f));
                                break;

                            case 2:
                                GateManager.gate2.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(785.97f, tempAircraft.aircraftType, 270), 0, AdjustPositionByAngle.adjustInstantiationZ(-1212.8f, tempAircraft.aircraftType, 270));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 270f, 0f));
                                break;

                            case 3:
                                GateManager.gate3.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(787.11f, tempAircraft.aircraftType, 270), 0, AdjustPositionByAngle.adjustInstantiationZ(-1392.7f, tempAircraft.aircraftType, 270));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 270f, 0f));
                                break;

                            case 4:
                                GateManager.gate4.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(789.9f, tempAircraft.aircraftType, 270), 0, AdjustPositionByAngle.adjustInstantiationZ(-1578.8f, tempAircraft.aircraftType, 270));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 270f, 0f));
                                break;

                            case 6:
                                GateManager.gate6.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1017f, tempAircraft.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-2456f, tempAircraft.aircraftType, 90));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 90f, 0f));
                                break;

                            case 7:
                                GateManager.gate7.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1017f, tempAircraft.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-2602f, tempAircraft.aircraftType, 90));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 90f, 0f));
                                break;

                            case 8:
                                GateManager.gate8.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(1017f, tempAircraft.aircraftType, 90), 0, AdjustPositionByAngle.adjustInstantiationZ(-2762f, tempAircraft.aircraftType, 90));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 90f, 0f));
                                break;

                        }
                        break;

                    case Airport.KingstonJamaica:
                        switch (gate)
                        {
                            case 1:
                                GateManager.gate1.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4883.5f, tempAircraft.aircraftType, 22.5f),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(5237.5f, tempAircraft.aircraftType, 22.5f));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 22.5f, 0f));
                                break;

                            case 2:
                                GateManager.gate2.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(5053.1f, tempAircraft.aircraftType, 22.5f),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(5168.5f, tempAircraft.aircraftType, 22.5f));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 22.5f, 0f));
                                break;

                            case 3:
                                GateManager.gate3.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(5222.2f, tempAircraft.aircraftType, 22.5f),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(5099.8f, tempAircraft.aircraftType, 22.5f));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 22.5f, 0f));
                                break;

                            case 4:
                                GateManager.gate4.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(5394.1f, tempAircraft.aircraftType, 22.5f),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(5030.1f, tempAircraft.aircraftType, 22.5f));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 22.5f, 0f));
                                break;

                            case 6:
                                GateManager.gate6.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4993.2f, tempAircraft.aircraftType, 202.5f),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(4360.7f, tempAircraft.aircraftType, 22.5f));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 22.5f, 0f));
                                break;

                            case 7:
                                GateManager.gate7.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(5126.7f, tempAircraft.aircraftType, 202.5f),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(4314.5f, tempAircraft.aircraftType, 22.5f));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 22.5f, 0f));
                                break;
                        }
                        break;

                    case Airport.TorontoIsland:
                        switch (gate)
                        {
                            case 1:
                                GateManager.gate1.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4290f, tempAircraft.aircraftType, 5),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(5209f, tempAircraft.aircraftType, 5));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 5f, 0f));
                                break;

                            case 2:
                                GateManager.gate2.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4443f, tempAircraft.aircraftType, 350),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(5238f, tempAircraft.aircraftType, 350));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 350f, 0f));
                                break;

                            case 3:
                                GateManager.gate3.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4620.6f, tempAircraft.aircraftType, 350),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(5270.4f, tempAircraft.aircraftType, 350));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 350f, 0f));
                                break;

                            case 4:
                                GateManager.gate4.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4797.4f, tempAircraft.aircraftType, 350),
                                0,
                                AdjustPositionByAngle.adjustInstantiationZ(5301.8f, tempAircraft.aircraftType, 350));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 350f, 0f));
                                break;
                        }
                        break;

                    case Airport.RockyMountain:
                        switch (gate)
                        {
                            case 1:
                                GateManager.gate1.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(13712.4f, tempAircraft.aircraftType, 35), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(45.2f, tempAircraft.aircraftType, 35));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 35f, 0f));
                                break;

                            case 2:
                                GateManager.gate2.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(13830.1f, tempAircraft.aircraftType, 35), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-121.6f, tempAircraft.aircraftType, 35));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 35f, 0f));
                                break;

                            case 3:
                                GateManager.gate3.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(14017.6f, tempAircraft.aircraftType, 35), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-208.3f, tempAircraft.aircraftType, 35));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 35f, 0f));
                                break;

                            case 4:
                                GateManager.gate4.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(14180.3f, tempAircraft.aircraftType, 35), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-331.53f, tempAircraft.aircraftType, 35));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 35f, 0f));
                                break;
                        }
                        break;

                    case Airport.Boston:
                        switch (gate)
                        {
                            case 1:
                                GateManager.gate1.taken = true;
                                aircraftList[i].transform.position = new Vector3(
                                    AdjustPositionByAngle.adjustInstantiationX(14444.9f, tempAircraft.aircraftType, 208), 0,
                                    AdjustPositionByAngle.adjustInstantiationZ(-4705.4f, tempAircraft.aircraftType, 208));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 208f, 0f));
                                break;

                            case 2:
                                GateManager.gate2.taken = true;
                                aircraftList[i].transform.position = new Vector3(
                                    AdjustPositionByAngle.adjustInstantiationX(14589.5f, tempAircraft.aircraftType, 208), 0,
                                    AdjustPositionByAngle.adjustInstantiationZ(-4790f, tempAircraft.aircraftType, 208));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 208f, 0f));
                                break;

                            case 3:
                                GateManager.gate3.taken = true;
                                aircraftList[i].transform.position = new Vector3(
                                    AdjustPositionByAngle.adjustInstantiationX(14736.9f, tempAircraft.aircraftType, 208), 0,
                                    AdjustPositionByAngle.adjustInstantiationZ(-4876.6f, tempAircraft.aircraftType, 208));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 208f, 0f));
                                break;

                            case 4:
                                GateManager.gate4.taken = true;
                                aircraftList[i].transform.position = new Vector3(
                                    AdjustPositionByAngle.adjustInstantiationX(14879.6f, tempAircraft.aircraftType, 208), 0,
                                    AdjustPositionByAngle.adjustInstantiationZ(-4957.3f, tempAircraft.aircraftType, 208));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 208f, 0f));
                                break;

                            case 5:
                                GateManager.gate5.taken = true;
                                aircraftList[i].transform.position = new Vector3(
                                    AdjustPositionByAngle.adjustInstantiationX(14994.2f, tempAircraft.aircraftType, 224), 0,
                                    AdjustPositionByAngle.adjustInstantiationZ(-5051.3f, tempAircraft.aircraftType, 224));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 224f, 0f));
                                break;

                            case 6:
                                GateManager.gate6.taken = true;
                                aircraftList[i].transform.position = new Vector3(
                                    AdjustPositionByAngle.adjustInstantiationX(14779.4f, tempAircraft.aircraftType, 15), 0,
                                    AdjustPositionByAngle.adjustInstantiationZ(-5429.4f, tempAircraft.aircraftType, 15));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 15f, 0f));
                                break;

                            case 7:
                                GateManager.gate7.taken = true;
                                aircraftList[i].transform.position = new Vector3(
                                    AdjustPositionByAngle.adjustInstantiationX(14637.6f, tempAircraft.aircraftType, 30), 0,
                                    AdjustPositionByAngle.adjustInstantiationZ(-5380.6f, tempAircraft.aircraftType, 30));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 30f, 0f));
                                break;

                            case 8:
                                GateManager.gate8.taken = true;
                                aircraftList[i].transform.position = new Vector3(
                                    AdjustPositionByAngle.adjustInstantiationX(14494.9f, tempAircraft.aircraftType, 30), 0,
                                    AdjustPositionByAngle.adjustInstantiationZ(-5299.2f, tempAircraft.aircraftType, 30));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 30f, 0f));
                                break;

                            case 9:
                                GateManager.gate9.taken = true;
                                aircraftList[i].transform.position = new Vector3(
                                    AdjustPositionByAngle.adjustInstantiationX(14351.5f, tempAircraft.aircraftType, 30), 0,
                                    AdjustPositionByAngle.adjustInstantiationZ(-5212.5f, tempAircraft.aircraftType, 30));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 30f, 0f));
                                break;
                        }
                        break;

                    case Airport.LosAngeles:
                        switch (gate)
                        {
                            case 1:
                                GateManager.gate1.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(16689.3f, tempAircraft.aircraftType, 173), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-4581f, tempAircraft.aircraftType, 173));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 173f, 0f));
                                break;

                            case 2:
                                GateManager.gate2.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(16379.8f, tempAircraft.aircraftType, 173), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-4621f, tempAircraft.aircraftType, 173));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 173f, 0f));
                                break;

                            case 3:
                                GateManager.gate3.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(16058.44f, tempAircraft.aircraftType, 173), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-4661.29f, tempAircraft.aircraftType, 173));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 173f, 0f));
                                break;

                            case 4:
                                GateManager.gate4.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(15716.2f, tempAircraft.aircraftType, 83), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-4972.6f, tempAircraft.aircraftType, 83));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 83f, 0f));
                                break;

                            case 5:
                                GateManager.gate5.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(15738.4f, tempAircraft.aircraftType, 83), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-5172.8f, tempAircraft.aircraftType, 83));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 83f, 0f));
                                break;

                            case 6:
                                GateManager.gate6.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(15764.32f, tempAircraft.aircraftType, 83), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-5390.09f, tempAircraft.aircraftType, 83));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 83f, 0f));
                                break;

                            case 7:
                                GateManager.gate7.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(16199.22f, tempAircraft.aircraftType, 353), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-5617.03f, tempAircraft.aircraftType, 353));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 353f, 0f));
                                break;

                            case 8:
                                GateManager.gate8.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(16509.1f, tempAircraft.aircraftType, 353), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-5567.7f, tempAircraft.aircraftType, 353));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 353f, 0f));
                                break;

                            case 9:
                                GateManager.gate9.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(16825f, tempAircraft.aircraftType, 353), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-5528.8f, tempAircraft.aircraftType, 353));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 353f, 0f));
                                break;
                        }
                        break;

                    case Airport.LaGuardia:
                        switch (gate)
                        {
                            case 1:
                                GateManager.gate1.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(13835.3f, tempAircraft.aircraftType, 73), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-837f, tempAircraft.aircraftType, 73));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 73f, 0f));
                                break;

                            case 2:
                                GateManager.gate2.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(13776.5f, tempAircraft.aircraftType, 87), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-626f, tempAircraft.aircraftType, 87));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 87f, 0f));
                                break;

                            case 3:
                                GateManager.gate3.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(13836.2f, tempAircraft.aircraftType, 166), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-518.3f, tempAircraft.aircraftType, 166));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 166f, 0f));
                                break;

                            case 4:
                                GateManager.gate4.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(13948.1f, tempAircraft.aircraftType, 226), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-591.7f, tempAircraft.aircraftType, 226));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 226f, 0f));
                                break;

                            case 6:
                                GateManager.gate6.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(14353.8f, tempAircraft.aircraftType, 136), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-591.9f, tempAircraft.aircraftType, 136));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 136f, 0f));
                                break;

                            case 7:
                                GateManager.gate7.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(14464.5f, tempAircraft.aircraftType, 203), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-545.1f, tempAircraft.aircraftType, 203));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 203f, 0f));
                                break;

                            case 8:
                                GateManager.gate8.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(14503.3f, tempAircraft.aircraftType, 288), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-663.6f, tempAircraft.aircraftType, 288));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 288f, 0f));
                                break;

                            case 9:
                                GateManager.gate9.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(14433.2f, tempAircraft.aircraftType, 280), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(-847.3f, tempAircraft.aircraftType, 280));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 280f, 0f));
                                break;
                        }
                        break;

                    case Airport.Vancouver:
                        switch (gate)
                        {
                            case 1:
                                GateManager.gate1.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4759.8f, tempAircraft.aircraftType, 223), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(5441.8f, tempAircraft.aircraftType, 223));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 223f, 0f));
                                break;

                            case 2:
                                GateManager.gate2.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4717.6f, tempAircraft.aircraftType, 223), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(5484.6f, tempAircraft.aircraftType, 223));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 223f, 0f));
                                break;

                            case 3:
                                GateManager.gate3.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4634.5f, tempAircraft.aircraftType, 223), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(5559.3f, tempAircraft.aircraftType, 223));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 223f, 0f));
                                break;

                            case 4:
                                GateManager.gate4.taken = true;
                                aircraftList[i].transform.position = new Vector3(AdjustPositionByAngle.adjustInstantiationX(4600.8f, tempAircraft.aircraftType, 223), 0,
                                AdjustPositionByAngle.adjustInstantiationZ(5594.2f, tempAircraft.aircraftType, 223));
                                aircraftList[i].transform.rotation = Quaternion.Euler(new Vector3(359.9f, 223f, 0f));
                                break;
                        }
                        break;
                }

                // Both the assigned and current speed are zero, and collisionCheck skips any pair
                // in which both speeds are 0.
                tempAircraft.speedAssigned = tempAircraft.speed = 0;

                // Headings are set in a second switch, giving the current and assigned heading the
                // same value. This switch also has cases the position switch lacks, such as gate 5
                // for Kingston and Toronto Island.
                switch (GameManager.airport)
                {
                    case Airport.Castlegar:
                        switch (gate)
                        {
                            case 1:
                                tempAircraft.headingAssigned = tempAircraft.heading = 270;
                                break;

                            case 2:
                                tempAircraft.headingAssigned = tempAircraft.heading = 270;
                                break;

                            case 3:
                                tempAircraft.headingAssigned = tempAircraft.heading = 270;
                                break;

                            case 4:
                                tempAircraft.headingAssigned = tempAircraft.heading = 270;
                                break;

                            case 6:
                                tempAircraft.headingAssigned = tempAircraft.heading = 90;
                                break;

                            case 7:
                                tempAircraft.headingAssigned = tempAircraft.heading = 90;
                                break;

                            case 8:
                                tempAircraft.headingAssigned = tempAircraft.heading = 90;
                                break;


                        }
                        break;

                    case Airport.KingstonJamaica:
                        switch (gate)
                        {
                            case 1:
                                tempAircraft.headingAssigned = tempAircraft.heading = 22.5f;
                                break;

                            case 2:
                                tempAircraft.headingAssigned = tempAircraft.heading = 22.5f;
                                break;

                            case 3:
                                tempAircraft.headingAssigned = tempAircraft.heading = 22.5f;
                                break;

                            case 4:
                                tempAircraft.headingAssigned = tempAircraft.heading = 22.5f;
                                break;

                            case 5:
                                tempAircraft.headingAssigned = tempAircraft.heading = 22.5f;
                                break;

                            case 6:
                                tempAircraft.headingAssigned = tempAircraft.heading = 202.5f;
                                break;

                            case 7:
                                tempAircraft.headingAssigned = tempAircraft.heading = 202.5f;
                                break;
                        }
                        break;

                    case Airport.TorontoIsland:
                        switch (gate)
                        {
                            case 1:
                                tempAircraft.headingAssigned = tempAircraft.heading = 5f;
                                break;

                            case 2:
                                tempAircraft.headingAssigned = tempAircraft.heading = 350f;
                                break;

                            case 3:
                                tempAircraft.headingAssigned = tempAircraft.heading = 350f;
                                break;

                            case 4:
                                tempAircraft.headingAssigned = tempAircraft.heading = 350f;
                                break;

                            case 5:
                                tempAircraft.headingAssigned = tempAircraft.heading = 350f;
                                break;
                        }
                        break;

                    case Airport.RockyMountain:
                        switch (gate)
                        {
                            case 1:
                                tempAircraft.headingAssigned = tempAircraft.heading = 35f;
                                break;

                            case 2:
                                tempAircraft.headingAssigned = tempAircraft.heading = 35f;
                                break;

                            case 3:
                                tempAircraft.headingAssigned = tempAircraft.heading = 35f;
                                break;

                            case 4:
                                tempAircraft.headingAssigned = tempAircraft.heading = 35f;
                                break;
                        }
                        break;

                    case Airport.LosAngeles:
                        switch (gate)
                        {
                            case 1:
                                tempAircraft.headingAssigned = tempAircraft.heading = 173f;
                                break;

                            case 2:
                                tempAircraft.headingAssigned = tempAircraft.heading = 173f;
                                break;

                            case 3:
                                tempAircraft.headingAssigned = tempAircraft.heading = 173f;
                                break;

                            case 4:
                                tempAircraft.headingAssigned = tempAircraft.heading = 83;
                                break;

                            case 5:
                                tempAircraft.headingAssigned = tempAircraft.heading = 83;
                                break;

                            case 6:
                                tempAircraft.headingAssigned = tempAircraft.heading = 83;
                                break;

                            case 7:
                                tempAircraft.headingAssigned = tempAircraft.heading = 353;
                                break;

                            case 8:
                                tempAircraft.headingAssigned = tempAircraft.heading = 353;
                                break;

                            case 9:
                                tempAircraft.headingAssigned = tempAircraft.heading = 353;
                                break;
                        }
                        break;

                    case Airport.Boston:
                        switch (gate)
                        {
                            case 1:
                                tempAircraft.headingAssigned = tempAircraft.heading = 211;
                                break;

                            case 2:
                                tempAircraft.headingAssigned = tempAircraft.heading = 211;
                                break;

                            case 3:
                                tempAircraft.headingAssigned = tempAircraft.heading = 211;
                                break;

                            case 4:
                                tempAircraft.headingAssigned = tempAircraft.heading = 211;
                                break;

                            case 5:
                                tempAircraft.headingAssigned = tempAircraft.heading = 224;
                                break;

                            case 6:
                                tempAircraft.headingAssigned = tempAircraft.heading = 15;
                                break;

                            case 7:
                                tempAircraft.headingAssigned = tempAircraft.heading = 31;
                                break;

                            case 8:
                                tempAircraft.headingAssigned = tempAircraft.heading = 31;
                                break;

                            case 9:
                                tempAircraft.headingAssigned = tempAircraft.heading = 31;
                                break;
                        }
                        break;

                    case Airport.LaGuardia:
                        switch (gate)
                        {
                            case 1:
                                tempAircraft.headingAssigned = tempAircraft.heading = 73;
                                break;

                            case 2:
                                tempAircraft.headingAssigned = tempAircraft.heading = 87;
                                break;

                            case 3:
                                tempAircraft.headingAssigned = tempAircraft.heading = 166;
                                break;

                            case 4:
                                tempAircraft.headingAssigned = tempAircraft.heading = 226;
                                break;

                            case 6:
                                tempAircraft.headingAssigned = tempAircraft.heading = 136;
                                break;

                            case 7:
                                tempAircraft.headingAssigned = tempAircraft.heading = 203;
                                break;

                            case 8:
                                tempAircraft.headingAssigned = tempAircraft.heading = 288;
                                break;

                            case 9:
                                tempAircraft.headingAssigned = tempAircraft.heading = 280;
                                break;
                        }
                        break;

                    case Airport.Vancouver:
                        switch (gate)
                        {
                            case 1:
                                tempAircraft.headingAssigned = tempAircraft.heading = 223;
                                break;

                            case 2:
                                tempAircraft.headingAssigned = tempAircraft.heading = 223;
                                break;

                            case 3:
                                tempAircraft.headingAssigned = tempAircraft.heading = 223;
                                break;

                            case 4:
                                tempAircraft.headingAssigned = tempAircraft.heading = 223;
                                break;
                        }
                        break;
                }

                // requestingTaxi marks the aircraft as waiting at the gate, and setTagsOff keeps
                // its label visible. timeStartedWaitingAtGate records Time.time as the start of
                // the wait.
                tempAircraft.flightPhase = FlightPhase.requestingTaxi;
                tempAircraft.airborne = false;
                tempAircraft.timeStartedWaitingAtGate = Time.time;

                // The green ASDE marker is shown and the normal one hidden for the parked
                // aircraft.
                tempAircraft.transform.Find("asdeGreen").GetComponent<MeshRenderer>().enabled = true;
                tempAircraft.transform.Find("asde").GetComponent<MeshRenderer>().enabled = false;
                // Links the pool entry's label and its text object, then replaces the arrival text
                // set in Start with READY.
                tempAircraft.aircraftLabel = aircraftLabelList[i];
                tempAircraft.aircraftLabelText = aircraftLabelList[i].transform.Find("DataTagPanel/SuperText").GetComponent<Text>();
                tempAircraft.aircraftLabelText.text = "READY";

                // gate - 1 indexes the lists built in Start, so gate must be 1 to 9 or the list
                // access throws. The gate's door and height scripts are set closed, and the height
                // script takes the aircraft's gateAngle.
                DoorScript tempDoorScript = gateList[gate - 1].transform.Find("PivotArm").transform.GetComponent<DoorScript>();
                tempDoorScript.open = false;
                GateHeightScript tempGateHeightScript = gateList[gate - 1].transform.GetComponent<GateHeightScript>();
                tempGateHeightScript.open = false;
                tempGateHeightScript.gateAngle = tempAircraft.gateAngle;

                // The gate's jeep is attached to this aircraft in the "connected" state and
                // enabled. Start disabled every jeep, so only the jeeps of filled gates run.
                JeepMotion tempJeepscript = jeepList[gate - 1].transform.GetComponent<JeepMotion>();
                tempJeepscript.aircraft = tempAircraft;
                tempJeepscript.state = "connected";
                tempJeepscript.enabled = true;
                tempJeepscript.targetJeepWheelSpeed = -300f;

                tempAircraft.targetPropSpeed = 1440f;

                break;
            }
        }
    }

    /// <summary>
    /// Compares every active pair once per call (j starts at i + 1), every 0.1 s. Close pairs that
    /// are both slow get a give-way hold on one of them; close fast pairs at similar altitude, both
    /// at or below 500, crash; pairs that separate again are released. Aircraft flagged taxiAnyway
    /// are cleared of any hold and skipped.
    /// </summary>
    public void collisionCheck()
    {
        for (int i = 0; i < aircraftList.Count; i++)
        {
            if (!aircraftList[i].activeSelf)
                continue;

            // taxiAnyway clears the hold on every tick. When aircraft A has the flag, A is not
            // compared with any other aircraft this tick.
            if (aircraftScriptList[i].taxiAnyway)
            {
                aircraftScriptList[i].stopForTraffic = -1;
                aircraftScriptList[i].givingWay = false;
                continue;
            }

            aircraftGameObjectA = aircraftList[i];
            aircraftScriptA = aircraftScriptList[i];

            for (int j = i + 1; j < aircraftList.Count; j++)
            {

                if (!aircraftList[j].activeSelf)
                {
                    continue;
                }

                if (aircraftScriptList[j].taxiAnyway)
                {
                    aircraftScriptList[j].stopForTraffic = -1;
                    aircraftScriptList[j].givingWay = false;
                    continue;
                }

                aircraftGameObjectB = aircraftList[j];
                aircraftScriptB = aircraftScriptList[j];

                // Two stationary aircraft never start a conflict, and a hold between them is not
                // released here either.
                if (aircraftScriptA.speed == 0 && aircraftScriptB.speed == 0)
                {
                    continue;
                }

                // Horizontal distance on the x-z ground plane. yDist holds the z difference;
                // altitude is checked separately.
                xDist = aircraftGameObjectB.transform.position.x - aircraftGameObjectA.transform.position.x;
                yDist = aircraftGameObjectB.transform.position.z - aircraftGameObjectA.transform.position.z;
                separation = Mathf.Sqrt((xDist * xDist) + (yDist * yDist));
                // The conflict radius is the sum of both aircraft's radii, so 60 and 40 give 100.
                // When both are at or below their own taxi speed, the sum of their bump radii is
                // used instead.
                conflictDistance = aircraftScriptA.conflictDistance + aircraftScriptB.conflictDistance;
                if (aircraftScriptA.speed <= aircraftScriptA.taxiSpeed && aircraftScriptB.speed <= aircraftScriptB.taxiSpeed)
                {
                    conflictDistance = aircraftScriptA.bumpConflictDistance + aircraftScriptB.bumpConflictDistance;
                }

                //--------------------------------------------------------------------------------
                // conflict on taxiways
                if ((separation < conflictDistance) && (aircraftScriptA.speed <= conflictSpeed && aircraftScriptB.speed <= conflictSpeed))
                {
                    // A in Range of B?
                    dX = aircraftGameObjectB.transform.position.x - aircraftGameObjectA.transform.position.x;
                    // Taxiway case: inside the radius, with both speeds at or below conflictSpeed.
                    // dX and dZ point from A to B.
                    dZ = aircraftGameObjectB.transform.position.z - aircraftGameObjectA.transform.position.z;
                    // Atan2(dZ, dX) is the maths angle, measured counter-clockwise from +x.
                    // Negating it and adding 90 gives a compass bearing, clockwise from +z, with
                    // 57.3 as degrees per radian. B due north of A (dX 0, dZ above 0) gives 0; due
                    // east gives 90.
                    bearingA = -(Mathf.Atan2(dZ, dX) * 57.3f) + 90;

                    // The relative bearing is folded into 0 to 180: how far the other aircraft is
                    // off A's nose. A bearing of 10 with a heading of 350 gives -340, then 340,
                    // then 360 - 340 = 20.
                    relativeBearingA = bearingA - aircraftScriptA.heading;
                    positiveRelativeBearingA = relativeBearingA >= 0 ? relativeBearingA : -relativeBearingA;

                    if (positiveRelativeBearingA > 360)
                    {
                        positiveRelativeBearingA -= 360;
                    }
                    // we are talking about intercept geometry here, not 'front of me' geometry
                    if (positiveRelativeBearingA > 180)
                    {
                        positiveRelativeBearingA = 360 - positiveRelativeBearingA;
                    }
                    // An aircraft pushing back moves tail first, so its angle is measured from the
                    // tail instead: 20 off the nose becomes 160.
                    if (aircraftScriptA.pushback)
                    {
                        positiveRelativeBearingA = 180f - positiveRelativeBearingA;
                    }

                    // B in range of A?
                    dX = aircraftGameObjectA.transform.position.x - aircraftGameObjectB.transform.position.x;
                    dZ = aircraftGameObjectA.transform.position.z - aircraftGameObjectB.transform.position.z;
                    bearingB = -(Mathf.Atan2(dZ, dX) * 57.3f) + 90;

                    relativeBearingB = bearingB - aircraftScriptB.heading;
                    positiveRelativeBearingB = relativeBearingB >= 0f ? relativeBearingB : -relativeBearingB;

                    if (positiveRelativeBearingB > 360)
                    {
                        positiveRelativeBearingB -= 360;
                    }
                    // we are talking about intercept geometry here, not 'front of me' geometry
                    if (positiveRelativeBearingB > 180)
                    {
                        positiveRelativeBearingB = 360 - positiveRelativeBearingB;
                    }
                    if (aircraftScriptB.pushback)
                    {
                        positiveRelativeBearingB = 180f - positiveRelativeBearingB;
                    }

                    // The aircraft pointing more directly at the other (the smaller angle) gives
                    // way, unless it already is giving way. It records which aircraft it stops
                    // for, the other records which aircraft it holds, and the giving-way
                    // aircraft's assigned heading is saved and then frozen at its current heading.
                    // Equal angles change nothing.
                    if (positiveRelativeBearingA < positiveRelativeBearingB && aircraftScriptA.givingWay == false)
                    {
                        aircraftScriptA.stopForTraffic = aircraftScriptB.arrayPos;
                        aircraftScriptB.holdingAircraft = aircraftScriptA.arrayPos;
                        aircraftScriptA.givingWay = true;
                        aircraftScriptA.headingAssignedBeforeGivingWay = aircraftScriptA.headingAssigned;
                        aircraftScriptA.headingAssigned = aircraftScriptA.heading;
                    }
                    else if (positiveRelativeBearingB < positiveRelativeBearingA && aircraftScriptB.givingWay == false)
                    {
                        aircraftScriptB.stopForTraffic = aircraftScriptA.arrayPos;
                        aircraftScriptA.holdingAircraft = aircraftScriptB.arrayPos;
                        aircraftScriptB.givingWay = true;
                        aircraftScriptB.headingAssignedBeforeGivingWay = aircraftScriptB.headingAssigned;
                        aircraftScriptB.headingAssigned = aircraftScriptB.heading;
                    }

                    // Deadlock check
                    if (aircraftScriptA.stopForTraffic == aircraftScriptB.arrayPos && aircraftScriptB.stopForTraffic == aircraftScriptA.arrayPos)
                    {
                        // If each aircraft ends up stopped for the other, both holds are dropped
                        // and the saved headings restored, so neither waits forever.
                        aircraftScriptA.stopForTraffic = -1;
                        aircraftScriptB.stopForTraffic = -1;
                        aircraftScriptA.givingWay = false;
                        aircraftScriptB.givingWay = false;

                        aircraftScriptA.headingAssigned = aircraftScriptA.headingAssignedBeforeGivingWay;
                        aircraftScriptB.headingAssigned = aircraftScriptB.headingAssignedBeforeGivingWay;

                        continue;
                    }
                }
                //--------------------------------------------------------------------------------
                // conflict in airspace

                else if (separation < conflictDistance)
                {
                    // Close, but at least one aircraft faster than conflictSpeed: handled as
                    // airborne, and it crashes only if the altitudes differ by less than
                    // verticalConflictDistance.
                    if (Mathf.Abs(aircraftGameObjectA.transform.position.y - aircraftGameObjectB.transform.position.y) < verticalConflictDistance)
                    {

                        // When both aircraft are already crashed, the whole check ends for this
                        // tick, and later pairs are not examined until the next call.
                        if (aircraftScriptA.crashed && aircraftScriptB.crashed)
                        {
                            return;
                        }
                        else
                        {
                            // Pairs where either aircraft is above 500 units are skipped.
                            if (aircraftGameObjectA.transform.position.y > 500f || aircraftGameObjectB.transform.position.y > 500f)
                            {
                                continue;
                            }
                            UnityEngine.Debug.Log("Crash: a " + aircraftScriptA.speed + " " + aircraftScriptA.flightPhase + " " + aircraftScriptA.aircraftType + " " + aircraftGameObjectA.transform.position.x + " " + aircraftGameObjectA.transform.position.y + " " + aircraftGameObjectA.transform.position.z
                                + "; b " + aircraftScriptB.speed + " " + aircraftScriptB.flightPhase + " " + aircraftScriptB.aircraftType + " " + aircraftGameObjectB.transform.position.x + " " + aircraftGameObjectB.transform.position.y + " " + aircraftGameObjectB.transform.position.z);
                            // Stores the pair and flags both as crashed before createCrash runs,
                            // since createCrash reads the scratch fields set for this pair.
                            crashedAircraftScriptA = aircraftScriptA;
                            crashedAircraftScriptB = aircraftScriptB;
                            aircraftScriptA.crashed = true;
                            aircraftScriptB.crashed = true;
                            createCrash();
                            // Only these three modes end the session after a crash, 5 s later in
                            // scaled time. Continuous play and the fire modes carry on.
                            if (GameManager.gameMode == GameMode.buildingTraffic || GameManager.gameMode == GameMode.timeTrial ||
                                GameManager.gameMode == GameMode.move100)
                            {
                                Invoke("endGameDueCrash", 5f);
                            }
                            // adjustSanitySlider subtracts, so -0.5 raises sessionSanity by 0.5,
                            // capped at 1. Returning ends the check, so at most one crash is
                            // created per tick.
                            adjustSanitySlider(-0.5f);
                            return;
                        }
                    }
                }
                //--------------------------------------------------------------------------------
                // cleanup
                else if (separation > (conflictDistance * 1.1f))
                {
                    // Release needs 110% of the radius, so a pair near the edge does not toggle
                    // every tick. With a radius of 100, a hold starts under 100 and ends only
                    // beyond 110. Only an aircraft stopped for this particular partner is
                    // released, with its saved heading restored.
                    if (aircraftScriptA.givingWay && aircraftScriptA.stopForTraffic == aircraftScriptB.arrayPos)
                    {
                        aircraftScriptA.stopForTraffic = -1;
                        aircraftScriptA.givingWay = false;
                        aircraftScriptA.holdingAircraft = -1;
                        aircraftScriptA.headingAssigned = aircraftScriptA.headingAssignedBeforeGivingWay;
                    }
                    if (aircraftScriptB.givingWay && aircraftScriptB.stopForTraffic == aircraftScriptA.arrayPos)
                    {
                        aircraftScriptB.stopForTraffic = -1;
                        aircraftScriptB.holdingAircraft = -1;
                        aircraftScriptB.givingWay = false;
                        aircraftScriptB.headingAssigned = aircraftScriptB.headingAssignedBeforeGivingWay;
                    }
                }
            }
        }
    }

    /// <summary>
    /// Each frame turns the tower camera toward newRot by a fraction (8 * deltaTime) of the
    /// remaining angle, about 0.13 at 60 fps, and stops within 3 degrees. It compares raw Euler
    /// values, and while time is paused deltaTime is 0, so the turn halts.
    /// </summary>
    IEnumerator CameraAimCoroutine(float newRot)
    {
        while (Mathf.Abs(towerCam.transform.localEulerAngles.y - newRot) > 3.0f)
        {
            towerCam.transform.localEulerAngles = new Vector3(towerCam.transform.localEulerAngles.x,
                                                 Mathf.Lerp(towerCam.transform.localEulerAngles.y, newRot, 8.0f * Time.deltaTime),
                                                 towerCam.transform.localEulerAngles.z);
            yield return null;
        }
    }

    /// <summary>
    /// Handles the visual and scoring side of a crash between aircraftScriptA and aircraftScriptB
    /// as collisionCheck left them. It hides their labels, leaves any pilot view, aims the tower
    /// camera, records a mishap and 2000 lost points, frees aircraft held behind them, spawns
    /// explosions and debris, flags both for replay and removes them.
    /// </summary>
    void createCrash()
    {
        aircraftScriptA.aircraftLabel.SetActive(false);
        aircraftScriptB.aircraftLabel.SetActive(false);


        // kick to TC2 camera if in aircraft cockpit
        if (main.aircraftWithActiveCamera != null)
        {
            // If a pilot camera is in use, the view returns to the control room unless the tower
            // or threshold camera is already on, and the pilot camera is switched off.
            if (cam1.enabled == false && cam2.enabled == false)
            {
                toggleCameras(1);
            }
            main.aircraftWithActiveCamera.transform.Find("PilotCam").GetComponent<Camera>().enabled = false;
            main.aircraftWithActiveCamera = null;
        }

        // Aim tower camera at crash
        float dX = aircraftScriptA.transform.position.x - towerCam.transform.position.x;
        float dZ = aircraftScriptA.transform.position.z - towerCam.transform.position.z;
        // Atan2(dX, dZ) gives the compass bearing from the tower camera to aircraft A. Results
        // below 1 get 360 added, so -30 becomes 330 and 0.5 becomes 360.5.
        float rotation = Mathf.Atan2(dX, dZ) * 57.3f;
        if (rotation < 1.0f)
        {
            rotation += 360.0f;
        }
        // The camera turns only when it is more than 25 degrees off and not within 25 degrees
        // across the 0/360 wrap. A yaw of 350 and a bearing of 10, for example, do not trigger a
        // turn.
        if (Mathf.Abs(towerCam.transform.localEulerAngles.y - rotation) > 25.0f)
        {
            if (Mathf.Abs(towerCam.transform.localEulerAngles.y - rotation) < (360.0f - 25.0f))
            {
                StartCoroutine(CameraAimCoroutine(rotation));
            }
        }

        // adjustScore keeps the score at or above 0, so a score of 1500 becomes 0.
        adjustMishaps(1);
        adjustScore(-2000);

        // Confirm no other planes waiting on this one
        if (aircraftScriptA.holdingAircraft != -1)
        {
            // Any aircraft stopped for one of the crashed aircraft is released, since the aircraft
            // it was waiting for is about to be removed.
            aircraftScriptList[aircraftScriptA.holdingAircraft].stopForTraffic = -1;
        }

        if (aircraftScriptB.holdingAircraft != -1)
        {
            aircraftScriptList[aircraftScriptB.holdingAircraft].stopForTraffic = -1;
        }

        // Both explosions are destroyed after 3 s.
        explosion1 = Instantiate(explosion, aircraftGameObjectA.transform.position, aircraftGameObjectA.transform.localRotation);
        explosion2 = Instantiate(explosion, aircraftGameObjectB.transform.position, aircraftGameObjectB.transform.localRotation);
        Destroy(explosion1, 3f);
        Destroy(explosion2, 3f);

        // The debris prefab is chosen by type, and a type without a case keeps debris320. Aircraft
        // B reuses the same variable, so a type without a case for B gets A's debris.
        GameObject debris = debris320;
        switch (aircraftScriptA.aircraftType)
        {
            case AircraftType.A320:
                debris = debris320;
                break;

            case AircraftType.MD80:
                debris = debris320;
                break;

            case AircraftType.B747:
                debris = debris747;
                break;

            case AircraftType.B777:
                debris = debris747;
                break;

            case AircraftType.B757:
                debris = debris757;
                break;

            case AircraftType.B767:
                debris = debris767;
                break;

            case AircraftType.DH8:
                debris = debrisDH8;
                break;

            case AircraftType.B787:
                debris = debris767;
                break;

            case AircraftType.A380:
                debris = debris747;
                break;

            case AircraftType.MD11:
                debris = debris747;
                break;

            case AircraftType.DH8C:
                debris = debrisDH8;
                break;

            case AircraftType.Concorde:
                debris = debris757;
                break;

            case AircraftType.C172F:
                debris = debris_floater;
                break;
            case AircraftType.DHC2F:
                debris = debris_floater;
                break;
            case AircraftType.DHC3F:
                debris = debris_floater;
                break;
            case AircraftType.DHC6F:
                debris = debris_floater;
                break;
            case AircraftType.CL215F:
                debris = debris_floater;
                break;

            case AircraftType.CL215L:
                debris = debris_floater;
                break;

            case AircraftType.DC10:
                debris = debris767;
                break;

            case AircraftType.DC6:
                debris = debrisDH8;
                break;

            case AircraftType.BER2:
                debris = debrisDH8;
                break;

            case AircraftType.GLF4:
                debris = debrisDH8;
                break;

            case AircraftType.SW4:
                debris = debrisDH8;
                break;

            case AircraftType.B737:
                debris = debris320;
                break;
        }

        debris1 = Instantiate(debris, aircraftGameObjectA.transform.position, aircraftGameObjectA.transform.localRotation);

        switch (aircraftScriptB.aircraftType)
        {
            case AircraftType.A320:
                debris = debris320;
                break;

            case AircraftType.MD80:
                debris = debris320;
                break;

            case AircraftType.B747:
                debris = debris747;
                break;

            case AircraftType.B777:
                debris = debris747;
                break;

            case AircraftType.B757:
                debris = debris757;
                break;

            case AircraftType.B767:
                debris = debris767;
                break;

            case AircraftType.DH8:
                debris = debrisDH8;
                break;

            case AircraftType.B787:
                debris = debris767;
                break;

            case AircraftType.A380:
                debris = debris747;
                break;

            case AircraftType.MD11:
                debris = debris747;
                break;

            case AircraftType.DH8C:
                debris = debrisDH8;
                break;

            case AircraftType.Concorde:
                debris = debris757;
                break;

            case AircraftType.C172F:
                debris = debris_floater;
                break;
            case AircraftType.DHC2F:
                debris = debris_floater;
                break;
            case AircraftType.DHC3F:
                debris = debris_floater;
                break;
            case AircraftType.DHC6F:
                debris = debris_floater;
                break;
            case AircraftType.CL215F:
                debris = debris_floater;
                break;

            case AircraftType.CL215L:
                debris = debris_floater;
                break;

            case AircraftType.DC10:
                debris = debris767;
                break;

            case AircraftType.DC6:
                debris = debrisDH8;
                break;

            case AircraftType.BER2:
                debris = debrisDH8;
                break;

            case AircraftType.GLF4:
                debris = debrisDH8;
                break;

            case AircraftType.SW4:
                debris = debrisDH8;
                break;

            case AircraftType.B737:
                debris = debris320;
                break;
        }

        debris2 = Instantiate(debris, aircraftGameObjectB.transform.position, aircraftGameObjectB.transform.localRotation);

        // Each debris piece moves along the aircraft's heading at its speed: x = cos(heading - 90)
        // * speed, which equals sin(heading) * speed, and z = sin(90 - heading) * speed, which
        // equals cos(heading) * speed. A heading of 90 at speed 100 gives (100, 0, 0), due east.
        // Every child of the debris prefab needs a Rigidbody.
        foreach (Transform child in debris1.transform)
        {
            child.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(Mathf.Cos((-90f + aircraftScriptA.heading) * Mathf.Deg2Rad) * aircraftScriptA.speed, 0f,
                                                                                Mathf.Sin((90f - aircraftScriptA.heading) * Mathf.Deg2Rad) * aircraftScriptA.speed);
        }
        foreach (Transform child in debris2.transform)
        {
            child.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(Mathf.Cos((-90f + aircraftScriptB.heading) * Mathf.Deg2Rad) * aircraftScriptB.speed, 0f,
                                                                                Mathf.Sin((90f - aircraftScriptB.heading) * Mathf.Deg2Rad) * aircraftScriptB.speed);
        }

        // Debris lasts 15 s unless endGameDueCrash destroys it sooner.
        Destroy(debris1, 15f);
        Destroy(debris2, 15f);

        // enabledForReplay lets replay reactivate both aircraft after removeExpiredAircraft takes
        // them out.
        aircraftScriptA.enabledForReplay = true;
        aircraftScriptB.enabledForReplay = true;
        aircraftScriptA.removeExpiredAircraft();
        aircraftScriptB.removeExpiredAircraft();

        sounds.playExplosion();
    }

    /// <summary>
    /// Adds the floored value and keeps the score at or above 0.
    /// </summary>
    public override void adjustScore(float value)
    {
        Stats.sessionScore += Mathf.Floor(value);

        if (Stats.sessionScore < 0)
        {
            Stats.sessionScore = 0;
        }
        scoreText.text = "SCORE:  " + Stats.sessionScore.ToString();
    }

    /// <summary>
    /// Updates landings and applies the game-mode rules (busyness steps, milestone messages,
    /// move100 ending). It then refreshes the move100 counter as 100 minus all movements, so 40
    /// landings and 35 takeoffs leave 25, and checks achievements.
    /// </summary>
    public override void adjustLandings(int value)
    {
        Stats.sessionLandings += value;
        landingsText.text = "ARRIVALS:  " + Stats.sessionLandings.ToString();
        takeActionForGameMode();

        if (GameManager.gameMode == GameMode.move100)
        {
            float planesLeft = 100f - Stats.sessionLandings - Stats.sessionTakeoffs;
            counterValueText.text = planesLeft.ToString();
        }

        GameManager.checkForAndSaveAchievements(this, MovementType.landing);
    }

    /// <summary>
    /// Takeoff counterpart of adjustLandings, with the same mode rules, counter and achievement
    /// check.
    /// </summary>
    public override void adjustTakeoffs(int value)
    {
        Stats.sessionTakeoffs += value;
        takeoffsText.text = "DEPARTURES:  " + Stats.sessionTakeoffs.ToString();
        takeActionForGameMode();

        if (GameManager.gameMode == GameMode.move100)
        {
            float planesLeft = 100f - Stats.sessionLandings - Stats.sessionTakeoffs;
            counterValueText.text = planesLeft.ToString();
        }

        GameManager.checkForAndSaveAchievements(this, MovementType.takeoff);
    }

    /// <summary>
    /// Updates the crash count and checks crash achievements.
    /// </summary>
    public override void adjustMishaps(int value)
    {
        Stats.sessionMishaps += value;
        mishapsText.text = "CRASHES:  " + Stats.sessionMishaps.ToString();
        GameManager.checkForAndSaveCrashAchievements(this);
    }

    /// <summary>
    /// Called every 0.1 s from UpdateTest, so elapsed time counts calls rather than reading a
    /// clock. In time trial it shows countdown messages at 5, 10 and 13 minutes elapsed and ends
    /// the session at 15 minutes.
    /// </summary>
    public override void updateTimeElapsedCounter()
    {
        Stats.sessionTimeElapsed += 0.1f;

        float minutes = Mathf.Floor(Stats.sessionTimeElapsed / 60);
        float seconds = Mathf.Floor(Stats.sessionTimeElapsed % 60);

        if (GameManager.gameMode == GameMode.timeTrial && Stats.sessionTimeElapsed >= 300f && !tenMinutesLeftNotification)
        {
            displayAchievementNotification("10 minutes to go!  Keep those planes moving!", false);
            tenMinutesLeftNotification = true;
        }

        if (GameManager.gameMode == GameMode.timeTrial && Stats.sessionTimeElapsed >= 600f && !fiveMinutesLeftNotification)
        {
            displayAchievementNotification("Only 5 minutes left!  Let's push some tin!", false);
            fiveMinutesLeftNotification = true;
        }

        if (GameManager.gameMode == GameMode.timeTrial && Stats.sessionTimeElapsed >= 780f && !twoMinutesLeftNotification)
        {
            displayAchievementNotification("Hurry!  Only 2 minutes left!", false);
            twoMinutesLeftNotification = true;
        }

        // Runs on every tick after 900 s, but endGameDueSuccess returns at once when the game-over
        // popup is already open.
        if (GameManager.gameMode == GameMode.timeTrial && Stats.sessionTimeElapsed >= 900f)
        {
            endGameDueSuccess();
        }

        // Pads the seconds: 125.3 s is 2 minutes and 5 seconds, shown as "2:05".
        if (seconds < 10)
        {
            timeElapsedText.text = "TIME ELAPSED:  " + minutes.ToString() + ":0" + seconds.ToString();
        }
        else
        {
            timeElapsedText.text = "TIME ELAPSED:  " + minutes.ToString() + ":" + seconds.ToString();
        }

        // Counts down from 15:00 as 14 minus minutes and 60 minus seconds. At 125.3 s that is 12
        // and 55, shown as "12:55". On a whole minute the seconds value is 0, so 60 is shown as
        // ":00" with the minute raised: 120 s shows "13:00". From 15 minutes on, "0:00" is shown
        // whenever the earlier branches do not apply.
        if (GameManager.gameMode == GameMode.timeTrial)
        {
            float tempMinutes = 14 - minutes;
            float tempSeconds = 60 - seconds;
            if (tempSeconds < 10)
            {
                counterValueText.text = tempMinutes.ToString() + ":0" + tempSeconds.ToString();
            }
            else if (tempSeconds == 60)
            {
                tempMinutes += 1;
                counterValueText.text = tempMinutes.ToString() + ":00";
            }
            else if (minutes >= 15)
            {
                counterValueText.text = "0:00";
            }
            else
            {
                counterValueText.text = tempMinutes.ToString() + ":" + tempSeconds.ToString();
            }
        }
    }

    /// <summary>
    /// Subtracts value, clamps the result to 0 to 1, then colours the image: above 0.66 red, above
    /// 0.33 yellow, otherwise green. So 0.7 is red and 0.5 is yellow.
    /// </summary>
    public override void adjustSanitySlider(float value)
    {
        Stats.sessionSanity -= value;
        if (Stats.sessionSanity < 0)
        {
            Stats.sessionSanity = 0;
        }
        if (Stats.sessionSanity > 1)
        {
            Stats.sessionSanity = 1;
        }
        sanitySlider.value = Stats.sessionSanity;
        if (sanitySlider.value > 0.66)
        {
            sanityImage.color = Color.red;
        }
        else if (sanitySlider.value > 0.33)
        {
            sanityImage.color = Color.yellow;
        }
        else
        {
            sanityImage.color = Color.green;
        }
    }

    /// <summary>
    /// Shows every label, including labels of pool entries that are not active.
    /// </summary>
    public override void setTagsOn()
    {
        for (int i = 0; i < aircraftLabelList.Count; i++)
        {
            aircraftLabelList[i].SetActive(true);
        }
    }

    /// <summary>
    /// Keeps labels on only for aircraft requesting taxi. aircraftScriptList[i] and
    /// aircraftLabelList[i] must belong to the same aircraft.
    /// </summary>
    public override void setTagsOff()
    {
        for (int i = 0; i < aircraftLabelList.Count; i++)
        {
            if (aircraftScriptList[i].flightPhase == FlightPhase.requestingTaxi)
            {
                aircraftLabelList[i].SetActive(true);
            }
            else
            {
                aircraftLabelList[i].SetActive(false);
            }
        }
    }

    /// <summary>
    /// Records in Main whether tags were always on, then switches the setting to clickOn. It
    /// changes only the setting, not the labels themselves.
    /// </summary>
    public override void hideTagsFromPilotCam()
    {
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            main.rememberIfTagsWereOnBeforePilotCam = true;
        }
        else
        {
            main.rememberIfTagsWereOnBeforePilotCam = false;
        }

        GameManager.aircraftLabelSetting = AicraftLabelSetting.clickOn;
    }

    /// <summary>
    /// Restores alwaysOn when it was recorded before the pilot view, then applies the current
    /// setting to every label.
    /// </summary>
    public override void showTagsAfterPilotCam()
    {
        if (main.rememberIfTagsWereOnBeforePilotCam == true)
        {
            GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
        }
        if (GameManager.aircraftLabelSetting == AicraftLabelSetting.alwaysOn)
        {
            setTagsOn();
        }
        else
        {
            setTagsOff();
        }
    }

    /// <summary>
    /// Hides every label regardless of the setting. Used when popups open and at game over.
    /// </summary>
    public override void hideTags()
    {
        for (int i = 0; i < aircraftLabelList.Count; i++)
        {
            aircraftLabelList[i].SetActive(false);
        }
    }

    /// <summary>
    /// Called after every landing and takeoff with the new total of movements. Building traffic
    /// raises GameManager.busyness in steps from 4 to 15 as movements grow, the other modes show
    /// milestone messages, and move100 ends the session at 100 movements.
    /// </summary>
    public void takeActionForGameMode()
    {

        float totalMoves = Stats.sessionLandings + Stats.sessionTakeoffs;

        switch (GameManager.gameMode)
        {
            // Each band sets a fixed rate, and the message appears only when the current rate is
            // below the band's level, which is the first movement in the band. Going from 19 to 20
            // movements finds rate 5, shows the message and sets 6; the 21st movement finds 6 and
            // stays silent. Start sets the rate to 5, so the first movement lowers it to 4 without
            // a message.
            case GameMode.buildingTraffic:
                if (totalMoves < 10)
                {
                    GameManager.busyness = 4;
                }
                else if (totalMoves < 20)
                {
                    if (GameManager.busyness < 5)
                    {
                        displayAchievementNotification("The traffic rate is increasing...", false);
                    }
                    GameManager.busyness = 5;
                }
                else if (totalMoves < 30)
                {
                    if (GameManager.busyness < 6)
                    {
                        displayAchievementNotification("Great job! Adding a little more traffic...", false);
                    }
                    GameManager.busyness = 6;
                }
                else if (totalMoves < 40)
                {
                    if (GameManager.busyness < 7)
                    {
                        displayAchievementNotification("Let's see if you can handle more traffic...", false);
                    }
                    GameManager.busyness = 7;
                }
                else if (totalMoves < 60)
                {
                    if (GameManager.busyness < 8)
                    {
                        displayAchievementNotification("Turning up the traffic rate...", false);
                    }
                    GameManager.busyness = 8;
                }
                else if (totalMoves < 95)
                {
                    if (GameManager.busyness < 9)
                    {
                        displayAchievementNotification("The traffic rate is increasing...", false);
                    }
                    GameManager.busyness = 9;
                }
                else if (totalMoves < 130)
                {
                    if (GameManager.busyness < 10)
                    {
                        displayAchievementNotification("Can you handle LEVEL 10 traffic?", false);
                    }
                    GameManager.busyness = 10;
                }
                else if (totalMoves < 160)
                {
                    if (GameManager.busyness < 11)
                    {
                        displayAchievementNotification("Adding more traffic...", false);
                    }
                    GameManager.busyness = 11;
                }
                else if (totalMoves < 185)
                {
                    if (GameManager.busyness < 12)
                    {
                        displayAchievementNotification("Adding even more traffic.", false);
                    }
                    GameManager.busyness = 12;
                }
                else if (totalMoves < 210)
                {
                    if (GameManager.busyness < 13)
                    {
                        displayAchievementNotification("It's about to get even busier!", false);
                    }
                    GameManager.busyness = 13;
                }
                else if (totalMoves < 235)
                {
                    if (GameManager.busyness < 14)
                    {
                        displayAchievementNotification("A little more traffic...", false);
                    }
                    GameManager.busyness = 14;
                }
                else
                {
                    if (GameManager.busyness < 15)
                    {
                        displayAchievementNotification("Here comes Max Traffic!!", false);
                    }
                    GameManager.busyness = 15;
                }
                break;

            // Messages fire at exact totals, and each total is reached once as long as movements
            // are added one at a time.
            case GameMode.timeTrial:
                if (totalMoves == 5)
                {
                    displayAchievementNotification("5 planes moved!", false);
                }
                if (totalMoves == 10)
                {
                    displayAchievementNotification("10 planes moved...", false);
                }
                if (totalMoves == 20)
                {
                    displayAchievementNotification("You've moved 20 planes!", false);
                }
                if (totalMoves == 30)
                {
                    displayAchievementNotification("30 planes!  You are doing great!", false);
                }
                if (totalMoves == 40)
                {
                    displayAchievementNotification("40 planes! Keep them rolling!!", false);
                }
                if (totalMoves == 50)
                {
                    displayAchievementNotification("50 planes! Wow!!", false);
                }
                if (totalMoves == 60)
                {
                    displayAchievementNotification("YOU ARE A MACHINE!!", false);
                }
                break;

            case GameMode.move100:
                if (totalMoves == 5)
                {
                    displayAchievementNotification("5 planes moved!", false);
                }
                if (totalMoves == 10)
                {
                    displayAchievementNotification("10 planes moved!  90 to go!", false);
                }
                if (totalMoves == 20)
                {
                    displayAchievementNotification("You've moved 20 planes!  Keep them moving!", false);
                }
                if (totalMoves == 30)
                {
                    displayAchievementNotification("Successfully moved 30 planes!", false);
                }
                if (totalMoves == 50)
                {
                    displayAchievementNotification("50 planes moved!  50 to go!", false);
                }
                if (totalMoves == 75)
                {
                    displayAchievementNotification("You've moved 75 planes!  Only 25 to go!", false);
                }
                if (totalMoves == 90)
                {
                    displayAchievementNotification("90 planes moved, you're almost there!", false);
                }
                // The session ends at 100 movements, and endGameDueSuccess ignores repeat calls.
                if (totalMoves >= 100)
                {
                    endGameDueSuccess();
                }
                break;

            case GameMode.continuousPlay:
                if (totalMoves == 5)
                {
                    displayAchievementNotification("5 planes moved!", false);
                }
                if (totalMoves == 10)
                {
                    displayAchievementNotification("You've moved 10 planes!", false);
                }
                // A message for every multiple of 25 from 25 upward; 5 and 10 get their own
                // messages.
                if (totalMoves % 25 == 0 && totalMoves > 0)
                {
                    displayAchievementNotification("You've moved " + totalMoves + " planes!", false);
                }
                break;
        }
    }

    /// <summary>
    /// Shows the crash game-over popup. The failure sound plays before the guard, so a second call
    /// plays it again but skips the rest. The method sets replaying, removes the remaining debris
    /// at once, fades the popup in and hides tags. It then sets the title and feedback for the
    /// three modes that collisionCheck invokes it for, and saves the score.
    /// </summary>
    public override void endGameDueCrash()
    {
        sounds.playFailure();
        if (popupGameOver.activeSelf == true)
        {
            return;
        }
        replaying = true;


        Destroy(debris1);
        Destroy(debris2);

        popupGameOver.SetActive(true);
        gameOverCanvas.alpha = 0;
        gameOverInternalCanvas.alpha = 0;
        StartCoroutine("Fade");
        hideTags();

        switch (GameManager.gameMode)
        {
            case GameMode.move100:
                gameOverTitle = "A CRASH HAS ENDED YOUR SHIFT";
                gameOverFeedback = "YOU SCORED " + Stats.sessionScore.ToString() + " POINTS.";
                break;

            case GameMode.timeTrial:
                gameOverTitle = "A CRASH HAS ENDED YOUR SHIFT";
                float tempMoves = Stats.sessionLandings + Stats.sessionTakeoffs;
                gameOverFeedback = "YOU MOVED " + tempMoves.ToString() + " PLANES.";
                break;

            case GameMode.buildingTraffic:
                gameOverTitle = "A CRASH HAS ENDED YOUR SHIFT";
                float totalMoves = Stats.sessionLandings + Stats.sessionTakeoffs;
                gameOverFeedback = "YOU MOVED " + totalMoves.ToString() + " PLANES.";
                break;
        }

        gameOverTitleText.text = gameOverTitle;
        gameOverFeedbackText.text = gameOverFeedback;

        GameManager.saveScore();
    }

    /// <summary>
    /// Shows the success game-over popup once. It is reached from the end of a time trial, from
    /// move100 completion and, through Invoke, from a fire being extinguished. The replay button is
    /// hidden by path, so replay is offered only after a crash.
    /// </summary>
    public void endGameDueSuccess()
    {
        if (popupGameOver.activeSelf == true)
        {
            return;
        }

        popupGameOver.SetActive(true);
        GameObject.Find("UI/Panels/PopupGameOver/Panel/ReplayButton").SetActive(false);

        gameOverCanvas.alpha = 0;
        gameOverInternalCanvas.alpha = 0;
        StartCoroutine("Fade");
        hideTags();

        switch (GameManager.gameMode)
        {
            case GameMode.move100:
                gameOverTitle = "EXCELLENT JOB!";
                gameOverFeedback = "YOU SCORED " + Stats.sessionScore.ToString() + " POINTS.";
                break;

            case GameMode.timeTrial:
                gameOverTitle = "YOU COMPLETED YOUR SHIFT!";
                float tempMoves = Stats.sessionLandings + Stats.sessionTakeoffs;
                gameOverFeedback = "YOU MOVED " + tempMoves.ToString() + " PLANES.";
                break;

            // Fire modes show the sentence built in checkNumPlanesWaiting.
            case GameMode.fire:
                gameOverTitle = "THE FIRE HAS BEEN EXTINGUISHED!";
                gameOverFeedback = fireCompletionTempString;
                break;

            case GameMode.largeFire:
                gameOverTitle = "THE FIRE HAS BEEN EXTINGUISHED!";
                gameOverFeedback = fireCompletionTempString;
                break;
        }

        gameOverTitleText.text = gameOverTitle;
        gameOverFeedbackText.text = gameOverFeedback;
        GameManager.saveScore();
        sounds.playSuccess();
    }

    /// <summary>
    /// Hides HUD panels found by path; Find returns only active objects, so the null checks skip
    /// panels already hidden. It then raises gameOverCanvas alpha by 0.01 every 0.02 s of scaled
    /// time.
    /// </summary>
    private IEnumerator Fade()
    {

        if (GameObject.Find("UI/Panels/Counter") != null)
        {
            GameObject.Find("UI/Panels/Counter").SetActive(false);
        }
        if (GameObject.Find("UI/Panels/Traffic Rate") != null)
        {
            GameObject.Find("UI/Panels/Traffic Rate").SetActive(false);
        }
        if (GameObject.Find("UI/Panels/achievementNotification") != null)
        {
            GameObject.Find("UI/Panels/achievementNotification").SetActive(false);
        }
        if (GameObject.Find("UI/Panels/Panel_Toolbar") != null)
        {
            GameObject.Find("UI/Panels/Panel_Toolbar").SetActive(false);
        }
        if (GameObject.Find("UI/Panels/madTweets") != null)
        {
            GameObject.Find("UI/Panels/madTweets").SetActive(false);
        }
        for (float f = 0; f <= 1; f += 0.01f)
        {
            gameOverCanvas.alpha = f;

            // Around the 95th step, roughly 1.9 s in, both canvases are set to 1, the game is
            // paused, every aircraft's sounds are stopped and the loop ends. The fade itself runs
            // in scaled time, before the pause.
            if (f >= 0.95f)
            {
                gameOverCanvas.alpha = 1f;
                gameOverInternalCanvas.alpha = 1f;
                pauseFunction();
                for (int i = 0; i < aircraftScriptList.Count; i++)
                {
                    aircraftScriptList[i].killSounds();
                }
                pauseButton.SetActive(false);
                playButton.SetActive(true);
                break;
            }
            yield return new WaitForSeconds(0.02f);
        }
    }

    /// <summary>
    /// Passes the text to the notification window. img defaults to true, while most calls in this
    /// class pass false.
    /// </summary>
    public override void displayAchievementNotification(string value, bool img = true)
    {
        achievementNotification.showWindow(value, img);
    }

    /// <summary>
    /// Shakes the main camera for 0.5 s with random rotations of up to 0.1 degrees. damper = 1 -
    /// clamp(4p - 3, 0, 1) keeps full strength for the first 75% and then fades linearly; at p =
    /// 0.875 it is 0.5. originalCamRotation refers to the live transform, not a copy, so its z is
    /// the current value each frame. At the end, cam1 and cam2 are set to their remembered yaws
    /// with zero pitch and roll.
    /// </summary>
    private IEnumerator Shake()
    {
        float elapsed = 0.0f;
        float duration = 0.5f;
        float magnitude = 0.1f;

        Transform originalCamRotation = Camera.main.transform;

        while (elapsed < duration)
        {
            elapsed += Time.deltaTime;

            float percentComplete = elapsed / duration;
            float damper = 1.0f - Mathf.Clamp(4.0f * percentComplete - 3.0f, 0.0f, 1.0f);

            float x = UnityEngine.Random.value * 2.0f - 1.0f;
            float y = UnityEngine.Random.value * 2.0f - 1.0f;
            x *= magnitude * damper;
            y *= magnitude * damper;

            Camera.main.transform.Rotate(x, y, originalCamRotation.localEulerAngles.z, Space.World);
            yield return null;
        }

        cam1.transform.localEulerAngles = new Vector3(0f, main.rememberCam1RadarY, 0f);
        cam2.transform.localEulerAngles = new Vector3(0f, main.rememberCam2RadarY, 0f);
    }

    /// <summary>
    /// Moves the tire smoke effect to the given ground position at height 20 and plays it.
    /// </summary>
    public override void showTireSmoke(float xPos, float zPos)
    {
        tireSmoke.transform.position = new Vector3(xPos, 20f, zPos);
        tireSmoke.Play();
    }

    /// <summary>
    /// Unpauses, closes the popup and resets the frame counter. Every aircraft that is active or
    /// flagged enabledForReplay (the crashed pair) is activated and runs its own replayCoroutine,
    /// while replayCoroutine here counts frames.
    /// </summary>
    public override void replay()
    {
        playFunction();
        popupGameOver.SetActive(false);
        replayFrameCount = 0;

        for (int i = 0; i < aircraftList.Count; i++)
        {
            if (aircraftList[i].activeSelf || aircraftScriptList[i].enabledForReplay)
            {
                aircraftList[i].SetActive(true);
                StartCoroutine(aircraftScriptList[i].replayCoroutine());
            }
        }
        StartCoroutine(replayCoroutine());
    }

    /// <summary>
    /// Counts replayFrameCount up by one per frame until 500, about 8.3 s at 60 fps.
    /// </summary>
    public IEnumerator replayCoroutine()
    {
        while (replayFrameCount < 500)
        {
            replayFrameCount += 1;
            yield return null;
        }
    }

    /// <summary>
    /// Called during replay once for each crashed aircraft. With the toggle false, a call uses
    /// explosion2/debris2 without sound; with it true, a call uses explosion1/debris1 and plays the
    /// explosion. The toggle flips each call, so a pair of calls returns it to its starting value.
    /// The debris choice and launch velocity follow createCrash, and the aircraft is deactivated at
    /// the end.
    /// </summary>
    public override void createReplayCrash(Aircraft aircraftScript, GameObject aircraftGameObject)
    {
        if (toggleReplayExplosionAndDebrisObjects)
        {
            explosion1 = Instantiate(explosion, aircraftGameObject.transform.position, aircraftGameObject.transform.localRotation);
            Destroy(explosion1, 3f);
        }
        else
        {
            explosion2 = Instantiate(explosion, aircraftGameObject.transform.position, aircraftGameObject.transform.localRotation);
            Destroy(explosion2, 3f);
        }

        GameObject debris = debris320;
        switch (aircraftScript.aircraftType)
        {
            case AircraftType.A320:
                debris = debris320;
                break;

            case AircraftType.MD80:
                debris = debris320;
                break;

            case AircraftType.B747:
                debris = debris747;
                break;

            case AircraftType.B777:
                debris = debris747;
                break;

            case AircraftType.B757:
                debris = debris757;
                break;

            case AircraftType.B767:
                debris = debris767;
                break;

            case AircraftType.DH8:
                debris = debrisDH8;
                break;

            case AircraftType.B787:
                debris = debris767;
                break;

            case AircraftType.A380:
                debris = debris747;
                break;

            case AircraftType.MD11:
                debris = debris747;
                break;

            case AircraftType.DH8C:
                debris = debrisDH8;
                break;

            case AircraftType.Concorde:
                debris = debris757;
                break;

            case AircraftType.C172F:
                debris = debris_floater;
                break;
            case AircraftType.DHC2F:
                debris = debris_floater;
                break;
            case AircraftType.DHC3F:
                debris = debris_floater;
                break;
            case AircraftType.DHC6F:
                debris = debris_floater;
                break;
            case AircraftType.CL215F:
                debris = debris_floater;
                break;

            case AircraftType.CL215L:
                debris = debris_floater;
                break;

            case AircraftType.DC10:
                debris = debris767;
                break;

            case AircraftType.DC6:
                debris = debrisDH8;
                break;

            case AircraftType.BER2:
                debris = debrisDH8;
                break;

            case AircraftType.GLF4:
                debris = debrisDH8;
                break;

            case AircraftType.SW4:
                debris = debrisDH8;
                break;

            case AircraftType.B737:
                debris = debris320;
                break;
        }

        if (toggleReplayExplosionAndDebrisObjects)
        {
            debris1 = Instantiate(debris, aircraftGameObject.transform.position, aircraftGameObject.transform.localRotation);

            foreach (Transform child in debris1.transform)
            {
                child.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(Mathf.Cos((-90f + aircraftScript.heading) * Mathf.Deg2Rad) * aircraftScript.speed, 0f,
                                                                                    Mathf.Sin((90f - aircraftScript.heading) * Mathf.Deg2Rad) * aircraftScript.speed);
            }

            Destroy(debris1, 15f);
        }
        else
        {
            debris2 = Instantiate(debris, aircraftGameObject.transform.position, aircraftGameObject.transform.localRotation);

            foreach (Transform child in debris2.transform)
            {
                child.gameObject.GetComponent<Rigidbody>().velocity = new Vector3(Mathf.Cos((-90f + aircraftScript.heading) * Mathf.Deg2Rad) * aircraftScript.speed, 0f,
                                                                                    Mathf.Sin((90f - aircraftScript.heading) * Mathf.Deg2Rad) * aircraftScript.speed);
            }
            Destroy(debris2, 15f);
        }

        if (toggleReplayExplosionAndDebrisObjects)
        {
            sounds.playExplosion();
        }

        aircraftGameObject.SetActive(false);
        toggleReplayExplosionAndDebrisObjects = !toggleReplayExplosionAndDebrisObjects;
    }
}
