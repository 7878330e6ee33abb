/*
 * Once a joint on this object breaks, gravity is enabled for every ropePiece3-tagged object
 * collected at start.
 */
using UnityEngine;

public class jointGravity3 : MonoBehaviour {

	public GameObject[] ropePieces;
	
	// Use this for initialization
	void Start () {
		ropePieces = GameObject.FindGameObjectsWithTag("ropePiece3");
	}
	
	public void OnJointBreak(float breakForce){
		foreach(GameObject rp in ropePieces){
			rp.rigidbody.useGravity = true;
		}
	}
}
