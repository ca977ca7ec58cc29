/*
 * On mobile builds, enlarges the two high-score screen buttons by half and sets their positions.
 */
using UnityEngine;

public class mobile_highScores : MonoBehaviour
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

        // MainMenu at x -220 and LocalScores at x 206 share y 47, placing them side by side.
        pRect.Find("MainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(-220, 47);
        pRect.Find("MainMenu").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

        pRect.Find("LocalScores").GetComponent<RectTransform>().anchoredPosition = new Vector2(206, 47);
        pRect.Find("LocalScores").GetComponent<RectTransform>().localScale = new Vector2(1.5f, 1.5f);

    }


}
