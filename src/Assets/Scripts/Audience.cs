/*
 * Makes every Animation on this object and its children loop a randomly picked clip from a random
 * start time, so the crowd is not in step.
 */
using UnityEngine;

public class Audience : MonoBehaviour {
    string[] names = new string[] {"idle", "celebration"};
	// Use this for initialization
	void Start () {
        Animation[] anims = this.gameObject.GetComponentsInChildren<Animation>();

        foreach (Animation anim in anims) 
        {
            // The int overload of Random.Range excludes its upper bound, so the index is 0 or 1.
            string randomAnim = names[Random.Range(0, names.Length)];
            anim.wrapMode = WrapMode.Loop;
            anim.GetComponent<Animation>().CrossFade(randomAnim);
            anim[randomAnim].time = Random.Range(0f, 3f);
        }
	}
    	


}
