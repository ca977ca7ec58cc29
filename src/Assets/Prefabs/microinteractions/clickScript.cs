/*
 * Turns mouse clicks in the airport view into aircraft selection. Each frame, Update reads the
 * button state. A left release in a fixed screen region opens the panel for the longest-waiting
 * taxi requester. Otherwise a short left click finds the aircraft nearest the cursor through
 * findClosestPlane, then opens or closes the aircraft panel depending on whether the cursor falls
 * inside a click radius that grows as the plane nears the camera. A right release toggles the
 * nearest plane's tag. findClosestPlane writes activePlane and screenPosActivePlane, which Update
 * reads right after the call.
 */
using UnityEngine;

public class clickScript : MonoBehaviour
{
    private Main main;
    private AirportScript activeAirport;
    public GameObject activePlane;

    private Vector3 mouseDownPoint;
    private Vector3 mouseUpPoint;
    private Vector3 screenPosActivePlane;

    void Start()
    {
        main = GameObject.Find("main").GetComponent<Main>();
    }

    void Update()
    {
        // All mouse input is ignored while the settings window or camera drawer is open.
        if (main.settingsWindowActive || main.cameraDrawerActive)
        {
            return;
        }

        if (Input.GetMouseButtonDown(0))
        {
            // Presses in the bottom-left strip (x below 40, y below 300) or the bottom 40 pixels
            // are not recorded, so mouseDownPoint keeps its previous value for the next drag
            // check.
            if (Input.mousePosition.x < 40f && Input.mousePosition.y < 300f)
            {
                return;
            }
            if (Input.mousePosition.y < 40f)
            {
                return;
            }

            mouseDownPoint.x = Input.mousePosition.x;
            mouseDownPoint.y = Input.mousePosition.y;
        }

        if (Input.GetMouseButtonUp(0))
        {
            // On release only the bottom-left strip is excluded, not the bottom band.
            if (Input.mousePosition.x < 40f && Input.mousePosition.y < 300f)
            {
                return;
            }

            mouseUpPoint.x = Input.mousePosition.x;
            mouseUpPoint.y = Input.mousePosition.y;

            // Click on the taxi request area opens the aircraft that has waited longest.
            float earliestWaitTime = 999999f;
            if (mouseUpPoint.x > 0.736f * Screen.width && mouseUpPoint.x < 0.863f * Screen.width &&
                mouseUpPoint.y > 0.05f * Screen.height && mouseUpPoint.y < 0.29f * Screen.height &&
                Main.controlRoom == ControlRoom.off)
            {
                // The same index reads aircraftScriptList and aircraftList, so both lists must
                // stay in the same order.
                for (int i = 0; i < main.activeAirport.aircraftScriptList.Count; i++)
                {
                    if (main.activeAirport.aircraftScriptList[i].flightPhase == FlightPhase.requestingTaxi &&
                        main.activeAirport.aircraftScriptList[i].timeStartedWaitingAtGate < earliestWaitTime)
                    {
                        earliestWaitTime = main.activeAirport.aircraftScriptList[i].timeStartedWaitingAtGate;
                        activePlane = main.activeAirport.aircraftList[i];
                    }
                }

                // If no aircraft is requesting taxi, activePlane can still hold a plane from an
                // earlier click; the phase check skips it and the click falls through to normal
                // handling.
                if (activePlane != null && activePlane.GetComponent<Aircraft>().flightPhase == FlightPhase.requestingTaxi)
                {
                    main.openAircraftPanel(activePlane, true, mouseUpPoint.x, mouseUpPoint.y);
                    return;
                }
            }

            // Ignore drags.
            if (Mathf.Abs(mouseDownPoint.x - mouseUpPoint.x) > 5f || Mathf.Abs(mouseDownPoint.y - mouseUpPoint.y) > 5f)
            {
                return;
            }

            // Any click while the panel is open only closes it, without selecting a new plane.
            if (main.panelIsOpen)
            {
                main.closeAircraftPanel();
                return;
            }

            // The airport is cached on first use and not refreshed if main.activeAirport changes
            // later.
            if (activeAirport == null)
            {
                activeAirport = main.activeAirport;
            }

            findClosestPlane();

            if (activePlane == null)
            {
                return;
            }

            float distanceFromCamera = Vector3.Distance(Camera.main.transform.position, activePlane.transform.position);
            float clickAreaSize;
            float mobileFactor = 1f;
            if (GameManager.forMobile)
            {
                mobileFactor = 1.5f;
            }

            Debug.Log("distanceFromCamera " + distanceFromCamera);

            // Example: at distance 300 the radius is 70 + 170 / 2.2, about 147 pixels, or about
            // 236 with field of view below 20; at distance 100 it is about 406 before the zoom
            // factor.
            if (distanceFromCamera > 470f)
            {
                clickAreaSize = 70f;
                if (Camera.main.fieldOfView < 20f)
                {
                    Debug.Log("distanceFromCamera > 470: 1.3 larger click area size due zoom");
                    clickAreaSize *= 1.3f;
                }
            }
            else if (distanceFromCamera > 235f)
            {
                clickAreaSize = 70f + (470f - distanceFromCamera) / 2.2f;
                if (Camera.main.fieldOfView < 20f)
                {
                    Debug.Log("distanceFromCamera > 235 < 470: 1.6 larger click area size due zoom");
                    clickAreaSize *= 1.6f;
                }
            }
            else
            {
                clickAreaSize = 70f + (470f - distanceFromCamera) / 1.1f;
                if (Camera.main.fieldOfView < 20f)
                {
                    Debug.Log("distanceFromCamera < 235: 2 larger click area size due zoom");
                    clickAreaSize *= 2f;
                }
            }

            // The radius is further scaled by 1.5 on mobile and by the resolution adjustment.
            if (distance(screenPosActivePlane, mouseUpPoint) < mobileFactor * clickAreaSize * GameManager.screenResAdjustment)
            {
                main.openAircraftPanel(activePlane, true, mouseUpPoint.x, mouseUpPoint.y);
            }
            else
            {
                main.closeAircraftPanel();
            }
        }

        // Right release has no drag check and no panel handling, and its radius has no zoom,
        // mobile or resolution scaling.
        if (Input.GetMouseButtonUp(1))
        {
            if (Input.mousePosition.x < 40f && Input.mousePosition.y < 300f)
            {
                return;
            }

            mouseUpPoint.x = Input.mousePosition.x;
            mouseUpPoint.y = Input.mousePosition.y;

            if (activeAirport == null)
            {
                activeAirport = main.activeAirport;
            }

            findClosestPlane();

            if (activePlane == null)
            {
                return;
            }

            float distanceFromCamera = Vector3.Distance(Camera.main.transform.position, activePlane.transform.position);
            float clickAreaSize;
            if (distanceFromCamera > 470f)
            {
                clickAreaSize = 70f;
            }
            else if (distanceFromCamera > 235f)
            {
                clickAreaSize = 70f + (470f - distanceFromCamera) / 2.2f;
            }
            else
            {
                clickAreaSize = 70f + (470f - distanceFromCamera) / 1.1f;
            }

            if (distance(screenPosActivePlane, mouseUpPoint) < clickAreaSize)
            {
                activePlane.GetComponent<Aircraft>().toggleTag();
            }
        }
    }

    /// <summary>
    /// Makes the active aircraft the one closest to the mouse-up point on screen.
    /// </summary>
    private void findClosestPlane()
    {
        // Inactive aircraft are skipped. The -9999 sentinel makes the first active aircraft win,
        // and because of the <= comparison a later aircraft wins ties. If no aircraft is active,
        // activePlane stays null.
        activePlane = null;
        for (int i = 0; i < activeAirport.aircraftList.Count; i++)
        {
            if (!activeAirport.aircraftList[i].activeSelf)
            {
                continue;
            }

            Vector3 screenPos = Camera.main.WorldToScreenPoint(activeAirport.aircraftList[i].transform.position);

            if (activePlane == null)
            {
                screenPosActivePlane = new Vector3(-9999f, -9999f, -9999f);
            }
            else
            {
                screenPosActivePlane = Camera.main.WorldToScreenPoint(activePlane.transform.position);
            }

            if (distance(screenPos, mouseUpPoint) <= distance(screenPosActivePlane, mouseUpPoint))
            {
                activePlane = activeAirport.aircraftList[i];
                screenPosActivePlane = screenPos;
            }
        }
    }

    /// <summary>
    /// Distance on screen between two points, ignoring depth.
    /// </summary>
    private float distance(Vector3 screenPos, Vector3 clickPoint)
    {
        // Depth is dropped, so only the x and y pixel offsets count.
        float dx = screenPos.x - clickPoint.x;
        float dy = screenPos.y - clickPoint.y;
        return Mathf.Sqrt(dx * dx + dy * dy);
    }
}
