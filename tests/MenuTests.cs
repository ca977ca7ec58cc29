/*
 * Loads each menu scene with the mobile flag set, and checks where one UI element is anchored
 * after the first frame. One scene is also loaded with the flag off, and the tutorial panel's
 * scale is checked.
 */
using UnityEngine;
using UnityPlayer;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// The flag is set before Player.Start so the scene's start-up sees it, and one frame is run
	/// for the layout to happen. The flag is reset to false before the position is read, so later
	/// scenes load as desktop.
	/// </summary>
	static Vector2 Laid(string scene, string item, bool mobile)
	{
		GameManager.forMobile = mobile;
		Player.Start(scene);
		EngineLoop.Step();
		GameManager.forMobile = false;
		return GameObject.Find(item).GetComponent<RectTransform>().anchoredPosition;
	}

	[Fact]
	public void MenuScreensLayThemselvesOutForMobile()
	{
		Assert.Equal(new Vector2(0, -69), Laid("ChooseLevel", "Canvas/ChooseLevel/header", true));
		// The same header with the flag off stays at zero, so the offset comes from the mobile
		// flag.
		Assert.Equal(Vector2.zero, Laid("ChooseLevel", "Canvas/ChooseLevel/header", false));
		Assert.Equal(new Vector2(-418, -144), Laid("Intro", "Canvas/Intro/title", true));
		Assert.Equal(new Vector2(0, -83), Laid("ChooseGameMode", "Canvas/ChooseGameMode/header", true));
		Assert.Equal(new Vector2(0, -88), Laid("ChooseTrafficPattern", "Canvas/ChooseTrafficPattern/header", true));
		Assert.Equal(new Vector2(-220, 47), Laid("HighScores", "Canvas/HighScores/MainMenu", true));
		Assert.Equal(new Vector2(714, 8), Laid("LocalHighScores", "Canvas/LocalHighScores/mainMenu", true));
		Assert.Equal(new Vector2(214, -56), Laid("Settings", "Canvas/Settings/settingsText", true));
		Assert.Equal(new Vector2(-150.2f, 66f), Laid("Instructions1", "Canvas/Instructions1/mainMenu", true));
		Assert.Equal(new Vector2(-150.2f, 66f), Laid("Instructions2", "Canvas/Instructions2/mainMenu", true));
		Assert.Equal(new Vector2(-150.2f, 66f), Laid("Instructions3", "Canvas/Instructions3/mainMenu", true));
		Assert.Equal(new Vector2(140f, 65f), Laid("Instructions4", "Canvas/Instructions4/mainMenu", true));
		// The returned position is unused; this call only loads the tutorial scene so its panel's
		// scale can be checked.
		Laid("Tutorial", "Canvas/Tutorial", true);
		Assert.Equal(new Vector3(2, 2, 0), GameObject.Find("Canvas/Tutorial/Panel").transform.localScale);
		Assert.Empty(EngineLoop.errors);
	}
}
