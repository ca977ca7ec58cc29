/*
 * Downloads an image from a fixed address when the object starts and shows it as this object's UI
 * Image sprite, spanning the whole texture with a centred pivot; on a request error the current
 * sprite stays.
 */
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class DownloadNewProductImage : MonoBehaviour {
	string url = "https://downloads.example/tmp/am3d2_available/newGameImage.jpg";

	void Start () {
		StartCoroutine(LoadImage(url));
	}

	
	IEnumerator LoadImage (string loadedURL) {
		Texture2D temp;
		
		using WWW www = new WWW (loadedURL);
		
		yield return www;
		if (!string.IsNullOrEmpty(www.error)) {
			yield break;
		}
		
		temp = www.texture;	
		
		Sprite sprite = Sprite.Create(temp, new Rect(0, 0, temp.width, temp.height), new Vector2(0.5f, 0.5f));
		GetComponent<Image>().sprite = sprite;
	}
}
