using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The notification window: it shows a message, with or without the achievement image, for a few seconds.
/// </summary>
public class AchievementNotification : MonoBehaviour {

    // seconds the window stays open
    public float showTime = 5f;

    public void showWindow(string value, bool img) {
        gameObject.SetActive(true);
        transform.Find("Text").GetComponent<Text>().text = value;
        transform.Find("Image").gameObject.SetActive(img);
        Debug.Log("notification: " + value);
        CancelInvoke("hideWindow");
        Invoke("hideWindow", showTime);
    }

    void hideWindow() {
        gameObject.SetActive(false);
    }
}
