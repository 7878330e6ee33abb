/*
 * Each frame, turns this object to face the horizontal direction from the main camera to the
 * player, ignoring height.
 */
using UnityEngine;

public class Facing : MonoBehaviour {

	public GameObject player;
	private float x;
	private float z;

	// Update is called once per frame
	void Update () {
		// The player is looked up by tag only while the reference is unset.
		if(player == null){
			player = GameObject.FindGameObjectWithTag("Player");
		}
		x = player.transform.position.x - Camera.mainCamera.transform.position.x;
		z = player.transform.position.z - Camera.mainCamera.transform.position.z;
		this.gameObject.transform.LookAt (this.gameObject.transform.position + new Vector3 (x, 0,  z));
	}
}
