/*
 * Applies a mobile layout to the traffic-pattern menu when GameManager.forMobile is set; the check
 * sits inside setMobilePositions, so calling it on other builds does nothing.
 */
using UnityEngine;

public class mobile_choose_traffic_pattern : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        setMobilePositions();
    }

    public void setMobilePositions()
    {
        if (GameManager.forMobile)
        {
            RectTransform pRect = GetComponent<RectTransform>();

            pRect.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -88);
            pRect.Find("header").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);

            // Both pattern buttons and Back keep their scene positions and only have their scale
            // set to 1, while the header is moved and the header and panel are doubled.
            pRect.Find("Pattern A").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

            pRect.Find("Pattern B").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

            pRect.Find("Back").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

            pRect.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);

        }

    }



}
