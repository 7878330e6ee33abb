using UnityEngine;

public class moveWave : MonoBehaviour {

	private Vector3 position;

	// Update is called once per frame
	void Update () {
		position = this.gameObject.transform.position;
		// Moves 10 units per second along +x, independent of frame rate.
		position += new Vector3 (10, 0, 0) * Time.deltaTime;
		this.gameObject.transform.position = position;
	}
}
