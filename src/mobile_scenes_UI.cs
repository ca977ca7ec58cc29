/*
 * Rearranges the in-game interface for mobile when GameManager.forMobile is set at start. The
 * toolbar buttons are enlarged and laid in a row, two side panels are moved and enlarged, three
 * popups have their inner panels enlarged, and thirteen indicator panels share one scale. Each
 * path is looked up from this object with Transform.Find, so hierarchy names must match exactly; a
 * missing one returns null, the next GetComponent call throws, and the later elements stay
 * unplaced.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobile_scenes_UI : MonoBehaviour
{
    private void Start()
    {
        if (GameManager.forMobile) { setMobilePositions(); }
    }

    public void setMobilePositions()
    {
        // This method does not test the flag itself, so a direct call applies the mobile layout on
        // any platform.
        var obj = this.GetComponent<RectTransform>();
        //---TOOLBAR
        obj.Find("Panels/Panel_Toolbar/cameraSlider").GetComponent<RectTransform>().anchoredPosition = new Vector2(-51, 134);
        // A Vector3 built from two arguments gets a z of 0, unlike the toolbar buttons below,
        // which pass z as 1.
        obj.Find("Panels/Panel_Toolbar/cameraSlider").GetComponent<RectTransform>().localScale = new Vector3(1f, 1f);

        // The buttons that follow step 120 units apart on x at the same height: quit at 0,
        // settings at 120, pause and play at 240, camera toggle at 360.
        obj.Find("Panels/Panel_Toolbar/quitButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, 40);
        obj.Find("Panels/Panel_Toolbar/quitButton").GetComponent<RectTransform>().localScale = new Vector3(3f, 3f, 1f);

        obj.Find("Panels/Panel_Toolbar/settingsButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(120, 40);
        obj.Find("Panels/Panel_Toolbar/settingsButton").GetComponent<RectTransform>().localScale = new Vector3(3f, 3f, 1f);

        obj.Find("Panels/Panel_Toolbar/pauseButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(240, 40);
        obj.Find("Panels/Panel_Toolbar/pauseButton").GetComponent<RectTransform>().localScale = new Vector3(3f, 3f, 1f);

        // playButton gets the same position and scale as pauseButton, so the two occupy one slot
        // and overlap when both are visible.
        obj.Find("Panels/Panel_Toolbar/playButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(240, 40);
        obj.Find("Panels/Panel_Toolbar/playButton").GetComponent<RectTransform>().localScale = new Vector3(3f, 3f, 1f);

        obj.Find("Panels/Panel_Toolbar/CameraToggleButton").GetComponent<RectTransform>().anchoredPosition = new Vector2(360, 40);
        obj.Find("Panels/Panel_Toolbar/CameraToggleButton").GetComponent<RectTransform>().localScale = new Vector3(3f, 3f, 1f);

        //---PANELS
        obj.Find("Panels/CameraDrawer").GetComponent<RectTransform>().anchoredPosition = new Vector2(481, -400);
        obj.Find("Panels/CameraDrawer").GetComponent<RectTransform>().localScale = new Vector3(1.5f, 1.5f, 1f);

        obj.Find("Panels/madTweets").GetComponent<RectTransform>().anchoredPosition = new Vector2(313, -95);
        obj.Find("Panels/madTweets").GetComponent<RectTransform>().localScale = new Vector3(1.5f, 1.5f, 1f);

        //---POPUPS
        obj.Find("Panels/PopupQuit/Panel").GetComponent<RectTransform>().localScale = new Vector3(1.4f, 1.4f, 1f);
        obj.Find("Panels/PopupGameOver/Panel").GetComponent<RectTransform>().localScale = new Vector3(1.4f, 1.4f, 1f);
        obj.Find("Panels/PopupPause/Panel").GetComponent<RectTransform>().localScale = new Vector3(1.4f, 1.4f, 1f);

        //---INDICATORS

        Vector3 indicatorScale = new Vector3(1.3f, 1.3f, 1f);
        obj.Find("Panels/Panel_Inbound").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_FinalApproach").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_GoAround").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_RunwayChange").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_LandingRoll").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_TaxiIn").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_Loading").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_RequestingTaxi").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_TaxiOut").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_TaxiShort").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_PastHoldLine").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_Takeoff").GetComponent<RectTransform>().localScale = indicatorScale;
        obj.Find("Panels/Panel_Climbout").GetComponent<RectTransform>().localScale = indicatorScale;
    }
}
