/*
 * Draws a black full-screen texture that fades out, then removes this component.
 */
using UnityEngine;


public class CameraFade : MonoBehaviour {

	public Texture blackTexture;
	private float alphaFadeValue = 2;
	 
	void OnGUI() {
		// OnGUI can run several times per frame, so this decrement may apply more than once per
		// frame.
		alphaFadeValue -= Mathf.Clamp01(Time.deltaTime / 2);
		if (alphaFadeValue > 0) {
			GUI.color = new Color (0, 0, 0, alphaFadeValue);
			GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), blackTexture);
		}
		else{
			Destroy(this);
		}
	}
}
