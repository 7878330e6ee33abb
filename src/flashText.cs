/*
 * Toggles this object's GUIText on and off every flashSpan seconds, making it blink.
 */
using UnityEngine;

public class flashText : MonoBehaviour {
	
	private float flashTime;
	public float flashSpan;
	
	// Update is called once per frame
	void Update () {
		flashTime += Time.deltaTime;
		if(flashTime > flashSpan){
			if(gameObject.GetComponent<GUIText>().enabled){
				gameObject.GetComponent<GUIText>().enabled = false;
			}
			else{
				gameObject.GetComponent<GUIText>().enabled = true;
			}
			// Resetting to zero drops any time that overshot flashSpan.
			flashTime = 0;
		}
	}
}
