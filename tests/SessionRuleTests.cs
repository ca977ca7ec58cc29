/*
 * Runs whole sessions to check rules that span them: a crash and its replay, which pair of
 * aircraft counts as a collision, each game mode's counters and endings, the Castlegar fire modes,
 * the score and achievement display, and the pause, settings, tag, camera and quit controls.
 * Sessions come from Session.Start or Kingston30. They are driven by player commands (`wait`,
 * `call`, `key`, `slider`), by direct calls on the airport component, and by moving aircraft
 * between EngineLoop.Step frames. Static GameManager, Stats, ForestFire and PlayerPrefs values are
 * read straight after the calls that change them.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

public class SessionRuleTests
{
	static string Text(string path) => GameObject.Find(path).GetComponent<Text>().text;

	[Fact]
	public void CollisionCrashesBothEndsTheShiftAndReplays()
	{
		// The session opens with the arrival path far away; after two seconds the Kingston arrival
		// path is laid over it.
		var airport = Session.Kingston30(arrivals: false, mode: GameMode.move100);
		Player.Execute("wait 2");
		Layout.Arrival("Arr_30_N", Session.Threshold30, 292.5f, -1, Session.KingstonGates, 22.5f);
		var departure = airport.aircraftScriptList.First(a => a.gate == 1);
		Layout.Departure("Dep_30_N", Session.Threshold30, 292.5f, departure, -1);
		// Moves the departure's line-up point 1500 and its acceleration point 2400 down runway 30,
		// so it stops well down the runway.
		Layout.Place("Dep_30_N/lineUp", Layout.At(Session.Threshold30, 292.5f, 1500, 0));
		Layout.Place("Dep_30_N/accelerate", Layout.At(Session.Threshold30, 292.5f, 2400, 0));
		Select.Command(departure, "call Airport assignTaxi_1");
		// Waits up to 60 seconds for the pushback to end before the next command.
		Assert.True(Session.RunUntil(() => !departure.pushback, 60));
		Select.Command(departure, "key l");
		// Up to 300 seconds for the first mishap; a failure prints the departure's state.
		Assert.True(Session.RunUntil(() => Stats.sessionMishaps == 1, 300), Session.State(departure));
		Assert.Empty(EngineLoop.errors);
		Assert.False(departure.gameObject.activeSelf);
		Assert.Equal("CRASHES:  1", Text("MishapsText"));
		Assert.NotNull(GameObject.Find("explosion(Clone)"));
		// In move100 mode the crash ends the shift: the popup opens within 10 seconds and time is
		// stopped at scale 0.
		Assert.True(Session.RunUntil(() => airport.popupGameOver.activeSelf, 10));
		Player.Execute("wait 4");
		Assert.Equal("A CRASH HAS ENDED YOUR SHIFT", airport.gameOverTitleText.text);
		Assert.Equal(0f, Time.timeScale);
		// An active aircraft with fewer than 500 recorded positions joined after recording began,
		// so it checks that replay starts each aircraft at its own first entry.
		var young = airport.aircraftScriptList.First(a => a.gameObject.activeSelf && a.replayPositionList.Count < 500);
		Player.Execute("call Airport replay");
		Assert.True(departure.gameObject.activeSelf);
		Assert.Equal(departure.replayPositionList[0], departure.transform.position);
		Assert.Equal(young.replayPositionList[0], young.transform.position);
		// Five seconds at 1/30 s frames is 150 frames, so the departure should stand at entry 150.
		Player.Execute("wait 5");
		Assert.Equal(departure.replayPositionList[150], departure.transform.position);
		// Once 500 replay frames have played, one more step puts the late aircraft at its last
		// recorded position.
		Assert.True(Session.RunUntil(() => airport.replayFrameCount == 500, 15));
		EngineLoop.Step();
		Assert.Equal(young.replayPositionList.Last(), young.transform.position);
		// The replayed crash adds a second explosion to the first.
		Assert.Equal(2, EngineLoop.All().Count(t => t.name == "explosion(Clone)"));
		Assert.True(Session.RunUntil(() => airport.popupGameOver.activeSelf, 6));
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void PairAboveTheCircuitLeavesTheNextPairsChecked()
	{
		var airport = Session.Kingston30();
		// Traffic rate 10 makes four aircraft airborne within 200 seconds.
		Player.Execute("slider trafficRateSlider 10");
		System.Func<System.Collections.Generic.List<Aircraft>> arrivals = () => airport.aircraftScriptList.Where(a => a.gameObject.activeSelf && a.airborne).ToList();
		Assert.True(Session.RunUntil(() => arrivals().Count == 4, 200));
		var a = arrivals();
		// checked first: two arrivals side by side above 500; then two side by side below it
		for (int frame = 0; frame < 4; frame++)
		{
			// The positions are set again on each of the four frames so that movement between
			// frames cannot separate the pairs; each pair is 10 apart.
			a[0].transform.position = new Vector3(-30000, 600, -30000);
			a[1].transform.position = new Vector3(-30000, 600, -29990);
			a[2].transform.position = new Vector3(-20000, 100, -20000);
			a[3].transform.position = new Vector3(-20000, 100, -19990);
			EngineLoop.Step();
		}
		// One mishap, with a[3] gone and a[0] still active, means the high pair was not counted
		// and checking went on to the low pair.
		Assert.Equal(1, Stats.sessionMishaps);
		Assert.False(a[3].gameObject.activeSelf);
		Assert.True(a[0].gameObject.activeSelf);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void EachGameModeCountsAndEnds()
	{
		var airport = Session.Start(mode: GameMode.move100);
		Player.Execute("wait 1");
		// 99 landings leave a counter of 1, and the 100th movement, a takeoff, ends the mode with
		// its success title.
		for (int i = 0; i < 99; i++) airport.adjustLandings(1);
		Assert.Equal("1", airport.counterValueText.text);
		Assert.False(airport.popupGameOver.activeSelf);
		airport.adjustTakeoffs(1);
		Assert.Equal("EXCELLENT JOB!", airport.gameOverTitleText.text);

		airport = Session.Start(mode: GameMode.buildingTraffic);
		Player.Execute("wait 1");
		Assert.Equal(5f, GameManager.busyness);
		// Starting at busyness 5, 9 landings and 11 takeoffs (20 movements) raise it to 6 and show
		// the notification.
		for (int i = 0; i < 9; i++) airport.adjustLandings(1);
		for (int i = 0; i < 11; i++) airport.adjustTakeoffs(1);
		Assert.Equal(6f, GameManager.busyness);
		Assert.Equal("Great job! Adding a little more traffic...", Text("UI/Panels/achievementNotification/Text"));

		airport = Session.Start(mode: GameMode.timeTrial);
		Player.Execute("wait 1");
		Assert.Equal("TIME LEFT", airport.counterLabelText.text);
		// Stops the airport's invoked instantiateAnAircraft, so no aircraft spawn during the long
		// waits.
		airport.CancelInvoke("instantiateAnAircraft");
		// A 0.1 s frame makes 300 seconds of waiting 3000 steps instead of 9000.
		EngineLoop.frameLength = 0.1f;
		Player.Execute("wait 300");
		Assert.Equal("10 minutes to go!  Keep those planes moving!", Text("UI/Panels/achievementNotification/Text"));
		// 1 + 300 seconds elapsed with 9:59 (599 s) left makes a 900-second shift; the next 600
		// seconds run past its end.
		Assert.Equal("9:59", airport.counterValueText.text);
		Assert.False(airport.popupGameOver.activeSelf);
		Player.Execute("wait 600");
		// The normal frame length is restored before asserting, so the 1/30 s rate holds for later
		// tests.
		EngineLoop.frameLength = 1f / 30f;
		Assert.Equal("YOU COMPLETED YOUR SHIFT!", airport.gameOverTitleText.text);

		airport = Session.Start(mode: GameMode.continuousPlay);
		Player.Execute("wait 1");
		Assert.False(airport.counterCanvas.activeSelf);
		for (int i = 0; i < 9; i++) airport.adjustLandings(1);
		for (int i = 0; i < 16; i++) airport.adjustTakeoffs(1);
		// 9 landings and 16 takeoffs make the 25 movements this message counts, with no game over
		// in continuous play.
		Assert.Equal("You've moved 25 planes!", Text("UI/Panels/achievementNotification/Text"));
		Assert.False(airport.popupGameOver.activeSelf);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void ForestFireGrowsIsFoughtAndPutOut()
	{
		var airport = Session.Start(Airport.Castlegar, mode: GameMode.fire);
		Player.Execute("wait 2");
		var fighters = airport.aircraftScriptList.Where(a => a.fireFighter).ToList();
		// Five fire fighters among 35 aircraft, with gates 6 to 8 already held.
		Assert.Equal(5, fighters.Count);
		Assert.Equal(35, airport.aircraftList.Count);
		Assert.True(GateManager.gate6.taken && GateManager.gate7.taken && GateManager.gate8.taken);
		float start = ForestFire.fireIntensity;
		Player.Execute("wait 10");
		Assert.True(ForestFire.fireIntensity > start);
		Assert.Equal(15, ForestFire.fireList.Count(f => f.activeSelf));
		PlayerPrefs.SetFloat("regfireExtinguishTime", 100000 - 5); // a 5 second record
		fighters[0].drop();
		Assert.NotNull(GameObject.Find("instantiatedDrop(Clone)"));
		// Sixteen decreases for this aircraft type put every active fire out.
		for (int i = 0; i < 16; i++) ForestFire.decreaseFire(fighters[0].aircraftType);
		Assert.Equal(0, ForestFire.fireList.Count(f => f.activeSelf));
		Player.Execute("wait 2");
		Assert.True(ForestFire.notification_extinguished);
		Assert.Equal(1, PlayerPrefs.GetInt("achievement_fire30"));
		// The stored 5-second record is better than this run's time, so it is left as it was.
		Assert.Equal(100000f - 5, PlayerPrefs.GetFloat("regfireExtinguishTime"));
		Player.Execute("wait 7");
		Assert.Equal("THE FIRE HAS BEEN EXTINGUISHED!", airport.gameOverTitleText.text);
		Player.Execute("call Airport quitSceneFunction");
		Player.Execute("wait 0.1");
		// Quitting the scene empties the static fire list.
		Assert.Empty(ForestFire.fireList);

		Session.Start(Airport.Castlegar, mode: GameMode.largeFire);
		Player.Execute("wait 10");
		PlayerPrefs.SetFloat("largefireExtinguishTime", 100000 - 5);
		while (ForestFire.fireIntensity > 0) ForestFire.decreaseFire(AircraftType.DC10);
		Player.Execute("wait 2");
		Assert.True(ForestFire.notification_extinguished);
		Assert.Equal(100000f - 5, PlayerPrefs.GetFloat("largefireExtinguishTime"));
		Player.Execute("call Airport quitSceneFunction");
		Player.Execute("wait 0.1");
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void ScoresAreKeptAndAchievementsShownOnce()
	{
		var airport = Session.Start();
		Player.Execute("wait 1");
		// 1234.6 is shown and later saved as 1234, so the fraction is dropped, not rounded up.
		airport.adjustScore(1234.6f);
		Assert.Equal("SCORE:  1234", Text("ScoreText"));
		for (int i = 0; i < 10; i++) airport.adjustLandings(1);
		Assert.Equal("Achievement: 10 landings in one shift!", Text("UI/Panels/achievementNotification/Text"));
		Player.Execute("wait 6");
		// Six seconds later the notification is gone, and the further movements below do not bring
		// it back.
		Assert.False(GameObject.Find("UI/Panels/achievementNotification") != null);
		airport.adjustTakeoffs(1);
		airport.adjustLandings(1);
		Assert.Null(GameObject.Find("UI/Panels/achievementNotification"));
		// Taking 0.5 off the sanity slider turns its image yellow.
		airport.adjustSanitySlider(-0.5f);
		Assert.Equal(Color.yellow, airport.sanityImage.color);
		Player.Execute("call Airport quitSceneFunction");
		// Quitting saves the score under a key built from airport, game mode and 1.
		Assert.Equal(1234f, PlayerPrefs.GetFloat("localHighScore_KingstonJamaica_continuousPlay_1"));
		Player.Execute("wait 0.1");
		Assert.Equal("Intro", EngineLoop.sceneName);
		var music = EngineLoop.All().First(t => t.name == "IntroMusic").GetComponent<AudioSource>();
		Assert.True(music.isPlaying);
		Assert.NotNull(music.clip);
	}

	[Fact]
	public void ControlsPauseSettingsPopupsTagsCamerasAndQuit()
	{
		var airport = Session.Kingston30();
		var arrival = Session.Arrival(airport);
		Player.Execute("wait 1");
		Player.Execute("call Airport pauseFunction");
		var at = arrival.transform.position;
		Player.Execute("wait 3");
		// While paused the arrival does not move over 3 seconds; after play it does.
		Assert.Equal(at, arrival.transform.position);
		Assert.True(airport.playButton.activeSelf);
		Player.Execute("call Airport playFunction");
		Player.Execute("wait 1");
		Assert.NotEqual(at, arrival.transform.position);

		Player.Execute("call Airport openSettings");
		Assert.True(airport.settings.activeSelf);
		// Opening settings stops time, and closing them writes the settings-saved flag.
		Assert.Equal(0f, Time.timeScale);
		Player.Execute("call Airport closeSettings");
		Assert.False(airport.settings.activeSelf);
		Assert.Equal(1, PlayerPrefs.GetInt("settingsHaveBeenSaved"));
		Player.Execute("call Airport openQuitPopup");
		Assert.True(airport.popupQuit.activeSelf);
		// The quit popup hides every aircraft label, and closing it shows them all again.
		Assert.False(airport.aircraftLabelList.Any(l => l.activeSelf));
		Player.Execute("call Airport closeQuitPopup");
		Assert.True(airport.aircraftLabelList.All(l => l.activeSelf));
		Player.Execute("call Airport openPausePopup");
		Assert.True(airport.popupPause.activeSelf);
		Player.Execute("call Airport closePausePopup");
		Assert.Equal(1f, Time.timeScale);

		Player.Execute("call Airport setTagsOff");
		// With tags off or suspended, 4 of the 30 labels stay shown; unsuspending shows all 30 and
		// hiding shows none.
		Assert.Equal(4, airport.aircraftLabelList.Count(l => l.activeSelf));
		Player.Execute("call Airport setTagsOn");
		Player.Execute("call Airport suspendTags");
		Assert.Equal(4, airport.aircraftLabelList.Count(l => l.activeSelf));
		Player.Execute("call Airport unsuspendTags");
		Assert.Equal(30, airport.aircraftLabelList.Count(l => l.activeSelf));
		Player.Execute("call Airport hideTags");
		Assert.Equal(0, airport.aircraftLabelList.Count(l => l.activeSelf));

		Player.Execute("call Airport towerCabOn");
		Assert.True(airport.towerCab.activeSelf);
		// The tower cab and the radar overlay are not shown together.
		Assert.False(airport.radarOverlayDisplays.activeSelf);
		Player.Execute("call Airport towerCabOff");
		Assert.False(airport.towerCab.activeSelf);
		Player.Execute("call Airport toggleCameras 2");
		Assert.Same(airport.cam2, Camera.main);
		Player.Execute("slider cameraSlider 25");
		Player.Execute("call Airport cameraZoom");
		// After the slider is set to 25, cameraZoom gives the active second camera a field of view
		// of 25.
		Assert.Equal(25f, airport.cam2.fieldOfView);
		Player.Execute("call Airport toggleCameras 1");
		Assert.Same(airport.cam1, Camera.main);

		Player.Execute("call Airport quitSceneAndSubmit");
		Player.Execute("wait 0.1");
		// Quit-and-submit loads SubmitScore instead of the Intro scene reached by the plain quit.
		Assert.Equal("SubmitScore", EngineLoop.sceneName);
		Assert.Empty(EngineLoop.errors);
	}
}
