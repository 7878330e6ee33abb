using UnityEngine;

public class scoreHolder : MonoBehaviour {

	public int deaths;
	public float time;

	// Update is called once per frame
	void Update () {
		// Counts scaled time, so time paused at timeScale 0 is not counted.
		time += Time.deltaTime;
	}
}
