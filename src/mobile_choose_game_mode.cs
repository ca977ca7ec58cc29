/*
 * Applies a fixed mobile layout to the game-mode menu by moving and scaling its named children
 * when GameManager.forMobile is set. The flag is checked inside setMobilePositions, so Start calls
 * it unconditionally, and any other caller gets a no-op on non-mobile builds.
 */
using UnityEngine;

public class mobile_choose_game_mode : MonoBehaviour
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

            pRect.Find("header").GetComponent<RectTransform>().anchoredPosition = new Vector2(0, -83);
            pRect.Find("header").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);

            // Fire and LargeFire mirror each other at x -235 and 235 on the same row.
            pRect.Find("Fire").GetComponent<RectTransform>().anchoredPosition = new Vector2(-235f, 229f);
            pRect.Find("Fire").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);
            pRect.Find("LargeFire").GetComponent<RectTransform>().anchoredPosition = new Vector2(235f, 229f);
            pRect.Find("LargeFire").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            // The four mode buttons stack in one column at x -368, each 100 units below the
            // previous one: y 128, 28, -72 and -172.
            pRect.Find("ContinuousPlay").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368, 128f);
            pRect.Find("ContinuousPlay").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            pRect.Find("BuildingTraffic").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368, 28f);
            pRect.Find("BuildingTraffic").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            pRect.Find("TimeTrial").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368, -72f);
            pRect.Find("TimeTrial").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            pRect.Find("Move100").GetComponent<RectTransform>().anchoredPosition = new Vector2(-368, -172f);
            pRect.Find("Move100").GetComponent<RectTransform>().localScale = new Vector2(0.8f, 0.8f);

            // Back keeps its scene position; only its scale is reset to 1.
            pRect.Find("Back").GetComponent<RectTransform>().localScale = new Vector2(1f, 1f);

            pRect.Find("Panel").GetComponent<RectTransform>().localScale = new Vector2(2f, 2f);

        }

    }


}
