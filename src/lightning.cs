/*
 * Waits a random interval between minTime and maxTime, then hides this object's GUITexture for
 * lightSpan seconds and plays the lightningSound source from a random spot. The first wait is two
 * seconds.
 */
using UnityEngine;

public class lightning : MonoBehaviour {

	private float lightTime;
	public float minTime = 0.3f;
	public float maxTime = 5;
	private float timeLeft = 2;
	public float lightSpan = 1.5f;
	public GameObject lightningSound;
	private bool lightOn;
	
	// Update is called once per frame
	void Update () {
		if(lightOn && lightTime > 0){
			lightTime -= Time.deltaTime;
		}
		else if(lightOn){
			lightOn = false;
			gameObject.GetComponent<GUITexture>().enabled = true;
		}
		else{
		if(timeLeft > 0){
			timeLeft -= Time.deltaTime;
		}
		else{
			// The float overload of Random.Range is used here, so the wait can be any value
			// between minTime and maxTime.
			timeLeft = Random.Range(minTime, maxTime);
				lightTime = lightSpan;
				lightOn = true;
				GetComponent<GUITexture>().enabled = false;
				// Integer ranges give x and z from -100 to 99.
				lightningSound.transform.position = new Vector3(Random.Range(-100, 100), 0, Random.Range(-100, 100));
				lightningSound.GetComponent<AudioSource>().Play();
			}
		}
	}
}
