using UnityEngine;

public class autoOrbitCamera : MonoBehaviour {

	public Transform target;
	
	// Update is called once per frame
	void Update () {
		transform.LookAt(target);
		// Moves a third of a unit sideways each frame while looking at the target, so it circles
		// at a speed tied to the frame rate.
		transform.Translate (new Vector3 (1, 0, 0)/3);
	}
}
