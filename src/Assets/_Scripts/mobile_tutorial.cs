/*
 * On start, when GameManager.forMobile is set, sets the attached transform's "GotIt" child to unit
 * scale and doubles its "Panel" child.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class mobile_tutorial : MonoBehaviour {

	// Use this for initialization
	void Start () {
		setMobilePositions ();
	}
	
	public void setMobilePositions() {
		if (GameManager.forMobile) {
			RectTransform back = GetComponent<RectTransform> ();
			// Find matches direct children by name, so both children must exist.
			RectTransform gotit = back.Find ("GotIt").GetComponent<RectTransform> ();
			gotit.localScale = new Vector2 ( 1, 1);
			RectTransform panel = back.Find ("Panel").GetComponent<RectTransform> ();
			panel.localScale = new Vector2 ( 2, 2);
		}
	}
}
