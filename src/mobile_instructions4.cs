/*
 * On mobile builds, moves several elements of this instruction page and places its mainMenu
 * button.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobile_instructions4 : MonoBehaviour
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

        // The first three children only get a new anchoredPosition and keep their scene scale.
        // mainMenu sits at x 140, on the right, rather than at the -150.2 used on the earlier
        // pages.
        pRect.Find("keyboard stuff").GetComponent<RectTransform>().anchoredPosition = new Vector2(0f, 760);
        pRect.Find("achievements").GetComponent<RectTransform>().anchoredPosition = new Vector2(-5f, 704f);
        pRect.Find("Text (5)").GetComponent<RectTransform>().anchoredPosition = new Vector2(28, -747);
        pRect.Find("mainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(140f, 65f);
        pRect.Find("mainMenu").GetComponent<RectTransform>().localScale = new Vector2(0.95f,0.95f);

    }
}
