/*
 * Steers one aircraft along a queue of waypoints and fires one-shot events as it passes named
 * points, which drives its approach, landing, taxi, gate, pushback and takeoff. Each frame Update,
 * unless inactive, calls directActivePoint to aim heading and altitude at the head of
 * waypointList. It then calls activePointHitTest, which picks the detection distance for the
 * current phase and pops the head once the aircraft is inside that square box. Last comes
 * waypointEventsHitTest, which tests every named waypoint against the same box and changes the
 * shared Aircraft's phase, speed, heading or instruction, usually followed by main.refreshPanel.
 * Each named waypoint is marked expired when it fires, so it acts at most once. Go must run first
 * to resolve main, aircraft and radarBlip, and Invoke reaches setFlightPhaseToClimbout and
 * decreaseFire by name.
 */
using UnityEngine;
using System.Collections.Generic;

public class AircraftPath : MonoBehaviour {

    /// <summary>
    /// When true, Update returns before steering, popping or event checks, so this component
    /// assigns nothing to the aircraft and no waypoint can expire until it is cleared again.
    /// </summary>
    public bool inactive;
    /// <summary>
    /// Filled by Go from the Aircraft component on the same GameObject. Almost every method here
    /// reads or writes its phase, speed, heading and instruction fields, so Go has to run before
    /// Update does any work with inactive false.
    /// </summary>
    public Aircraft aircraft;
    /// <summary>
    /// Resolved by Go from the GameObject named "main". It is used only to call refreshPanel after
    /// a phase or instruction change, so the displayed panel follows the aircraft's new state.
    /// </summary>
    public Main main;

    /// <summary>
    /// Queue of targets in which index 0 is the active one. directActivePoint steers toward it and
    /// can drop it inside the cone, activePointHitTest drops it inside the detection box, and
    /// addNearestCircuitPointsToList appends to the end, so points are flown in list order and an
    /// empty list leaves steering untouched.
    /// </summary>
    public List<Waypoint> waypointList;
    public string path;
    /// <summary>
    /// Child named "radar" under the aircraft, found in Go. The threshold event hides it when the
    /// flare begins and each rotate event shows it again at takeoff.
    /// </summary>
    public GameObject radarBlip;

    //degrees and detection distance
    public float MATH180DIVPI = 57.30f;
    /// <summary>
    /// Half-width of the square box used by every hit test: a point counts as reached when both the
    /// x and z offsets are under it. activePointHitTest overwrites it every frame with 100, 70, 40
    /// or 5, so this initializer and any inspector value only matter before that first call.
    /// </summary>
    public float detectionDistance = 40f;
    /// <summary>
    /// Multiplied by aircraft.speed to give the cone radius in directActivePoint. At speed 20 the
    /// radius is 20 × 2 = 40, so beyond 40 units the heading follows the bearing to the waypoint
    /// and inside 40 the held heading is used.
    /// </summary>
    public float coneOfAmbiguity = 2f;

    //for southwest runways, this needs to be 010. For primitive runways, it might need to be 0.Im not sure
    public float runwayAlignment = 360;

    //holds course when within circle
    private float headingHoldInsideCone;

    //circuit waypoints
    //initialize all waypoints
    public Waypoint ld = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// Every waypoint here starts at x, y and z of 0 and unexpired. The event tests compare only x
    /// and z with detectionDistance, so a waypoint left at these values fires when the aircraft
    /// comes within that box around the world origin; y becomes the assigned altitude whenever the
    /// point is steered to.
    /// </summary>
    public Waypoint lb = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint rd = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint rb = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// finalLb and finalRb switch the phase to final; addNearestCircuitPointsToList queues one of
    /// them after lb or rb.
    /// </summary>
    public Waypoint finalLb = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint finalRb = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// final, final2 and final3 hold the phase at final; final2 snaps the nose toward final3 and
    /// final3 snaps it toward threshold.
    /// </summary>
    public Waypoint final = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint final2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint final3 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// threshold picks flare or go-around by altitude, and delayDeceleration counts the landing and
    /// aligns with the runway.
    /// </summary>
    public Waypoint threshold = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint delayDeceleration = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// decelerateForExit is only marked expired here; exit turns a landing roll into taxiIn.
    /// </summary>
    public Waypoint decelerateForExit = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint exit = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// Both taxiShort points switch a taxiing aircraft to taxiShort; the second also gives it a
    /// holdShort instruction.
    /// </summary>
    public Waypoint makeAircraftATaxiShort = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint makeAircraftATaxiShort2 = new Waypoint(0.0f, 0.0f, 0.0f, "");

    //gate and apron waypoints
    public Waypoint parkingQueue = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// Gate bank points are only marked expired by the event checks.
    /// </summary>
    public Waypoint gateBank1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateBank2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateBank3 = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// A gateAlign point slows only the aircraft whose gate number matches it; passing any of
    /// gateAlign1 to gateAlign7 also shrinks detectionDistance to 5 from then on.
    /// </summary>
    public Waypoint gateAlign1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign3 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign4 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign5 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign6 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign7 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign8 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign9 = new Waypoint(0.0f, 0.0f, 0.0f, "");

    public Waypoint gateAlign1B = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign2B = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign3B = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign4B = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign5B = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign6B = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign7B = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign8B = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateAlign9B = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// Reaching any gateStop stops the aircraft and reports it arrived at its gate, without a
    /// gate-number check.
    /// </summary>
    public Waypoint gateStop1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateStop2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateStop3 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateStop4 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateStop5 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateStop6 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateStop7 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateStop8 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint gateStop9 = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// pushbackStop points act only for departures; they end an active pushback and, for some types
    /// at the matching gate, set speed directly.
    /// </summary>
    public Waypoint pushbackStop1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pushbackStop2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pushbackStop3 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pushbackStop4 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pushbackStop5 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pushbackStop6 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pushbackStop7 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pushbackStop8 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pushbackStop9 = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// apronTurn1 and apronTurn2 are only marked expired by the event checks.
    /// </summary>
    public Waypoint apronTurn1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint apronTurn2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint apronTurn3 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint apronTurn4 = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// holdShortLine stops a holding aircraft; pastHoldShortLine sets the pastHoldLine phase;
    /// lineUp stops an aircraft told to line up.
    /// </summary>
    public Waypoint holdShortLine = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pastHoldShortLine = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint turnToLineUp = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint lineUp = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// accelerate starts the takeoff roll and is also the reference point for
    /// measureDistanceOnDeparture.
    /// </summary>
    public Waypoint accelerate = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// Three rotation points: rotate_s serves only a short list of types, rotate_m any type still
    /// rolling, and rotate_l whatever reaches it last.
    /// </summary>
    public Waypoint rotate_s = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint rotate_m = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint rotate_l = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// turn1 and turn2 are only marked expired by the event checks.
    /// </summary>
    public Waypoint turn1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint turn2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint turn3 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint turn4 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint turn5 = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// holdForOther stops an aircraft holding short; pastHoldForOther resumes taxiing according to
    /// arrival or departure.
    /// </summary>
    public Waypoint holdForOther = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pastHoldForOther = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// Numbered hold pairs for further crossings; pastHoldForOther1 and pastHoldForOther2 also
    /// advance aircraft.runwayCrossing.
    /// </summary>
    public Waypoint holdForOther1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pastHoldForOther1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint holdForOther2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pastHoldForOther2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint holdForOther3 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pastHoldForOther3 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// Target of the nose snap at rotate_l; its own event only marks it expired, and only for
    /// departures.
    /// </summary>
    public Waypoint departureTurn = new Waypoint(0.0f, 0.0f, 0.0f, "");

    public Waypoint endOfPath = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// Reaching endOfPath1 or endOfPath2 removes a departing aircraft through
    /// Aircraft.removeExpiredAircraft.
    /// </summary>
    public Waypoint endOfPath1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint endOfPath2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// Removes a go-around aircraft with a score penalty.
    /// </summary>
    public Waypoint goAroundEndOfPath = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint crosswind = new Waypoint(0.0f, 0.0f, 0.0f, "");
    /// <summary>
    /// downwind sets the downWind phase, drop schedules decreaseFire, and arrive reassigns the
    /// arrival runway.
    /// </summary>
    public Waypoint downwind = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint drop = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint arrive = new Waypoint(0.0f, 0.0f, 0.0f, "");

    public Waypoint decelerateForExit_early = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint exit_early = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint makeAircraftATaxiShort_early = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint holdForOther_early = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint pastHoldForOther_early = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint turn1_early = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint turn2_early = new Waypoint(0.0f, 0.0f, 0.0f, "");

    /// <summary>
    /// changeArrowDirection1 to 6 toggle the matching arrow stored on the airport script;
    /// changeArrowDirectionDown forces the arrow down.
    /// </summary>
    public Waypoint changeArrowDirection1 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint changeArrowDirection2 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint changeArrowDirection3 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint changeArrowDirection4 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint changeArrowDirection5 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint changeArrowDirection6 = new Waypoint(0.0f, 0.0f, 0.0f, "");
    public Waypoint changeArrowDirectionDown = new Waypoint(0.0f, 0.0f, 0.0f, "");


    //pseudocode
    //1. Identify aircraft that need paths, put them in a list
    //2. Calculate path for 1 aircraft at a time
    //3. Use directActivePoint(), activePointHitTest(), and waypointEventsHitTest() to frame path
    //4. Continue with paths to show the aircraft guiding themselves in different scenarios

    protected virtual void Awake() {
    }

    /// <summary>
    /// Connects the component to the scene. GameObject.Find returns null when no object is named
    /// "main", and transform.Find returns null without a "radar" child, so either missing object
    /// throws here. The runway alignment is copied to the aircraft at this moment, while the
    /// delayDeceleration snap reads this component's own field.
    /// </summary>
    protected virtual void Go () {
        main = GameObject.Find("main").GetComponent<Main>();
        // The Aircraft must sit on the same GameObject; every other method dereferences this
        // field.
        aircraft = GetComponent<Aircraft>();

        //assign the runway alignment point
        aircraft.runwayAlignment = runwayAlignment;
        radarBlip = aircraft.transform.Find("radar").gameObject;
    }


    /// <summary>
    /// Order matters. Steering runs first so heading and altitude target the current head waypoint.
    /// activePointHitTest then sets this frame's detectionDistance and may pop the head. Only after
    /// that do the named events run, and they use the distance just chosen.
    /// </summary>
    protected virtual void Update() {

        if(inactive) { return; }
        //adjust speed and instructions at waypoints stuff here

        directActivePoint();

        activePointHitTest();

        waypointEventsHitTest();

    }


    /// <summary>
    /// Aims aircraft.headingAssigned and altitudeAssigned at waypointList[0]. Nothing is steered
    /// while the list is empty or the aircraft is parked, but the wrap at the end still runs on
    /// whatever heading is assigned.
    /// </summary>
    public void directActivePoint() {

        //get active waypoint position
        if(waypointList.Count > 0 && !aircraft.parked) {

            // Atan2(dx, dz) measures the bearing from the +z axis toward +x, and MATH180DIVPI,
            // about 180/π, turns radians into degrees. A waypoint 10 units along +x gives 90, one
            // along −z gives 180, and one along −x gives −90, which fixDegrees maps to 270.
            float diffX = waypointList[0].x - gameObject.transform.position.x;
            float diffZ = waypointList[0].z - gameObject.transform.position.z;
            float assignedAngle = Mathf.Atan2(diffX, diffZ) * MATH180DIVPI;

            // The altitude target is taken from the head waypoint's y on every frame, replacing
            // any value that directPoint assigned earlier.
            aircraft.altitudeAssigned = waypointList[0].y;

            //if aircraft is far from the waypoint, guide it using its assigned heading. Otherwise, resume flying within cone
            if(getDistance(waypointList[0]) > aircraft.speed * coneOfAmbiguity) {

                // With the existing reversal, a waypoint at bearing 90 gives a nose heading of
                // 270, and one at bearing 270 gives 450, which fixDegrees reduces to 90.
                if(aircraft.pushback) {
                    //correct if aircraft is doing a pushback, those heading state in the opposite direction

                    aircraft.headingAssigned = fixDegrees(assignedAngle + 180);
                    // Stored so the cone branch can keep using the last bearing taken from outside
                    // the cone.
                    headingHoldInsideCone = aircraft.headingAssigned;
                }
                else {
                    aircraft.headingAssigned = fixDegrees(assignedAngle);
                    headingHoldInsideCone = aircraft.headingAssigned;
                }
                
            } else {

                //within cone, hold heading at last value
                aircraft.headingAssigned = headingHoldInsideCone;

                //if more than 12 degrees off the waypoint heading, remove the waypoint and get ready for the next waypoint to take over
                //differences above 348 degrees count as aligned, since they wrap around 360
                if(Mathf.Abs(aircraft.heading - fixDegrees(assignedAngle)) > 12 && Mathf.Abs(aircraft.heading - fixDegrees(assignedAngle)) < 348) {
                    // Popping here lets the next entry become the target on the next frame. For
                    // example, heading 90 and bearing 110 differ by 20, so the point is dropped;
                    // heading 359 and bearing 2 differ by 357, which counts as aligned, so it is
                    // kept.
                    waypointList.RemoveAt(0);
                }
            }

        }


        //keep within bounds
        if(aircraft.headingAssigned > 360) {
            aircraft.headingAssigned -= 360;
        }
        if(aircraft.headingAssigned < 0) {
            aircraft.headingAssigned += 360;
        }

    }

    /// <summary>
    /// Sets detectionDistance for this frame from the flight phase, aircraft type and the expired
    /// flags of the pushback and gate points, then removes waypointList[0] if the aircraft is
    /// inside that box. Later checks override earlier ones, so a passed gateAlign1 to gateAlign7
    /// forces 5 whatever the phase.
    /// </summary>
    public void activePointHitTest() {

        //if on runway, set waypoint detection distance to 100, because aircraft is moving fast
        if(aircraft.flightPhase == FlightPhase.holding || aircraft.flightPhase == FlightPhase.baseLeg 
            || aircraft.flightPhase == FlightPhase.final || aircraft.flightPhase == FlightPhase.climbout 
            || aircraft.flightPhase == FlightPhase.goAround || aircraft.flightPhase == FlightPhase.runwayChange) {
            // These phases get the largest box. Every other phase, including flare, landing roll
            // and taxi, starts from 40 below.
            detectionDistance = 100;
        } else {
            detectionDistance = 40;

            //for DH8 and SW4 departures taxiing out, increase detection distance to 70 until a pushback stop has been reached
            if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.SW4) {
                // For the listed types taxiing out under their own power, the box is 70 while
                // every pushbackStop is still unexpired and the phase is taxiOut or taxiShort.
                // Once any pushbackStop has expired it stays at 40. Arrivals never expire
                // pushbackStops, because those events require a departure.
                if(!aircraft.pushback && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
                    if(!pushbackStop1.expired && !pushbackStop2.expired && !pushbackStop3.expired && !pushbackStop4.expired
                    && !pushbackStop5.expired && !pushbackStop6.expired && !pushbackStop7.expired && !pushbackStop8.expired && !pushbackStop9.expired) {
                        if(aircraft.flightPhase == FlightPhase.taxiOut || aircraft.flightPhase == FlightPhase.taxiShort) {
                            detectionDistance = 70;
                        }
                    } else {
                        detectionDistance = 40;
                    }
                }
            }
        }

        //once a gate align waypoint has been passed, drop the detection distance to 5
        if(gateAlign1.expired || gateAlign2.expired || gateAlign3.expired || gateAlign4.expired 
        || gateAlign5.expired || gateAlign6.expired || gateAlign7.expired) {
            // Expired flags are never cleared by this component, so once one of these gate points
            // is passed the box stays at 5. The aircraft must then come within 5 units on both
            // axes to reach each later point.
            detectionDistance = 5;
        }

        //delete if within the detection zone
        if(waypointList.Count > 0) {

            // The test is a square, not a circle. With detectionDistance 40, an offset of (39, 39)
            // counts even though its straight-line distance is about 55.
            if(Mathf.Abs(gameObject.transform.position.x - waypointList[0].x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - waypointList[0].z) < detectionDistance) {
                    // Only the head entry is tested, so this step removes at most one waypoint per
                    // frame.
                    waypointList.RemoveAt(0);

                    // Reaching any queued waypoint while pushing back ends the pushback, which
                    // restores taxi speed, frees the gate and dismisses the tug.
                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Tests every named waypoint in source order with the same square box, so a later block sees
    /// changes an earlier block made in the same frame. Each block checks its own expired flag
    /// first, so it fires once. Most blocks set expired even when their phase check then fails. lb,
    /// rb, finalLb, finalRb, final, final2, final3 and threshold stay armed until their phase
    /// condition also holds.
    /// </summary>
    public void waypointEventsHitTest() {

        /* flightPhase events */
        //left base
        if(!ld.expired) { 
            // ld and rd set baseLeg on entry, with no phase check.
            if(Mathf.Abs(gameObject.transform.position.x - ld.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - ld.z) < detectionDistance) {
                    ld.expired = true;
                    aircraft.flightPhase = FlightPhase.baseLeg;
                    main.refreshPanel(aircraft.gameObject);
                }
            }
        }
        //right base
        if(!rd.expired) { 
            if(Mathf.Abs(gameObject.transform.position.x - rd.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - rd.z) < detectionDistance) {
                    rd.expired = true;
                    aircraft.flightPhase = FlightPhase.baseLeg;
                    main.refreshPanel(aircraft.gameObject);
                }
            }
        }

        //left base
        if(!lb.expired) { 
            if(Mathf.Abs(gameObject.transform.position.x - lb.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - lb.z) < detectionDistance) {
                    // Climbout and go-around traffic can cross these points without being put on
                    // base. The point then stays unexpired, so a later approach still triggers it.
                    if(aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround) {
                        lb.expired = true;
                        aircraft.flightPhase = FlightPhase.baseLeg;
                        main.refreshPanel(aircraft.gameObject);
                    }
                }
            }
        }
        //right base
        if(!rb.expired) { 
            if(Mathf.Abs(gameObject.transform.position.x - rb.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - rb.z) < detectionDistance) {
                    if(aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround) {
                        rb.expired = true;
                        aircraft.flightPhase = FlightPhase.baseLeg;
                        main.refreshPanel(aircraft.gameObject);
                    }
                }
            }
        }
        //left base
        if(!finalLb.expired) { 
            if(Mathf.Abs(gameObject.transform.position.x - finalLb.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - finalLb.z) < detectionDistance) {
                    if(aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround) {
                        // The final phase also makes activePointHitTest use the 100-unit box from
                        // the next frame.
                        aircraft.flightPhase = FlightPhase.final;
                        main.refreshPanel(aircraft.gameObject);
                        finalLb.expired = true;
                    }
                }
            }
        }
        //right base
        if(!finalRb.expired) { 
            if(Mathf.Abs(gameObject.transform.position.x - finalRb.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - finalRb.z) < detectionDistance) {
                    if(aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround) {
                        aircraft.flightPhase = FlightPhase.final;
                        main.refreshPanel(aircraft.gameObject);
                        finalRb.expired = true;
                    }
                }
            }
        }
        //final is first runway waypoint with straightened aircraft
        if(!final.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - final.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - final.z) < detectionDistance) {
                    // Runway changes are excluded here as well. This block sets the phase without
                    // refreshing the panel.
                    if(aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround
                      && aircraft.flightPhase != FlightPhase.runwayChange) {
                        final.expired = true;
                        aircraft.flightPhase = FlightPhase.final;
                    }
                }
            }
        }
        if(!final2.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - final2.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - final2.z) < detectionDistance) {
                    if(aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround
                      && aircraft.flightPhase != FlightPhase.runwayChange) {
                        final2.expired = true;
                        aircraft.flightPhase = FlightPhase.final;

                        // Snaps the yaw straight to the bearing of final3 instead of turning
                        // gradually, then copies it into heading and headingAssigned so steering
                        // and gauges agree. directPoint also sets altitudeAssigned to final3.y.
                        aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(final3), aircraft.transform.localEulerAngles.z);
                        aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
                    }
                }
            }
        }
        if(!final3.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - final3.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - final3.z) < detectionDistance) {
                    if(aircraft.flightPhase != FlightPhase.climbout && aircraft.flightPhase != FlightPhase.goAround
                      && aircraft.flightPhase != FlightPhase.runwayChange) {
                        final3.expired = true;
                        // Snaps the nose toward threshold and sets the altitude target to
                        // threshold.y; unlike final2, this block leaves the phase unchanged.
                        aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(threshold), aircraft.transform.localEulerAngles.z);
                        aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
                    }
                }
            }
        }
        //threshold event, if aircraft is final phase, then crosses this threshold, then set it to the flare
        if(!threshold.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - threshold.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - threshold.z) < detectionDistance) {
                    // Example: at y 30 the aircraft flares; at y 120 a go-around is ordered; at y
                    // 250 the point is consumed with no change, so this event cannot start a flare
                    // for that approach.
                    if(aircraft.flightPhase == FlightPhase.final) {
                        threshold.expired = true;
                        if(aircraft.transform.position.y <= 45f) {

                            aircraft.flightPhase = FlightPhase.flare;
                            main.refreshPanel(aircraft.gameObject);
                            radarBlip.SetActive(false);
                            // Speed at the threshold and distance to the exit point are captured
                            // at the moment the flare begins, for Aircraft to use later.
                            aircraft.thresholdCrossingSpeed = aircraft.speed;
                            aircraft.distanceToExitAtDelayDecelerationPoint = getDistance(exit); //sets this for the intial score calculation only
                        } else if(aircraft.transform.position.y <= 200f) {
                            //initiate a go around if the aircraft is crossing the threshold too high, but below 200 feet
                            aircraft.assignedGoAround();
                        }
                    }
                }
            }
        }


        /* arrival landing events */
        //invisible delayDeceleration event, counts the landing and aligns the aircraft with the runway
        if(!delayDeceleration.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - delayDeceleration.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - delayDeceleration.z) < detectionDistance) {
                    // Consumed in any phase, so the landing is counted whenever the aircraft
                    // enters the box, even when the heading snap below does not apply.
                    delayDeceleration.expired = true;
                    //count the landing
                    aircraft.airportScript.adjustLandings(1);


                    if(aircraft.flightPhase == FlightPhase.flare || aircraft.flightPhase == FlightPhase.landingRoll) {
                        // Snaps to this component's runwayAlignment, not to a computed bearing.
                        aircraft.heading = aircraft.headingAssigned = runwayAlignment; //align with the runway
                        // For example, 40 becomes 8 for the event tests later in this pass;
                        // activePointHitTest sets the distance afresh on the next frame.
                        detectionDistance *= 0.2f; //fix where aircraft will break off runway and have to go around
                    }
                }
            }
        }

        //invisible deceleration event to deccelerate aircraft for exit point
        if(!decelerateForExit.expired) {
            // Ground events require y to equal aircraft.elevation exactly. While the aircraft is
            // still above that height they stay armed rather than expiring.
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - decelerateForExit.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - decelerateForExit.z) < detectionDistance) {
                        decelerateForExit.expired = true;
                    }
                }
            }
        }

        //invisible exit event to change flightPhase and speedAssigned
        if(!exit.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - exit.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - exit.z) < detectionDistance) {
                        exit.expired = true;
                        // Only a landing roll becomes taxiIn. In any other phase the exit is
                        // consumed with no change.
                        if(aircraft.flightPhase == FlightPhase.landingRoll) {
                            aircraft.flightPhase = FlightPhase.taxiIn;
                            main.refreshPanel(aircraft.gameObject);
                            // Both the current speed and the target are set, so the aircraft is at
                            // taxi speed immediately rather than slowing toward it.
                            aircraft.speed = aircraft.speedAssigned = aircraft.taxiSpeed;
                            aircraft.speedAdjustment = SpeedAdjustment.normal;
                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                                || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                // The five listed types use 8 for target, taxi and turn speed
                                // instead of their own taxiSpeed.
                                aircraft.speedAssigned = 8;
                                aircraft.taxiSpeed = 8;
                                aircraft.turnSpeed = 8;
                            }

                        }
                    }
                }
            }
        }

        //invisible makeAircraftATaxiShort event to change flightPhase to taxiShort
        if(!makeAircraftATaxiShort.expired) {
            //only applies to aircraft on the ground, placed in the taxi path before the gates. Works for apron turns too.
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - makeAircraftATaxiShort.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - makeAircraftATaxiShort.z) < detectionDistance) {
                        Debug.Log("makeAircraftATaxiShort");
                        makeAircraftATaxiShort.expired = true;
                        //if aircraft is taxiing, then set it to taxiShort to manage its speed better for the last part
                        if(aircraft.flightPhase == FlightPhase.taxiIn || aircraft.flightPhase == FlightPhase.taxiOut || aircraft.flightPhase == FlightPhase.taxiShort) {
                            
                            aircraft.flightPhase = FlightPhase.taxiShort;
                        }
                        main.refreshPanel(aircraft.gameObject);
                    }
                }
            }
        }
        //same as above, but also assigns a holdShort instruction
        if(!makeAircraftATaxiShort2.expired) {
            //only applies to aircraft on the ground, placed in the taxi path before the gates. Works for apron turns too.
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - makeAircraftATaxiShort2.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - makeAircraftATaxiShort2.z) < detectionDistance) {
                        Debug.Log("makeAircraftATaxiShort2");
                        makeAircraftATaxiShort2.expired = true;
                        //if aircraft is taxiing, then set it to taxiShort to manage its speed better for the last part
                        if(aircraft.flightPhase == FlightPhase.taxiIn || aircraft.flightPhase == FlightPhase.taxiOut || aircraft.flightPhase == FlightPhase.taxiShort) {


                            aircraft.flightPhase = FlightPhase.taxiShort;
                            // A later holdShortLine or holdForOther point stops an aircraft that
                            // carries this instruction.
                            aircraft.instruction = Instruction.holdShort;
                        }
                        main.refreshPanel(aircraft.gameObject);
                    }
                }
            }
        }
        //parkingQueue event, as well as a generic taxiin event, assign taxi speeds
        if(!parkingQueue.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - parkingQueue.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - parkingQueue.z) < detectionDistance) {
                        parkingQueue.expired = true;


                        //check if a gate is available, or if aircraft has a gate or not
                        //if gate is available, sets the gateWaypoint to the next one avaialble, say gateBank2 if higher on the list
                        //also controls taxiing speeds
                        aircraft.assignAvailableGate();

                    }
                }
            }
        }

        //invisible event to help aircraft at gates line up 
        if(!gateBank1.expired) {
            // Marked expired only; no other state changes.
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateBank1.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateBank1.z) < detectionDistance) {
                        gateBank1.expired = true;
                    }
                }
            }
        }
        if(!gateBank2.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateBank2.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateBank2.z) < detectionDistance) {
                        gateBank2.expired = true;
                    }
                }
            }
        }
        if(!gateBank3.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateBank3.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateBank3.z) < detectionDistance) {
                        gateBank3.expired = true;
                    }
                }
            }
        }

        //invisible event to help aircraft at gates line up 
        if(!gateAlign1.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateAlign1.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateAlign1.z) < detectionDistance) {
                        gateAlign1.expired = true;

                        // Only the aircraft assigned to this gate slows. The target is 14 at
                        // RockyMountain for gates 1 to 4 and 10 otherwise, and the five listed
                        // types always get 8. Any other aircraft simply consumes the point.
                        if(aircraft.gate == 1) {
                            if(GameManager.airport == Airport.RockyMountain) {
                                aircraft.speedAssigned = 14;
                            } else {
                                aircraft.speedAssigned = 10;
                            }

                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                            || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                aircraft.speedAssigned = 8;
                            }
                        }
                    }
                }
            }
        }
        if(!gateAlign2.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateAlign2.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateAlign2.z) < detectionDistance) {
                        gateAlign2.expired = true;

                        if(aircraft.gate == 2) {
                            if(GameManager.airport == Airport.RockyMountain) {
                                aircraft.speedAssigned = 14;
                            } else {
                                aircraft.speedAssigned = 10;
                            }

                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                            || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                aircraft.speedAssigned = 8;
                            }
                        }

                        // Applies to every aircraft that reaches gateAlign2, whatever its gate: a
                        // rate of 2 becomes 6.
                        aircraft.decelerationRate *= 3;
                    }
                }
            }
        }
        if(!gateAlign3.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateAlign3.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateAlign3.z) < detectionDistance) {
                        gateAlign3.expired = true;

                        if(aircraft.gate == 3) {
                            if(GameManager.airport == Airport.RockyMountain) {
                                aircraft.speedAssigned = 14;
                            } else {
                                aircraft.speedAssigned = 10;
                            }

                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                            || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                aircraft.speedAssigned = 8;
                            }
                        }
                    }
                }
            }
        }
        if(!gateAlign4.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateAlign4.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateAlign4.z) < detectionDistance) {
                        gateAlign4.expired = true;


                        if(aircraft.gate == 4) {
                            if(GameManager.airport == Airport.RockyMountain) {
                                aircraft.speedAssigned = 14;
                            } else {
                                aircraft.speedAssigned = 10;
                            }

                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                            || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                aircraft.speedAssigned = 8;
                            }
                        }
                    }
                }
            }
        }

        if(!gateAlign5.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateAlign5.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateAlign5.z) < detectionDistance) {
                        gateAlign5.expired = true;

                        if(aircraft.gate == 5) {
                            // Gates 5 to 9 use 10 at every airport, with the same 8 for the listed
                            // types.
                            aircraft.speedAssigned = 10;

                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                            || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                aircraft.speedAssigned = 8;
                            }
                        }
                    }
                }
            }
        }
        if(!gateAlign6.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateAlign6.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateAlign6.z) < detectionDistance) {
                        gateAlign6.expired = true;

                        if(aircraft.gate == 6) {
                            aircraft.speedAssigned = 10;

                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                            || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                aircraft.speedAssigned = 8;
                            }
                        }
                    }
                }
            }
        }
        if(!gateAlign7.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateAlign7.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateAlign7.z) < detectionDistance) {
                        gateAlign7.expired = true;

                        if(aircraft.gate == 7) {
                            aircraft.speedAssigned = 10;

                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                            || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                aircraft.speedAssigned = 8;
                            }
                        }
                    }
                }
            }
        }
        if(!gateAlign8.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateAlign8.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateAlign8.z) < detectionDistance) {
                        gateAlign8.expired = true;

                        if(aircraft.gate == 8) {
                            aircraft.speedAssigned = 10;

                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                            || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                aircraft.speedAssigned = 8;
                            }
                        }
                    }
                }
            }
        }
        if(!gateAlign9.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - gateAlign9.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateAlign9.z) < detectionDistance) {
                        gateAlign9.expired = true;

                        if(aircraft.gate == 9) {
                            aircraft.speedAssigned = 10;

                            if(aircraft.aircraftType == AircraftType.C172F || aircraft.aircraftType == AircraftType.CL215F || aircraft.aircraftType == AircraftType.DHC2F
                            || aircraft.aircraftType == AircraftType.DHC3F || aircraft.aircraftType == AircraftType.DHC6F) {
                                aircraft.speedAssigned = 8;
                            }
                        }
                    }
                }
            }
        }

        //invisible gateStop event that stops an aircraft and threshold jet door events
        if(!gateStop1.expired) {
            // Uses a 10-unit allowance above elevation instead of exact equality. Because there is
            // no gate-number check, any aircraft entering a gateStop box is stopped and reported
            // arrived.
            if(gameObject.transform.position.y <= aircraft.elevation + 10) {
                if(Mathf.Abs(gameObject.transform.position.x - gateStop1.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateStop1.z) < detectionDistance) {
                        gateStop1.expired = true;
                        aircraft.speedAssigned = 0;
                        aircraft.arrivedAtGate();
                    }
                }
            }
        }
        if(!gateStop2.expired) {
            if(gameObject.transform.position.y <= aircraft.elevation + 10) {
                if(Mathf.Abs(gameObject.transform.position.x - gateStop2.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateStop2.z) < detectionDistance) {
                        gateStop2.expired = true;
                        aircraft.speedAssigned = 0;
                        aircraft.arrivedAtGate();
                    }
                }
            }
        }
        if(!gateStop3.expired) {
            if(gameObject.transform.position.y <= aircraft.elevation + 10) {
                if(Mathf.Abs(gameObject.transform.position.x - gateStop3.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateStop3.z) < detectionDistance) {
                        gateStop3.expired = true;
                        aircraft.speedAssigned = 0;
                        aircraft.arrivedAtGate();
                    }
                }
            }
        }
        if(!gateStop4.expired) {
            if(gameObject.transform.position.y <= aircraft.elevation + 10) {
                if(Mathf.Abs(gameObject.transform.position.x - gateStop4.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateStop4.z) < detectionDistance) {
                        gateStop4.expired = true;
                        aircraft.speedAssigned = 0;
                        aircraft.arrivedAtGate();
                    }
                }
            }
        }
        if(!gateStop5.expired) {
            if(gameObject.transform.position.y <= aircraft.elevation + 10) {
                if(Mathf.Abs(gameObject.transform.position.x - gateStop5.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateStop5.z) < detectionDistance) {
                        gateStop5.expired = true;
                        aircraft.speedAssigned = 0;
                        aircraft.arrivedAtGate();
                    }
                }
            }
        }
        if(!gateStop6.expired) {
            if(gameObject.transform.position.y <= aircraft.elevation + 10) {
                if(Mathf.Abs(gameObject.transform.position.x - gateStop6.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateStop6.z) < detectionDistance) {
                        gateStop6.expired = true;
                        aircraft.speedAssigned = 0;
                        aircraft.arrivedAtGate();
                    }
                }
            }
        }
        if(!gateStop7.expired) {
            if(gameObject.transform.position.y <= aircraft.elevation + 10) {
                if(Mathf.Abs(gameObject.transform.position.x - gateStop7.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateStop7.z) < detectionDistance) {
                        gateStop7.expired = true;
                        aircraft.speedAssigned = 0;
                        aircraft.arrivedAtGate();
                    }
                }
            }
        }
        if(!gateStop8.expired) {
            if(gameObject.transform.position.y <= aircraft.elevation + 10) {
                if(Mathf.Abs(gameObject.transform.position.x - gateStop8.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateStop8.z) < detectionDistance) {
                        gateStop8.expired = true;
                        aircraft.speedAssigned = 0;
                        aircraft.arrivedAtGate();
                    }
                }
            }
        }
        if(!gateStop9.expired) {
            if(gameObject.transform.position.y <= aircraft.elevation + 10) {
                if(Mathf.Abs(gameObject.transform.position.x - gateStop9.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - gateStop9.z) < detectionDistance) {
                        gateStop9.expired = true;
                        aircraft.speedAssigned = 0;
                        aircraft.arrivedAtGate();
                    }
                }
            }
        }

        //invisible pushbackStop events that dismisses the pusback vehicle when the aircraft has been successfully guided to the midpoint
        if(!pushbackStop1.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            // Restricted to departures, so arrivals taxiing past these points leave them armed.
            if(Mathf.Abs(gameObject.transform.position.x - pushbackStop1.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - pushbackStop1.z) < detectionDistance) {
                    pushbackStop1.expired = true;

                    //fix where engine sound is suppressed by additioan slower movement
                    if(aircraft.gate == 1) {
                        // For the assigned gate and the listed types, current speed is set
                        // directly to 5 (8 at gate 6, where GLF4 is also listed), bypassing the
                        // target speed.
                        if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.CL215L || aircraft.aircraftType == AircraftType.DC6 || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DC10 ) {
                            aircraft.speed = 5;
                        }
                    }

                    // Ends the pushback only if it is still running; if activePointHitTest already
                    // ended it, this is skipped.
                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }
        if(!pushbackStop2.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            if(Mathf.Abs(gameObject.transform.position.x - pushbackStop2.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - pushbackStop2.z) < detectionDistance) {
                    pushbackStop2.expired = true;

                    //fix where engine sound is suppressed by additioan slower movement
                    if(aircraft.gate == 2) {
                        if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.CL215L || aircraft.aircraftType == AircraftType.DC6 || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DC10 ) {
                            aircraft.speed = 5;
                        }
                    }

                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }
        if(!pushbackStop3.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            if(Mathf.Abs(gameObject.transform.position.x - pushbackStop3.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - pushbackStop3.z) < detectionDistance) {
                    pushbackStop3.expired = true;

                    //fix where engine sound is suppressed by additioan slower movement
                    if(aircraft.gate == 3) {
                        if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.CL215L || aircraft.aircraftType == AircraftType.DC6 || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DC10 ) {
                            aircraft.speed = 5;
                        }
                    }

                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }
        if(!pushbackStop4.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            if(Mathf.Abs(gameObject.transform.position.x - pushbackStop4.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - pushbackStop4.z) < detectionDistance) {
                    pushbackStop4.expired = true;

                    //fix where engine sound is suppressed by additioan slower movement
                    if(aircraft.gate == 4) {
                        if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.CL215L || aircraft.aircraftType == AircraftType.DC6 || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DC10 ) {
                            aircraft.speed = 5;
                        }
                    }

                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }
        if(!pushbackStop5.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            if(Mathf.Abs(gameObject.transform.position.x - pushbackStop5.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - pushbackStop5.z) < detectionDistance) {
                    pushbackStop5.expired = true;

                    //fix where engine sound is suppressed by additioan slower movement
                    if(aircraft.gate == 5) {
                        if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.CL215L || aircraft.aircraftType == AircraftType.DC6 || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DC10 ) {
                            aircraft.speed = 5;
                        }
                    }

                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }
        if(!pushbackStop6.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            if(Mathf.Abs(gameObject.transform.position.x - pushbackStop6.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - pushbackStop6.z) < detectionDistance) {
                    pushbackStop6.expired = true;

                    //fix where engine sound is suppressed by additioan slower movement
                    if(aircraft.gate == 6) {
                        if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.CL215L || aircraft.aircraftType == AircraftType.DC6 || aircraft.aircraftType == AircraftType.GLF4 || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DC10 ) {
                            // Gate 6 sets speed to 8 and also includes GLF4, unlike the other
                            // pushbackStop points.
                            aircraft.speed = 8;
                        }
                    }

                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }
        if(!pushbackStop7.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            if(Mathf.Abs(gameObject.transform.position.x - pushbackStop7.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - pushbackStop7.z) < detectionDistance) {
                    pushbackStop7.expired = true;

                    //fix where engine sound is suppressed by additioan slower movement
                    if(aircraft.gate == 7) {
                        if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.CL215L || aircraft.aircraftType == AircraftType.DC6 || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DC10 ) {
                            aircraft.speed = 5;
                        }
                    }

                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }
        if(!pushbackStop8.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            if(Mathf.Abs(gameObject.transform.position.x - pushbackStop8.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - pushbackStop8.z) < detectionDistance) {
                    pushbackStop8.expired = true;

                    //fix where engine sound is suppressed by additioan slower movement
                    if(aircraft.gate == 8) {
                        if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.CL215L || aircraft.aircraftType == AircraftType.DC6 || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DC10 ) {
                            aircraft.speed = 5;
                        }
                    }

                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }
        if(!pushbackStop9.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            if(Mathf.Abs(gameObject.transform.position.x - pushbackStop9.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - pushbackStop9.z) < detectionDistance) {
                    pushbackStop9.expired = true;

                    //fix where engine sound is suppressed by additioan slower movement
                    if(aircraft.gate == 9) {
                        if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.CL215L || aircraft.aircraftType == AircraftType.DC6 || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.DC10 ) {
                            aircraft.speed = 5;
                        }
                    }

                    if(aircraft.pushback) {
                        pushbackComplete(true);
                    }
                }
            }
        }

        //invisible apronTurn event to aid in aircraft movement, shouldn't be necessary, implies an apron path is incorrectly configured
        if(!apronTurn1.expired) {
            // Marked expired only; no other state changes.
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - apronTurn1.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - apronTurn1.z) < detectionDistance) {
                        apronTurn1.expired = true;
                    }
                }
            }
        }
        if(!apronTurn2.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - apronTurn2.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - apronTurn2.z) < detectionDistance) {
                        apronTurn2.expired = true;
                    }
                }
            }
        }

        //invisible holdShortLine event that triggers an aircraft to hold its position
        if(!holdShortLine.expired ) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - holdShortLine.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - holdShortLine.z) < detectionDistance) {
                        // Consumed by every aircraft that reaches it, so an aircraft passing
                        // without holdShort is not stopped by this point afterwards.
                        holdShortLine.expired = true;
                        //if aircraft is holding, then hard stop it. Otherwise keep it going
                        if(aircraft.instruction == Instruction.holdShort) {
                            aircraft.speed = aircraft.speedAssigned = 0;
                        }
                    }
                }
            }
        }
        //invisible pastHoldShortLine event that triggers an aircraft to resume its taxi and permit it to line up
        if(!pastHoldShortLine.expired ) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - pastHoldShortLine.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - pastHoldShortLine.z) < detectionDistance) {
                        pastHoldShortLine.expired = true;
                        // Sets pastHoldLine whatever the instruction or earlier phase.
                        aircraft.flightPhase = FlightPhase.pastHoldLine;
                        main.refreshPanel(aircraft.gameObject);
                    }
                }
            }
        }

        //invisible turnToLineUp event, doesn't trigger a flightPhase change
        if(!turnToLineUp.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - turnToLineUp.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - turnToLineUp.z) < detectionDistance) {
                        turnToLineUp.expired = true;

                    }
                }
            }
        }
        //invisible lineUp event, triggers holding position
        if(!lineUp.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - lineUp.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - lineUp.z) < detectionDistance) {
                        lineUp.expired = true;
                        // Stops only an aircraft told to line up; any other aircraft consumes the
                        // point and keeps rolling.
                        if(aircraft.instruction == Instruction.lineUp) {
                            aircraft.speed = aircraft.speedAssigned = 0;
                        }
                    }
                }
            }
        }
        //invisible accelerate event, assigns departure speed, turns it towards the first rotate point, changes arrow to down
        if(!accelerate.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - accelerate.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - accelerate.z) < detectionDistance) {
                        accelerate.expired = true;
                        // Assigns the departure speed as the target; the takeoff phase then makes
                        // activePointHitTest use the 100-unit box.
                        aircraft.speedAssigned = aircraft.departureSpeed;
                        aircraft.flightPhase = FlightPhase.takeoff;
                        main.refreshPanel(aircraft.gameObject);
                        if(aircraft.aircraftType != AircraftType.C172F && aircraft.aircraftType != AircraftType.CL215F && aircraft.aircraftType != AircraftType.DHC2F
                            && aircraft.aircraftType != AircraftType.DHC3F && aircraft.aircraftType != AircraftType.DHC6F) {
                            aircraft.airportScript.showTireSmoke( transform.position.x, transform.position.z);
                        }
                        // Score and takeoff count are credited at the start of the roll, before
                        // the aircraft leaves the ground.
                        aircraft.airportScript.adjustScore(aircraft.aircraftScore);
                        aircraft.airportScript.adjustTakeoffs(1);
                        aircraft.taxiSpeed = 20; //make sure it exits the runway quickly
                        aircraft.turnSpeed = 20;

                        //make sure they don't do this twice in bad weather
                        aircraft.immediateTakeoffAssigned = false;

                        // Points the nose at rotate_s and, through directPoint, sets
                        // altitudeAssigned to rotate_s.y.
                        aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(rotate_s), aircraft.transform.localEulerAngles.z);
                        aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;


                        //because the takeoff message updates a few frames after the radial (for display duration purposes) we have to push the push the arrow down after the takeoff message
                        aircraft.changeArrowDirection(ArrowDirection.down);
                    }
                }
            }
        }
        //rotate_s, takeoff waypoint for small aircraft, shorter runway, just let the aircraft rotate at its own time
        if(!rotate_s.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - rotate_s.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - rotate_s.z) < detectionDistance) {
                        rotate_s.expired = true;
                        // For the five listed types this point starts the rotation and marks
                        // rotate_m and rotate_l expired so neither repeats it. Any other type
                        // consumes rotate_s without change and rotates later at rotate_m or
                        // rotate_l.
                        if(aircraft.flightPhase == FlightPhase.takeoff) {
                            if(aircraft.aircraftType == AircraftType.DH8 || aircraft.aircraftType == AircraftType.DH8C || aircraft.aircraftType == AircraftType.BER2
                            || aircraft.aircraftType == AircraftType.SW4 || aircraft.aircraftType == AircraftType.Concorde) {
                                aircraft.flightPhase = FlightPhase.rotate;
                                main.refreshPanel(aircraft.gameObject);

                                //aircraft a little bit of time to increase speed before climb kicks in and saturates with aircraft speed
                                Invoke("setFlightPhaseToClimbout", 2);

                                //start to pitch up and start radar blip movement
                                aircraft.transform.localEulerAngles = new Vector3(359f, aircraft.transform.localEulerAngles.y, aircraft.transform.localEulerAngles.z);
                                radarBlip.SetActive(true);

                                aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(rotate_m), aircraft.transform.localEulerAngles.z);
                                aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;

                                rotate_l.expired = true;
                                rotate_m.expired = true;
                            }
                        }
                    }
                }
            }
        }
        //medium waypoint with straight takeoff
        if(!rotate_m.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - rotate_m.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - rotate_m.z) < detectionDistance) {
                        // Any type still in takeoff rotates here. rotate_l is marked expired so
                        // the rotation cannot repeat, and the nose is aimed at rotate_l.
                        rotate_m.expired = true;
                        if(aircraft.flightPhase == FlightPhase.takeoff) {
                            aircraft.flightPhase = FlightPhase.rotate;
                            main.refreshPanel(aircraft.gameObject);

                            //aircraft a little bit of time to increase speed before climb kicks in and saturates with aircraft speed
                            Invoke("setFlightPhaseToClimbout", 2);

                            //start to pitch up and start radar blip movement
                            aircraft.transform.localEulerAngles = new Vector3(359f, aircraft.transform.localEulerAngles.y, aircraft.transform.localEulerAngles.z);
                            radarBlip.SetActive(true);

                            aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(rotate_l), aircraft.transform.localEulerAngles.z);
                            aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;

                            rotate_l.expired = true;
                        }
                    }
                }
            }
        }
        //waypoint where aircraft changes to climbout and sets up for navigation
        //if for some reason shorter aircraft are ending up here, test if the departureTurn point is close enough behind the runway you need for the aircraft. If not, check the aircraft tops and switch between rotate_s and rotate_m
        if(!rotate_l.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - rotate_l.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - rotate_l.z) < detectionDistance) {
                        // Last rotation point: an aircraft still in takeoff rotates here and is
                        // aimed at departureTurn.
                        rotate_l.expired = true;
                        if(aircraft.flightPhase == FlightPhase.takeoff) {
                            aircraft.flightPhase = FlightPhase.rotate;
                            main.refreshPanel(aircraft.gameObject);

                            //aircraft a little bit of time to increase speed before climb kicks in and saturates with aircraft speed
                            Invoke("setFlightPhaseToClimbout", 2);

                            //start to pitch up and start radar blip movement
                            aircraft.transform.localEulerAngles = new Vector3(359f, aircraft.transform.localEulerAngles.y, aircraft.transform.localEulerAngles.z);
                            radarBlip.SetActive(true);

                            //use localEulerAngles to directly modify the point for turns, and aircraft.heading to inform the gauges of what the aircraft center is
                            aircraft.transform.localEulerAngles = new Vector3(aircraft.transform.localEulerAngles.x, directPoint(departureTurn), aircraft.transform.localEulerAngles.z);
                            aircraft.heading = aircraft.headingAssigned = aircraft.transform.localEulerAngles.y;
                        }
                    }
                }
            }
        }

        //invisible turn events, only marked as passed
        if(!turn1.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - turn1.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - turn1.z) < detectionDistance) {
                        turn1.expired = true;
                    }
                }
            }
        }
        if(!turn2.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - turn2.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - turn2.z) < detectionDistance) {
                        turn2.expired = true;
                    }
                }
            }
        }
        //holdForOther event, to tell aircraft to hold for an aircraft coming in the opposite direction, may cause bugs and inconsistent behaviour, but aircraft behave better over all
        if(!holdForOther.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - holdForOther.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - holdForOther.z) < detectionDistance) {
                        holdForOther.expired = true;
                        Debug.Log("At 04L: " + aircraft.instruction + " " + aircraft.flightPhase);
                        // Stops only an aircraft holding short; the point is consumed either way.
                        if(aircraft.instruction == Instruction.holdShort) {
                            aircraft.speed = aircraft.speedAssigned = 0;
                        }
                        Debug.Log("holdForOther");
                    }
                }
            }
        }
        //past the hold point, an arriving aircraft resumes taxiIn, a departing one resumes taxiOut with a holdShort instruction
        if(!pastHoldForOther.expired) {
            // The taxiShort check is part of the arming test, so in any other phase the point
            // stays unexpired and can still fire later.
            if(gameObject.transform.position.y == aircraft.elevation && aircraft.flightPhase == FlightPhase.taxiShort) {
                if(Mathf.Abs(gameObject.transform.position.x - pastHoldForOther.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - pastHoldForOther.z) < detectionDistance) {
                        pastHoldForOther.expired = true;
                        Debug.Log("pastHoldForOther, flightPhase originally " + aircraft.flightPhase + " inst " + aircraft.instruction);
                        //issue: what if an arriving aircraft gets in line with these waypoints and triggers this waypoint?
                        if(aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival && aircraft.flightPhase == FlightPhase.taxiShort) {
                            aircraft.flightPhase = FlightPhase.taxiIn;
                            main.refreshPanel(aircraft.gameObject);
                        }
                        // Departures go back to taxiOut but keep a holdShort instruction, so the
                        // next hold point stops them again.
                        if(aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure && aircraft.flightPhase == FlightPhase.taxiShort) {
                            aircraft.flightPhase = FlightPhase.taxiOut;
                            aircraft.instruction = Instruction.holdShort;
                            main.refreshPanel(aircraft.gameObject);
                        }
                    }
                }
            }
        }

        //duplicates for airports with more runway crossings
        if(!holdForOther1.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - holdForOther1.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - holdForOther1.z) < detectionDistance) {
                        holdForOther1.expired = true;
                        if(aircraft.instruction == Instruction.holdShort) {
                            aircraft.speed = aircraft.speedAssigned = 0;
                        }
                        Debug.Log("holdForOther1");
                    }
                }
            }
        }
        if(!pastHoldForOther1.expired) {
            if(gameObject.transform.position.y == aircraft.elevation && aircraft.flightPhase == FlightPhase.taxiShort) {
                if(Mathf.Abs(gameObject.transform.position.x - pastHoldForOther1.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - pastHoldForOther1.z) < detectionDistance) {
                        pastHoldForOther1.expired = true;
                        Debug.Log("pastHoldForOther1, flightPhase originally " + aircraft.flightPhase + " inst " + aircraft.instruction);
                        //issue: what if an arriving aircraft gets in line with these waypoints and triggers this waypoint?

                        //arrival or departure stopped on taxiShort, keep taxiShort with a holdShort instruction
                        if(aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival && aircraft.flightPhase == FlightPhase.taxiShort) {
                            // Both branches leave the phase at taxiShort and set holdShort, so
                            // either kind of aircraft will stop at the next hold point.
                            aircraft.flightPhase = FlightPhase.taxiShort;
                            aircraft.instruction = Instruction.holdShort;
                            main.refreshPanel(aircraft.gameObject);
                        }
                        if(aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure && aircraft.flightPhase == FlightPhase.taxiShort) {
                            aircraft.flightPhase = FlightPhase.taxiShort;
                            aircraft.instruction = Instruction.holdShort;
                            main.refreshPanel(aircraft.gameObject);
                        }

                        // Advances to the second crossing. This runs for arrivals and departures
                        // alike once the point fires.
                        aircraft.runwayCrossing = aircraft.runwayCrossing2;
                    }
                }
            }
        }
        if(!holdForOther2.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - holdForOther2.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - holdForOther2.z) < detectionDistance) {
                        holdForOther2.expired = true;
                        if(aircraft.instruction == Instruction.holdShort) {
                            aircraft.speed = aircraft.speedAssigned = 0;
                        }
                        Debug.Log("holdForOther2");
                    }
                }
            }
        }
        if(!pastHoldForOther2.expired) {
            if(gameObject.transform.position.y == aircraft.elevation && aircraft.flightPhase == FlightPhase.taxiShort) {
                if(Mathf.Abs(gameObject.transform.position.x - pastHoldForOther2.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - pastHoldForOther2.z) < detectionDistance) {
                        pastHoldForOther2.expired = true;
                        Debug.Log("pastHoldForOther2, flightPhase originally " + aircraft.flightPhase + " inst " + aircraft.instruction);
                     
                        if(aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival && aircraft.flightPhase == FlightPhase.taxiShort) {
                            aircraft.flightPhase = FlightPhase.taxiIn;
                            main.refreshPanel(aircraft.gameObject);
                        }
                        if(aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure && aircraft.flightPhase == FlightPhase.taxiShort) {
                            aircraft.flightPhase = FlightPhase.taxiOut;
                            aircraft.instruction = Instruction.holdShort;
                            main.refreshPanel(aircraft.gameObject);
                        }

                        // Advances to the third crossing after the phase change.
                        aircraft.runwayCrossing = aircraft.runwayCrossing3;
                    }
                }
            }
        }
        if(!holdForOther3.expired) {
            if(gameObject.transform.position.y == aircraft.elevation) {
                if(Mathf.Abs(gameObject.transform.position.x - holdForOther3.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - holdForOther3.z) < detectionDistance) {
                        holdForOther3.expired = true;
                        if(aircraft.instruction == Instruction.holdShort) {
                            aircraft.speed = aircraft.speedAssigned = 0;
                        }
                        Debug.Log("holdForOther3");
                    }
                }
            }
        }
        if(!pastHoldForOther3.expired) {
            if(gameObject.transform.position.y == aircraft.elevation && aircraft.flightPhase == FlightPhase.taxiShort) {
                if(Mathf.Abs(gameObject.transform.position.x - pastHoldForOther3.x) < detectionDistance) {
                    if(Mathf.Abs(gameObject.transform.position.z - pastHoldForOther3.z) < detectionDistance) {
                        pastHoldForOther3.expired = true;
                        Debug.Log("pastHoldForOther3, flightPhase originally " + aircraft.flightPhase + " inst " + aircraft.instruction);
                        
                        if(aircraft.arrivalOrDeparture == ArrivalOrDeparture.arrival && aircraft.flightPhase == FlightPhase.taxiShort) {
                            aircraft.flightPhase = FlightPhase.taxiIn;
                            main.refreshPanel(aircraft.gameObject);
                        }
                        if(aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure && aircraft.flightPhase == FlightPhase.taxiShort) {
                            aircraft.flightPhase = FlightPhase.taxiOut;
                            aircraft.instruction = Instruction.holdShort;
                            main.refreshPanel(aircraft.gameObject);
                        }
                    }
                }
            }
        }
        //turn waypoint for departing aircraft
        if(!departureTurn.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            // Marks expired only, and only for departures.
            if(Mathf.Abs(gameObject.transform.position.x - departureTurn.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - departureTurn.z) < detectionDistance) {
                    departureTurn.expired = true;
                }
            }
        }

        //endOfPath event
        if(!endOfPath1.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            // Departures only; removal is handled by Aircraft.
            if(Mathf.Abs(gameObject.transform.position.x - endOfPath1.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - endOfPath1.z) < detectionDistance) {
                    endOfPath1.expired = true;

                    aircraft.removeExpiredAircraft();
                }
            }
        }
        if(!endOfPath2.expired && aircraft.arrivalOrDeparture == ArrivalOrDeparture.departure) {
            if(Mathf.Abs(gameObject.transform.position.x - endOfPath2.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - endOfPath2.z) < detectionDistance) {
                    endOfPath2.expired = true;
                    aircraft.removeExpiredAircraft();
                }
            }
        }
        // Consumed in any phase, but only a go-around loses 1000 points and is removed. An
        // aircraft in another phase passes through, and the point cannot fire for it again.
        if(!goAroundEndOfPath.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - goAroundEndOfPath.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - goAroundEndOfPath.z) < detectionDistance) {
                    goAroundEndOfPath.expired = true;
                    if(aircraft.flightPhase == FlightPhase.goAround) {
                        aircraft.airportScript.adjustScore(-1000);
                        aircraft.removeExpiredAircraft();
                    }
                }
            }
        }

        //drop point for CL215, and downwind beginning for CL215
        if(!downwind.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - downwind.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - downwind.z) < detectionDistance) {
                    downwind.expired = true;
                    // Only fire-fighting aircraft have their speed reset to arrivalSpeed. Every
                    // aircraft entering the box becomes downWind, without a panel refresh.
                    if(aircraft.fireFighter) {
                        aircraft.speed = aircraft.speedAssigned = aircraft.arrivalSpeed;
                        aircraft.speedAdjustment = SpeedAdjustment.normal;
                    }
                    aircraft.flightPhase = FlightPhase.downWind;
                }
            }
        }
        if(!drop.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - drop.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - drop.z) < detectionDistance) {
                    drop.expired = true;
                    Debug.Log("DROP!");
                    // Invoke by name schedules decreaseFire 3 seconds after the drop, while
                    // aircraft.drop runs at once.
                    Invoke("decreaseFire", 3);
                    aircraft.drop();
                }
            }
        }
        if(!arrive.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - arrive.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - arrive.z) < detectionDistance) {
                    // No phase or arrival/departure check applies, so any aircraft entering the
                    // box reassigns its arrival runway.
                    arrive.expired = true;

                    //re-root path to the runway that the aircraft is approaching
                    aircraft.assignArrivalRunway(1);
                }
            }
        }

        //change Arrow direction event
        if(!changeArrowDirection1.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - changeArrowDirection1.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - changeArrowDirection1.z) < detectionDistance) {
                    changeArrowDirection1.expired = true;
                    // Toggles the arrow stored on the airport script. Any value other than left
                    // becomes left, and left becomes right. Because the direction lives on
                    // airportScript, successive aircraft crossing the same point alternate it.
                    if(aircraft.airportScript.arrowDirection1 != ArrowDirection.left) {
                        aircraft.airportScript.arrowDirection1 = ArrowDirection.left;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection1);
                    } else if(aircraft.airportScript.arrowDirection1 != ArrowDirection.right) {
                        aircraft.airportScript.arrowDirection1 = ArrowDirection.right;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection1);
                    }
                }
            }
        }
        if(!changeArrowDirection2.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - changeArrowDirection2.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - changeArrowDirection2.z) < detectionDistance) {
                    changeArrowDirection2.expired = true;

                    if(aircraft.airportScript.arrowDirection2 != ArrowDirection.left) {
                        aircraft.airportScript.arrowDirection2 = ArrowDirection.left;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection2);
                    } else if(aircraft.airportScript.arrowDirection2 != ArrowDirection.right) {
                        aircraft.airportScript.arrowDirection2 = ArrowDirection.right;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection2);
                    }
                }
            }
        }
        if(!changeArrowDirection3.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - changeArrowDirection3.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - changeArrowDirection3.z) < detectionDistance) {
                    changeArrowDirection3.expired = true;
                    if(aircraft.airportScript.arrowDirection3 != ArrowDirection.left) {
                        aircraft.airportScript.arrowDirection3 = ArrowDirection.left;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection3);
                    } else if(aircraft.airportScript.arrowDirection3 != ArrowDirection.right) {
                        aircraft.airportScript.arrowDirection3 = ArrowDirection.right;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection3);
                    }
                }
            }
        }
        if(!changeArrowDirection4.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - changeArrowDirection4.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - changeArrowDirection4.z) < detectionDistance) {
                    changeArrowDirection4.expired = true;
                    if(aircraft.airportScript.arrowDirection4 != ArrowDirection.left) {
                        aircraft.airportScript.arrowDirection4 = ArrowDirection.left;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection4);
                    } else if(aircraft.airportScript.arrowDirection4 != ArrowDirection.right) {
                        aircraft.airportScript.arrowDirection4 = ArrowDirection.right;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection4);
                    }
                }
            }
        }
        if(!changeArrowDirection5.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - changeArrowDirection5.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - changeArrowDirection5.z) < detectionDistance) {
                    changeArrowDirection5.expired = true;
                    if(aircraft.airportScript.arrowDirection5 != ArrowDirection.left) {
                        aircraft.airportScript.arrowDirection5 = ArrowDirection.left;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection5);
                    } else if(aircraft.airportScript.arrowDirection5 != ArrowDirection.right) {
                        aircraft.airportScript.arrowDirection5 = ArrowDirection.right;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection5);
                    }
                }
            }
        }
        if(!changeArrowDirection6.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - changeArrowDirection6.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - changeArrowDirection6.z) < detectionDistance) {
                    changeArrowDirection6.expired = true;
                    if(aircraft.airportScript.arrowDirection6 != ArrowDirection.left) {
                        aircraft.airportScript.arrowDirection6 = ArrowDirection.left;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection6);
                    } else if(aircraft.airportScript.arrowDirection6 != ArrowDirection.right) {
                        aircraft.airportScript.arrowDirection6 = ArrowDirection.right;
                        aircraft.changeArrowDirection(aircraft.airportScript.arrowDirection6);
                    }
                }
            }
        }

        //change Arrow direction event
        if(!changeArrowDirectionDown.expired) {
            if(Mathf.Abs(gameObject.transform.position.x - changeArrowDirectionDown.x) < detectionDistance) {
                if(Mathf.Abs(gameObject.transform.position.z - changeArrowDirectionDown.z) < detectionDistance) {
                    changeArrowDirectionDown.expired = true;
                    // Forces the arrow down whatever it was, without touching the stored airport
                    // arrow values.
                    aircraft.changeArrowDirection(ArrowDirection.down);
                }
            }
        }
    }

    /// <summary>
    /// Called by Invoke three seconds after a drop. It passes this aircraft's type to the static
    /// ForestFire.decreaseFire.
    /// </summary>
    public void decreaseFire() {
        ForestFire.decreaseFire(aircraft.aircraftType);
    }


    //for a complicated reason, aircraft must be set to climb out 2 seconds later, this does that
    public void setFlightPhaseToClimbout() {
        // Runs two seconds after a rotate event. Setting climbout puts activePointHitTest back on
        // the 100-unit box and blocks the base and final events that exclude climbout.
        aircraft.flightPhase = FlightPhase.climbout;
        main.refreshPanel(aircraft.gameObject);
        aircraft.airborne = true;
        aircraft.wakeOff();
    }

    /// <summary>
    /// Empty here; derived classes can override it.
    /// </summary>
    public virtual void addGateWaypoints() {
        
    }

    public virtual void checkForCone() {
        
    }

    /// <summary>
    /// Ends a pushback. It restores the target taxi speed unless the caller passes false, clears
    /// pushback, frees the gate and sends the tug away. Both callers here pass true.
    /// </summary>
    public void pushbackComplete(bool setTaxiSpeed = true) {
        //set speed 
        if(setTaxiSpeed) {
            aircraft.speedAssigned = aircraft.taxiSpeed;
        }
        aircraft.pushback = false;
        aircraft.makeGateAvailable();

        //send pushback vehicle away
        try {
            // jeepList is indexed by gate − 1, so gate 1 uses the first vehicle. Any exception
            // from the lookup or from sendVehicleAway is swallowed, and the speed, pushback and
            // gate changes above remain in place.
            aircraft.jeepMotion = aircraft.airportScript.jeepList[aircraft.gate - 1].transform.GetComponent<JeepMotion>();
            aircraft.jeepMotion.sendVehicleAway();
        }
        catch(System.Exception) {
        }
    }

    public virtual void setFlightPhase() {
    }

    public void addNearestCircuitPointsToList() {
        // Picks the left or right pattern by whichever downwind point, ld or rd, is nearer; a tie
        // goes right. Example: ld 300 units away and rd 500 queue ld, lb, finalLb after any
        // entries already in the list.
        if(getDistance(ld) <getDistance(rd)) {
            //add downwind, base, final, in order
            waypointList.Add(ld);
            waypointList.Add(lb);
            waypointList.Add(finalLb);
        } else {
            waypointList.Add(rd);
            waypointList.Add(rb);
            waypointList.Add(finalRb);
        }
    }


    //get distance given a 2D triangle
    public float getDistance(Waypoint waypoint) {

        // Horizontal distance only, since y is ignored: offsets of 30 on x and 40 on z give 50
        // whatever the altitude.
        float diffX = waypoint.x - gameObject.transform.position.x;
        float diffZ = waypoint.z - gameObject.transform.position.z;

        float distance = Mathf.Sqrt(diffX * diffX + diffZ * diffZ);

        return distance;
    }

    /// <summary>
    /// Same horizontal distance as getDistance(accelerate), measured to the start of the takeoff
    /// roll.
    /// </summary>
    public float measureDistanceOnDeparture() {

        float diffX = accelerate.x - gameObject.transform.position.x;
        float diffZ = accelerate.z - gameObject.transform.position.z;

        float distance = Mathf.Sqrt(diffX * diffX + diffZ * diffZ);

        return distance;
    }

    /// <summary>
    /// Returns the compass bearing to the waypoint in degrees and, as a side effect, sets
    /// altitudeAssigned to its y. Callers that only want a heading still change the altitude
    /// target.
    /// </summary>
    public float directPoint(Waypoint waypoint) {

        //rotate to the given waypoint
        float diffX = waypoint.x - gameObject.transform.position.x;
        float diffZ = waypoint.z - gameObject.transform.position.z;
        float assignedAngle = Mathf.Atan2(diffX, diffZ) * MATH180DIVPI;
        aircraft.altitudeAssigned = waypoint.y;

        return fixDegrees(assignedAngle);
    }


    //fix an angle to remain within 0-360 degrees
    public float fixDegrees(float oldHeadingAssigned) {

        // Inputs here come from Atan2, between −180 and 180, or up to 360 after the pushback
        // offset, so one correction covers them: −90 becomes 270, 0 becomes 360, and 450 becomes
        // 90.
        float headingAssigned = oldHeadingAssigned;

        if(headingAssigned > 360) {
            headingAssigned -= 360;
        } else if(headingAssigned < 1) {
            headingAssigned += 360;
        }

        return headingAssigned;
    }

    public void destroyPath() {
        // Destroys only this component, not the aircraft GameObject; Unity completes the
        // destruction after the current Update loop.
        Destroy(this);
    }
}
