/*
 * Spins its object about the up axis at a frame-rate-independent rate.
 */
using UnityEngine;

public class tornadoSpin : MonoBehaviour {

	void Update () {
		gameObject.transform.RotateAround(Vector3.up, 3f*Time.deltaTime);
	}
}
