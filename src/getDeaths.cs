/*
 * On start, shows the scoreHolder death count in this object's GUIText; it is read once and not
 * refreshed.
 */
using UnityEngine;

public class getDeaths : MonoBehaviour {

	private GameObject scoreHolder;
	private int deaths;

	// Use this for initialization
	void Start () {
		scoreHolder = GameObject.FindGameObjectWithTag ("scoreHolder");
		deaths = scoreHolder.GetComponent<scoreHolder>().deaths;
		this.gameObject.GetComponent<GUIText>().text = "Deaths: " + deaths.ToString();
	}
}
