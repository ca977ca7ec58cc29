/*
 * On mobile builds, places this instruction page's mainMenu and next buttons at the same positions
 * and scales as the second page.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobile_instructions3 : MonoBehaviour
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

        pRect.Find("mainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(-150.2f, 66f);
        pRect.Find("mainMenu").GetComponent<RectTransform>().localScale = new Vector2(0.9550714f, 0.9550716f);


        // next stays at 0.9 while mainMenu uses a slightly larger scale, the same as on the second
        // page.
        pRect.Find("next").GetComponent<RectTransform>().anchoredPosition = new Vector2(160.2f, 66f);
        pRect.Find("next").GetComponent<RectTransform>().localScale = new Vector2(0.9f, 0.9f);
    }
}
