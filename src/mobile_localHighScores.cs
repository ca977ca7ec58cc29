/*
 * When GameManager.forMobile is set at start, moves and enlarges the mainMenu child for mobile;
 * the public method itself does not check the flag.
 */
using UnityEngine;
using UnityEngine.UI;

public class mobile_localHighScores : MonoBehaviour
{
    void Start()
    {
        if (GameManager.forMobile) { setMobilePositions(); }
    }

    public void setMobilePositions()
    {
        Debug.Log("local high scores, set mobile positions");
        var obj = this.GetComponent<RectTransform>();
        obj.Find("mainMenu").GetComponent<RectTransform>().anchoredPosition = new Vector2(714, 8);
        obj.Find("mainMenu").GetComponent<RectTransform>().localScale = new Vector2(1.3f, 1.3f);
    }
}
