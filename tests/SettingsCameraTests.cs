/*
 * Checks that settings sliders change the running game and are read back by a new run from the
 * same prefs file. It also checks how a drag turns the tower camera and its minimaps, what the H
 * key and the camera drawer do, and that lightning shows only in rain. Swipe direction is static
 * and is put back after the drag test.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityPlayer;
using Xunit;

public class SettingsCameraTests
{
	[Fact]
	public void SettingsChangeTheGameAreSavedAndReadByTheNextSession()
	{
		Session.Start();
		Player.Execute("wait 1");
		Player.Execute("slider trafficRateSlider 8");
		Assert.Equal(8f, GameManager.busyness);
		// Weather 1 means rain: linear fog and a rain intensity of 0.4.
		Player.Execute("slider weatherSlider 1");
		Assert.Equal(Weather.rain, GameManager.weather);
		Assert.Equal(FogMode.Linear, RenderSettings.fogMode);
		Assert.Equal(0.4f, GameObject.Find("main").GetComponent<Main>().rain.RainIntensity);
		// Tower height 0.75 puts the tower camera at y 300.
		Player.Execute("slider towerHeightSlider 0.75");
		Assert.Equal(300f, GameObject.Find("TowerCam").transform.position.y);
		Player.Execute("slider musicVolumeSlider 0.2");
		// Music volume goes to the tower camera's first AudioSource.
		Assert.Equal(0.2f, GameObject.Find("TowerCam").GetComponents<AudioSource>()[0].volume);
		Player.Execute("slider aircraftTagsSlider 0");
		Assert.Equal(AicraftLabelSetting.clickOn, GameManager.aircraftLabelSetting);
		Player.Execute("slider swipeDirectionSlider 1");
		Player.Execute("slider controlRoomSlider 1");
		Assert.Equal(ControlRoom.on, Main.controlRoom);
		// Closing settings saves them, as the settings-saved flag showed in the session tests.
		Player.Execute("call TowerCam close");
		Player.Execute("call Airport closeSettings");

		PlayerPrefs.path = PlayerPrefs.path; // a new run reads the saved file
		Player.Start("Game");
		Player.Execute("wait 1");
		Assert.Equal(8f, GameManager.busyness);
		Assert.Equal(Weather.rain, GameManager.weather);
		Assert.Equal(AicraftLabelSetting.clickOn, GameManager.aircraftLabelSetting);
		// Swipe slider 1 comes back as reverse.
		Assert.Equal(SwipeDirection.reverse, GameManager.swipeDirection);
		Assert.Equal(0.2f, GameManager.musicVol);
		Assert.True(GameObject.Find("Airport").GetComponent<KingstonJamaica>().towerCab.activeSelf);
		Assert.Equal(0.75f, GameObject.Find("TowerCam").GetComponent<Settings>().towerHeightSlider.value);
		Assert.Equal(300f, GameObject.Find("TowerCam").transform.position.y);
		Assert.Equal(0.4f, GameObject.Find("main").GetComponent<Main>().rain.RainIntensity);
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void DragTurnsTheCameraHTogglesFullScreenAndMinimapsFollow()
	{
		Session.Start();
		Player.Execute("wait 1");
		var tower = GameObject.Find("TowerCam").transform;
		// Only direct children named MiniMapCamera; both are orthographic and look almost straight
		// down (forward.y below -0.99).
		var miniMaps = tower.Cast<Transform>().Where(t => t.name == "MiniMapCamera").ToList();
		Assert.Equal(2, miniMaps.Count);
		Assert.All(miniMaps, m => Assert.True(m.GetComponent<Camera>().orthographic && m.forward.y < -0.99f));
		Player.Execute("drag 900 500 1000 500");
		// A 100-pixel drag to the right turns the tower to 325, i.e. 35 degrees left, and the
		// minimap's rotation follows on the next frame.
		Assert.Equal(325f, tower.eulerAngles.y, 1);
		var mapTurn = miniMaps[0].rotation;
		EngineLoop.Step();
		Assert.True(Mathf.Abs(Quaternion.Dot(mapTurn, miniMaps[0].rotation)) < 0.999f);

		GameManager.swipeDirection = SwipeDirection.reverse;
		Player.Execute("drag 900 500 1000 500");
		// Reversed, the same drag turns it 35 the other way: 325 + 35 = 360, read as 0.
		Assert.Equal(0f, tower.eulerAngles.y, 1);

		float panels = GameObject.Find("UI/Panels").transform.position.x;
		bool fullScreen = GameManager.fullScreenOn; // kept for the whole run, as the H key left it
		Player.Execute("key h");
		Assert.Equal(!fullScreen, GameManager.fullScreenOn);
		// H slides the panels 6000 in x, one way or the other depending on the starting state; a
		// second press restores the flag.
		Assert.Equal(panels + (fullScreen ? 6000 : -6000), GameObject.Find("UI/Panels").transform.position.x);
		Player.Execute("key h");
		Assert.Equal(fullScreen, GameManager.fullScreenOn);

		Player.Execute("call UI/Panels/CameraDrawer openDrawer");
		// With the drawer at y 50 the drag leaves the camera at 0; after the second openDrawer
		// call puts it at -400, the drag turns it to 35.
		Assert.Equal(50f, GameObject.Find("UI/Panels/CameraDrawer").transform.position.y);
		Player.Execute("drag 900 500 1000 500");
		Assert.Equal(0f, tower.eulerAngles.y, 1);
		Player.Execute("call UI/Panels/CameraDrawer openDrawer");
		Assert.Equal(-400f, GameObject.Find("UI/Panels/CameraDrawer").transform.position.y);
		Player.Execute("drag 900 500 1000 500");
		Assert.Equal(35f, tower.eulerAngles.y, 1);
		GameManager.swipeDirection = SwipeDirection.normal;
		Assert.Empty(EngineLoop.errors);
	}

	[Fact]
	public void LightningFlashesOnlyInRain()
	{
		foreach (var weather in new[] { 0f, 1f })
		{
			Session.Start();
			PlayerPrefs.SetInt("settingsHaveBeenSaved", 1);
			PlayerPrefs.SetFloat("weather", weather);
			PlayerPrefs.SetFloat("trafficRate", 5);
			var lightning = EngineLoop.All().First(t => t.name == "Lightning").gameObject;
			bool flashed = false;
			// 30 × 45 frames, about 45 seconds at 1/30 s frames.
			for (int frame = 0; frame < 30 * 45; frame++)
			{
				EngineLoop.Step();
				// The lightning state after the first step is not counted; only a flash seen later
				// is.
				flashed |= lightning.activeSelf && frame > 0;
			}
			// A flash must be seen exactly when the weather is 1 (rain).
			Assert.Equal(weather == 1f, flashed);
		}
	}
}
