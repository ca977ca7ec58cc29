/*
 * Binds the settings screen's sliders to game-wide state. Each handler writes a slider's value
 * into static fields on GameManager or Main and applies the visible or audible effect at once:
 * tower height, fog and sun, or audio volume. Start restores the saved slider values from
 * PlayerPrefs only after close has run at least once, because close is what sets the saved flag
 * and writes every slider. Start also fills main, cameraScript and audioSources, so it must run
 * before any handler that uses them.
 */
using UnityEngine;
using UnityEngine.UI;

public class Settings : MonoBehaviour
{
	public GameObject towerCab;
	Main main;
	public Slider towerHeightSlider;
	public Slider trafficRateSlider;
	public Slider controlRoomSlider;
	public Slider aircraftTagsSlider;
	public Slider swipeDirectionSlider;
	public Slider weatherSlider;
	public Slider commentsSlider;
	public Slider musicVolumeSlider;
	public Slider soundsVolumeSlider;
	public Slider voicesVolumeSlider;
	public AudioSource[] audioSources;
	public CameraScriptSky cameraScript;
	public Text trafficRateText;
	void Start ()
	{
		main = GameObject.Find ("main").GetComponent<Main> ();

		// The volume handlers index entries 0 to 3 of this array, so this object needs at least
		// four AudioSource components.
		audioSources = GetComponents<AudioSource> ();

		cameraScript = GetComponent<CameraScriptSky> ();
		// PlayerPrefs.GetInt returns 0 for a missing key, so on a first run the sliders keep their
		// scene defaults.
		if (PlayerPrefs.GetInt ("settingsHaveBeenSaved") == 1) {
			trafficRateSlider.value = PlayerPrefs.GetFloat ("trafficRate");
			aircraftTagsSlider.value = PlayerPrefs.GetFloat ("aircraftTags");
			swipeDirectionSlider.value = PlayerPrefs.GetFloat ("swipeDirection");
			towerHeightSlider.value = PlayerPrefs.GetFloat ("towerHeight");
			weatherSlider.value = PlayerPrefs.GetFloat ("weather");
			controlRoomSlider.value = PlayerPrefs.GetFloat ("controlRoom");
			commentsSlider.value = PlayerPrefs.GetFloat ("tweetComments");
			musicVolumeSlider.value = PlayerPrefs.GetFloat ("musicVolume");
			soundsVolumeSlider.value = PlayerPrefs.GetFloat ("soundsVolume");
			voicesVolumeSlider.value = PlayerPrefs.GetFloat ("voicesVolume");
		}
		trafficRateText.text = "TRAFFIC RATE\n" + GameManager.busyness;
	}

	public void close ()
	{
		// This flag is what lets Start read the saved values back on the next load.
		PlayerPrefs.SetInt ("settingsHaveBeenSaved", 1);
		PlayerPrefs.SetFloat ("trafficRate", trafficRateSlider.value);
		PlayerPrefs.SetFloat ("aircraftTags", aircraftTagsSlider.value);
		PlayerPrefs.SetFloat ("swipeDirection", swipeDirectionSlider.value);
		PlayerPrefs.SetFloat ("towerHeight", towerHeightSlider.value);
		PlayerPrefs.SetFloat ("weather", weatherSlider.value);
		PlayerPrefs.SetFloat ("controlRoom", controlRoomSlider.value);
		PlayerPrefs.SetFloat ("tweetComments", commentsSlider.value);
		PlayerPrefs.SetFloat ("musicVolume", musicVolumeSlider.value);
		PlayerPrefs.SetFloat ("soundsVolume", soundsVolumeSlider.value);
		PlayerPrefs.SetFloat ("voicesVolume", voicesVolumeSlider.value);
		Debug.Log (cameraScript);
		cameraScript.resetSwipeDirection ();
	}

	public void trafficRate ()
	{
		// In building-traffic and time-trial modes the slider still moves, but busyness and its
		// label stay unchanged.
		if (GameManager.gameMode != GameMode.buildingTraffic && GameManager.gameMode != GameMode.timeTrial) { //diable for these modalities because traffic is fixed
			// The value is rounded to a whole step, so a slider value of 2.6 gives a busyness of
			// 3.
			GameManager.busyness = Mathf.Round (trafficRateSlider.value);
			trafficRateText.text = "TRAFFIC RATE\n" + GameManager.busyness;
		}
	}

	public void aircraftTags ()
	{
		// Only a value of exactly 1 means always on. The choice is also kept on main under
		// rememberIfTagsWereOnBeforePilotCam.
		if (aircraftTagsSlider.value == 1) {
			GameManager.aircraftLabelSetting = AicraftLabelSetting.alwaysOn;
			main.rememberIfTagsWereOnBeforePilotCam = true;
		} else {
			GameManager.aircraftLabelSetting = AicraftLabelSetting.clickOn;
			main.rememberIfTagsWereOnBeforePilotCam = false;
		}
	}

	public void swipeDirection ()
	{
		if (swipeDirectionSlider.value == 1) {
			GameManager.swipeDirection = SwipeDirection.reverse;
		} else {
			GameManager.swipeDirection = SwipeDirection.normal;
		}
	}

	public void towerHeightAdjust ()
	{
		Vector3 pos = this.transform.position;
		// Each slider unit is 400 world units of height, so a value of 0.5 puts this object at y
		// 200.
		pos.y = towerHeightSlider.value * 400f;
		this.transform.position = pos;
		GameManager.towerHeight = towerHeightSlider.value;
		// The cab sits 103.984 below the camera, so y 200 gives 96.016. Los Angeles and Boston use
		// an offset of 2 instead, which gives 198.
		float offset = this.transform.position.y - 103.984f;
		if (GameManager.airport != Airport.LosAngeles && GameManager.airport != Airport.Boston) {
			towerCab.transform.position = new Vector3 (towerCab.transform.position.x, 
			                                           offset, 
			                                           towerCab.transform.position.z);
		} else {

			offset = this.transform.position.y - 2f;
			towerCab.transform.position = new Vector3 (towerCab.transform.position.x, 
			                                           offset, 
			                                           towerCab.transform.position.z);
		}
	}

	public void weather ()
	{
		if (weatherSlider.value == 1) {
			GameManager.weather = Weather.rain;
			main.rain.RainIntensity = 0.4f;
			// Rain swaps the skybox for linear fog from 0 to 3000 units and a solid blue-grey
			// background, and it dims the sun.
			RenderSettings.fogMode = FogMode.Linear;
			RenderSettings.fogStartDistance = 0f;
			RenderSettings.fogEndDistance = 3000;
			Camera.main.clearFlags = CameraClearFlags.SolidColor;
			Camera.main.backgroundColor = new Color (156f / 255f, 176f / 255f, 206f / 255f);
			main.sun.shadowStrength = 0.4f;
			main.sun.intensity = 0.8f;
		} else {
			GameManager.weather = Weather.sun;
			main.rain.RainIntensity = 0f;
			// The sunny branch does not set the fog start and end distances, so they keep their
			// current values.
			RenderSettings.fogMode = FogMode.ExponentialSquared;
			Camera.main.clearFlags = CameraClearFlags.Skybox;
			main.sun.shadowStrength = 1.0f;
			main.sun.intensity = 1.1f;
		}
	}

	public void controlRoom ()
	{
		if (controlRoomSlider.value == 1) {
			Main.controlRoom = ControlRoom.on;
		} else {
			Main.controlRoom = ControlRoom.off;
		}
	}

	public void comments ()
	{
		if (commentsSlider.value == 1) {
			// The slider is inverted here: a value of 1 means comments are off.
			GameManager.madTweetsOn = false; //so its set to OFF
		} else {
			GameManager.madTweetsOn = true;
		}
	}

	public void musicVolume ()
	{
		GameManager.musicVol = musicVolumeSlider.value;
		audioSources [0].volume = GameManager.musicVol;
	}

	public void soundsVolume ()
	{
		GameManager.soundsVol = soundsVolumeSlider.value;
		// Sources 1 and 3 both follow the sounds slider. Source 0 is for music and source 2 is for
		// voices.
		audioSources [1].volume = GameManager.soundsVol;
		audioSources [3].volume = GameManager.soundsVol;
	}

	public void voicesVolume ()
	{
		GameManager.voicesVol = voicesVolumeSlider.value;
		audioSources [2].volume = GameManager.voicesVol;
	}

}
