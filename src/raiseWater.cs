/*
 * Lifts this object every frame, and stops it while the game is paused.
 */
using UnityEngine;

public class raiseWater : MonoBehaviour {

	public float riseSpeed = 0.0025f;
	
	// Update is called once per frame
	void Update () {
		Vector3 waterPos = gameObject.transform.position;
		// The step is riseSpeed per frame rather than per second, and it drops to zero when
		// timeScale is 0.
		waterPos = new Vector3(waterPos.x, waterPos.y + (riseSpeed * Time.timeScale), waterPos.z);
		gameObject.transform.position = waterPos;
	}
}
