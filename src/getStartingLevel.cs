/*
 * On start, writes the startLevel value from the tagged cameraSettings object into this object's
 * GUIText; it is read once and not updated.
 */
using UnityEngine;

public class getStartingLevel : MonoBehaviour {

	private GameObject cameraSettings;
	private int startingLevel;

	// Use this for initialization
	void Start () {
		cameraSettings = GameObject.FindGameObjectWithTag ("cameraSettings");
		startingLevel = cameraSettings.GetComponent<cameraSettings>().startLevel;
		this.gameObject.GetComponent<GUIText>().text = "Starting Level: " + startingLevel.ToString();
	}
}
