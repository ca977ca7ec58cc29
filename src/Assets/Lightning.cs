/*
 * Flashes this object to show lightning: it is hidden at start, with the first strike 10 to 29
 * seconds later, and each strike is two 0.07-second pulses 0.2 seconds apart.
 */
using UnityEngine;

public class Lightning : MonoBehaviour
{
	void Start ()
	{
		gameObject.SetActive(false);
		Invoke ("LightningOn", Random.Range(10, 30));
	}

	void LightningOn ()
	{
		// The next strike comes 20 to 39 seconds later; if the weather is not rain when this runs,
		// no further strike is scheduled.
		int rand = Random.Range(10, 30) + 10 ;
		
		if (GameManager.weather == Weather.rain)
		{
			gameObject.SetActive(true);
			Invoke ("LightningOff", 0.07f);
			Invoke ("SecondFlash", 0.2f);
			Invoke ("LightningOn", rand);
		}
	}
	
	void SecondFlash () 
	{
		gameObject.SetActive(true);
		Invoke ("LightningOff", 0.07f);
	}

	void LightningOff ()
	{
		gameObject.SetActive(false);
	}
}
