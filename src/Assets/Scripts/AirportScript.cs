/*
 * Serves as a shared base MonoBehaviour for the airport scene. Its public fields hold replay
 * flags, three cameras, a tire-smoke particle system, lists of aircraft objects, their Aircraft
 * scripts, jeeps and labels, plus six panel arrows. Every method is an empty virtual hook for UI
 * panels, camera switching, status counters, tags, replay and crash handling. Calling one on a
 * plain AirportScript does nothing, so behavior exists only in overrides.
 */
using System.Collections.Generic;
using LitJson;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;
using UnityEngine.Networking;
using UnityEngine.SceneManagement;
using UnityEngine.Events;
using UnityEngine.SocialPlatforms;
using ProBuilder2.Common;
using ProBuilder2.MeshOperations;

public class AirportScript : MonoBehaviour
{
    /// <summary>
    /// Nothing in this class reads or writes these flags; they are public so other scripts and the
    /// inspector can set them.
    /// </summary>
    public bool replaying;
    public int replayFrameCount;
    public bool silenceAllNotifications;
    public Camera cam1;
    public Camera cam2;
    public Camera cam3;
    public ParticleSystem tireSmoke;

    //initialize gameobject lists
    public List<GameObject> aircraftList = new List<GameObject>();
    /// <summary>
    /// Nothing here ties the entries of this list to aircraftList, so adding to or removing from
    /// one leaves the other unchanged.
    /// </summary>
    public List<Aircraft> aircraftScriptList = new List<Aircraft>();
    public List<GameObject> jeepList = new List<GameObject>();
    public List<GameObject> aircraftLabelList = new List<GameObject>();

    public ArrowDirection arrowDirection1; //STATUS PANEL
    public ArrowDirection arrowDirection2; //STATISTICS PANEL
    public ArrowDirection arrowDirection3; //SCORE PANEL
    public ArrowDirection arrowDirection4; //GAME STATISTICS PANEL
    public ArrowDirection arrowDirection5; //DID YOU KNOW
    public ArrowDirection arrowDirection6; //SETTINGS PANEL

    public virtual void suspendTags() { }

    public virtual void unsuspendTags() { }

    /// <summary>
    /// Only horizontal x and z positions are passed; no height reaches this hook.
    /// </summary>
    public virtual void showTireSmoke(float xPos, float zPos) { }

    public virtual void quitGame() { }

    public virtual void playFunction() { }

    public virtual void pauseFunction() { }

    public virtual void openSettings() { }

    public virtual void closeSettings() { }

    public virtual void openQuitPopup() { }

    public virtual void closeQuitPopup() { }

    public virtual void openPausePopup() { }

    public virtual void closePausePopup() { }

    //What happens for each option in the dropdown menu for tower camera
    public virtual void toggleCameras(int cameraChoice) { }

    #region status panel call methods
    //score
    public virtual void adjustScore(float value) { }
    //landings
    public virtual void adjustLandings(int value) { }
    //takeoff
    public virtual void adjustTakeoffs(int value) { }
    //mishaps
    public virtual void adjustMishaps(int value) { }
    //time elapsed
    public virtual void updateTimeElapsedCounter() { }
    //sanity
    public virtual void adjustSanitySlider(float value) { }
    #endregion

    //REPLAY CAM events
    public virtual void setTagsOn() { }

    public virtual void setTagsOff() { }

    public virtual void hideTags() { }

    public virtual void quitSceneFunction() { }

    public virtual void quitSceneAndSubmit() { }

    public virtual void hideTagsFromPilotCam() { }

    public virtual void showTagsAfterPilotCam() { }

    public virtual void towerCabOn() { }

    public virtual void towerCabOff() { }

    /// <summary>
    /// img defaults to true, so a call that gives only the text passes true.
    /// </summary>
    public virtual void displayAchievementNotification(string value, bool img = true) { }

    public virtual void replay() { }

    //CRASH

    public virtual void createReplayCrash(Aircraft aircraftScript, GameObject aircraftGameObject) { }

    public virtual void endGameDueCrash() { }
}
