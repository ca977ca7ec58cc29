/*
 * Moves and rescales the main menu's children into a fixed mobile layout when
 * GameManager.forMobile is set, and leaves the authored layout alone otherwise. Start runs it
 * once, and because each value is assigned outright rather than added, later calls give the same
 * result.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobile_intro : MonoBehaviour
{
    void Start()
    {
        setMobilePositions();
    }

    public void setMobilePositions()
    {//--set positioning for mobile device
        // The flag is tested here rather than in Start, so outside calls are guarded too, and when
        // the flag is false nothing moves.
        if (GameManager.forMobile)
        {
            // Every name below must be a direct child of this object, because Transform.Find
            // returns null for a missing one and the next GetComponent throws, which leaves the
            // later children unplaced.
            var obj = this.GetComponent<RectTransform>();

            obj.Find("title").GetComponent<RectTransform>().anchoredPosition = new Vector2(-418, -144);
            obj.Find("title").GetComponent<RectTransform>().localScale = new Vector2(8.155819f, 3.709275f);

            obj.Find("newVersionNotification").GetComponent<RectTransform>().anchoredPosition = new Vector2(-291, 168);

            obj.Find("Play").GetComponent<RectTransform>().anchoredPosition = new Vector2(16, -300);
            obj.Find("Play").GetComponent<RectTransform>().localScale = new Vector2(5.746583f, 3.785959f);

            obj.Find("Instructions").GetComponent<RectTransform>().anchoredPosition = new Vector2(-459f, -406f);
            obj.Find("Instructions").GetComponent<RectTransform>().localScale = new Vector2(5.746583f, 3.785959f);

            obj.Find("Scores").GetComponent<RectTransform>().anchoredPosition = new Vector2(-377, -543);
            obj.Find("Scores").GetComponent<RectTransform>().localScale = new Vector2(5.746583f, 3.785959f);

            obj.Find("settings").GetComponent<RectTransform>().anchoredPosition = new Vector2(-316, -650);
            obj.Find("settings").GetComponent<RectTransform>().localScale = new Vector2(3.278136f, 3.278137f);

            obj.Find("Quit").GetComponent<RectTransform>().anchoredPosition = new Vector2(-68, -1929);

            obj.Find("VersionText").GetComponent<RectTransform>().anchoredPosition = new Vector2(16.5f, -273);

            obj.Find("Image").GetComponent<RectTransform>().anchoredPosition = new Vector2(-1264, 57);

            obj.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);

        }//--end mobile
    }
}
