/*
 * On start, shows the scoreHolder elapsed time in this object's GUIText.
 */
using UnityEngine;

public class getTime : MonoBehaviour {

	private GameObject scoreHolder;
	private float time;

	// Use this for initialization
	void Start () {
		scoreHolder = GameObject.FindGameObjectWithTag ("scoreHolder");
		time = scoreHolder.GetComponent<scoreHolder>().time;
		// Two decimals are kept, and values under one lose the leading zero, so 0.5 shows as .50.
		this.gameObject.GetComponent<GUIText>().text = "Time: " + time.ToString("#.00") + " seconds";
	}
}
