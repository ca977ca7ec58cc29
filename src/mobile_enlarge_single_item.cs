using UnityEngine;

public class mobile_enlarge_single_item : MonoBehaviour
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

        // Scales this object itself, not a child, by 1.4 on all three axes.
        pRect.localScale = new Vector3(1.4f, 1.4f, 1.4f);

    }

}
