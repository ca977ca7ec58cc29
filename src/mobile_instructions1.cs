/*
 * On mobile builds, replaces three instruction texts with touch-based wording and repositions the
 * page's two navigation buttons.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobile_instructions1 : MonoBehaviour
{
    // Start is called before the first frame update
    void Start()
    {
        if (GameManager.forMobile)
        {
            setMobilePositions();
        }
    }

    public void setMobilePositions()
    {
        RectTransform pRect = GetComponent<RectTransform>();

        // Each string uses \n to split its message into three lines within the string itself.
        pRect.Find("Text").GetComponent<Text>().text = "Adjust your viewing\nangle by dragging your\nfinger left or right.";
        pRect.Find("Text (1)").GetComponent<Text>().text = "To control aircraft,\ntap on them directly.\n(Do not tap on tag).";
        pRect.Find("Text (3)").GetComponent<Text>().text = "Access game settings;\nView game from different\ncamera perspectives.";

        // mainMenu and next sit on one row at y 66, at x -150.2 and 160.2; the next two
        // instruction pages use the same pair of positions.
        pRect.Find("mainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(-150.2f, 66f);
        pRect.Find("mainMenu").GetComponent<RectTransform>().localScale = new Vector2(0.9550714f, 0.9550716f);


        pRect.Find("next").GetComponent<RectTransform>().anchoredPosition = new Vector2(160.2f, 66f);
        pRect.Find("next").GetComponent<RectTransform>().localScale = new Vector2(0.9550714f, 0.9550716f);

    }
}
