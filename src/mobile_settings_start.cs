/*
 * Rearranges the settings screen for mobile when GameManager.forMobile is set at start, working
 * through it group by group. Most groups follow one pattern: a title text kept at scale 1, two
 * option labels enlarged to 1.5 at a shared y, and a slider that is moved and either stretched or
 * enlarged. The sound group instead stacks three title-and-slider pairs, and the method also
 * rewrites one label's text and places the Play button. Every path must exist under this object,
 * because Transform.Find returns null for a missing name and the following call throws, which
 * leaves the rest of the screen unplaced.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobile_settings_start : MonoBehaviour
{
    private void Start()
    {
        if (GameManager.forMobile) { setMobilePositions(); }
    }

    public void setMobilePositions()
    {
        // Unlike Start, this method does not test the flag, so a direct call applies the mobile
        // layout regardless of platform.
        var obj = this.GetComponent<RectTransform>();

        obj.Find("settingsText").GetComponent<RectTransform>().anchoredPosition = new Vector2(214, -56);
        // Assigning a Vector2 to localScale converts it to a Vector3 with z set to 0, and every
        // scale in this method is set that way.
        obj.Find("settingsText").GetComponent<RectTransform>().localScale = new Vector2(1.633137f, 1.633137f);

        //--TRAFFIC RATE
        obj.Find("TrafficRate/trafficRateText").GetComponent<RectTransform>().anchoredPosition = new Vector2(6.66f, 17);
        obj.Find("TrafficRate/trafficRateText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        // The two option labels sit 130 units apart on x (270 and 400) at the same y of 3.
        obj.Find("TrafficRate/lightText").GetComponent<RectTransform>().anchoredPosition = new Vector2(270, 3);
        obj.Find("TrafficRate/lightText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("TrafficRate/madnessText").GetComponent<RectTransform>().anchoredPosition = new Vector2(400, 3);
        obj.Find("TrafficRate/madnessText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("TrafficRate/slider_trafficRate").GetComponent<RectTransform>().anchoredPosition = new Vector2(-9.1f, 46);
        // The slider is stretched only vertically, doubling its height while its width stays the
        // same; Tower Height below uses the same values.
        obj.Find("TrafficRate/slider_trafficRate").GetComponent<RectTransform>().localScale = new Vector2(1f, 2f);


        //--TOWER HEIGHT
        obj.Find("TowerHeight/towerHeightText").GetComponent<RectTransform>().anchoredPosition = new Vector2(6.66f, 17);
        obj.Find("TowerHeight/towerHeightText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        obj.Find("TowerHeight/lowText").GetComponent<RectTransform>().anchoredPosition = new Vector2(274, 3);
        obj.Find("TowerHeight/lowText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("TowerHeight/highText").GetComponent<RectTransform>().anchoredPosition = new Vector2(429, 3);
        obj.Find("TowerHeight/highText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("TowerHeight/slider_towerHeight").GetComponent<RectTransform>().anchoredPosition = new Vector2(-9.1f, 46);
        obj.Find("TowerHeight/slider_towerHeight").GetComponent<RectTransform>().localScale = new Vector2(1f, 2f);


        //--RADAR
        obj.Find("ControlRoom/radarText").GetComponent<RectTransform>().anchoredPosition = new Vector2(6.66f, -2);
        obj.Find("ControlRoom/radarText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        // Here the option labels sit above the title (y 19 against -2), whereas in Traffic Rate
        // they sit below it (3 against 17).
        obj.Find("ControlRoom/showRadarText").GetComponent<RectTransform>().anchoredPosition = new Vector2(322, 19);
        obj.Find("ControlRoom/showRadarText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("ControlRoom/hideRadarText").GetComponent<RectTransform>().anchoredPosition = new Vector2(432, 19);
        obj.Find("ControlRoom/hideRadarText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("ControlRoom/slider_Radar").GetComponent<RectTransform>().anchoredPosition = new Vector2(82, -3);
        obj.Find("ControlRoom/slider_Radar").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        //--AIRCRAFT TAGS
        obj.Find("AircraftTags/aircraftTagsText").GetComponent<RectTransform>().anchoredPosition = new Vector2(6.66f, -9);
        obj.Find("AircraftTags/aircraftTagsText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        obj.Find("AircraftTags/tagsMinimal").GetComponent<RectTransform>().anchoredPosition = new Vector2(299, 25.25f);
        obj.Find("AircraftTags/tagsMinimal").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("AircraftTags/tagsOn").GetComponent<RectTransform>().anchoredPosition = new Vector2(445, 25.25f);
        obj.Find("AircraftTags/tagsOn").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("AircraftTags/slider_Tags").GetComponent<RectTransform>().anchoredPosition = new Vector2(82, -3);
        obj.Find("AircraftTags/slider_Tags").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        //--SWIPE DIRECTION
        obj.Find("SwipeDirection/swipeDirectionText").GetComponent<RectTransform>().anchoredPosition = new Vector2(6.66f, 0);
        obj.Find("SwipeDirection/swipeDirectionText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        // The label's text is replaced at runtime, so on mobile this string shows whatever the
        // scene asset holds, while other platforms keep the scene's own text.
        obj.Find("SwipeDirection/swipeDirectionText").GetComponent<Text>().text = "SWIPE DIRECTION";

        obj.Find("SwipeDirection/swipeNormalText").GetComponent<RectTransform>().anchoredPosition = new Vector2(291, 18);
        obj.Find("SwipeDirection/swipeNormalText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("SwipeDirection/swipeReverseText").GetComponent<RectTransform>().anchoredPosition = new Vector2(423, 18);
        obj.Find("SwipeDirection/swipeReverseText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("SwipeDirection/slider_swipeDirection").GetComponent<RectTransform>().anchoredPosition = new Vector2(90, -5);
        obj.Find("SwipeDirection/slider_swipeDirection").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        //--WEATHER
        obj.Find("Weather/weatherText").GetComponent<RectTransform>().anchoredPosition = new Vector2(5, -4);
        obj.Find("Weather/weatherText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        obj.Find("Weather/sunnyText").GetComponent<RectTransform>().anchoredPosition = new Vector2(276, 19);
        obj.Find("Weather/sunnyText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);
        obj.Find("Weather/rainText").GetComponent<RectTransform>().anchoredPosition = new Vector2(392, 19);
        obj.Find("Weather/rainText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("Weather/slider_weather").GetComponent<RectTransform>().anchoredPosition = new Vector2(42, -3);
        obj.Find("Weather/slider_weather").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        //--COMMENTS
        obj.Find("comments/commentsText").GetComponent<RectTransform>().anchoredPosition = new Vector2(6.66f, -32);
        obj.Find("comments/commentsText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        obj.Find("comments/commentsOnText").GetComponent<RectTransform>().anchoredPosition = new Vector2(282, 4);
        obj.Find("comments/commentsOnText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("comments/commentsOffText").GetComponent<RectTransform>().anchoredPosition = new Vector2(385, 4);
        obj.Find("comments/commentsOffText").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        obj.Find("comments/slider_comments").GetComponent<RectTransform>().anchoredPosition = new Vector2(42, -18);
        obj.Find("comments/slider_comments").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        //--SOUND LEVELS
        obj.Find("SoundLevels/musicText").GetComponent<RectTransform>().anchoredPosition = new Vector2(333, -47f);
        obj.Find("SoundLevels/musicText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        obj.Find("SoundLevels/slider_music").GetComponent<RectTransform>().anchoredPosition = new Vector2(94, -72);
        // The volume sliders are narrowed to 0.8 of their width but stretched to 1.6 in height,
        // unlike the other groups' sliders.
        obj.Find("SoundLevels/slider_music").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 1.6f);

        obj.Find("SoundLevels/soundsText").GetComponent<RectTransform>().anchoredPosition = new Vector2(323, -133);
        obj.Find("SoundLevels/soundsText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        obj.Find("SoundLevels/slider_sounds").GetComponent<RectTransform>().anchoredPosition = new Vector2(94, -157);
        obj.Find("SoundLevels/slider_sounds").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 1.6f);

        obj.Find("SoundLevels/voicesText").GetComponent<RectTransform>().anchoredPosition = new Vector2(328, -214);
        obj.Find("SoundLevels/voicesText").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

        obj.Find("SoundLevels/slider_voices").GetComponent<RectTransform>().anchoredPosition = new Vector2(94, -238);
        obj.Find("SoundLevels/slider_voices").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 1.6f);

        //--START BUTTON
        obj.Find("Play").GetComponent<RectTransform>().anchoredPosition = new Vector2(-144, 47);
        obj.Find("Play").GetComponent<RectTransform>().localScale = new Vector2(0.9318823f, 0.9318823f);

    }
}
