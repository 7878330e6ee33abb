// Replacement for the MouseOrbit camera script of Unity's Standard Assets, written from what
// cameraSettings uses; not Unity's code. With a target, it turns by the mouse axes times the speeds
// (degrees a second) and sits distance from the target, looking at it. It starts from the camera's
// current orientation.
using UnityEngine;

public class MouseOrbit : MonoBehaviour {

	public Transform target;
	public float distance;
	// The speeds that cameraSettings restores when rotation is on.
	public float xSpeed = 250.0f;
	public float ySpeed = 120.0f;

	void LateUpdate () {
		if(target != null){
			transform.RotateAround(Vector3.up, Input.GetAxis("Mouse X") * xSpeed * Time.deltaTime * Mathf.Deg2Rad);
			transform.RotateAround(transform.right, -Input.GetAxis("Mouse Y") * ySpeed * Time.deltaTime * Mathf.Deg2Rad);
			transform.position = target.position - transform.forward * distance;
		}
	}
}
