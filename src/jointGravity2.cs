/*
 * Once a joint on this object breaks, gravity is enabled for every ropePiece2-tagged object
 * collected at start.
 */
using UnityEngine;

public class jointGravity2 : MonoBehaviour {

	public GameObject[] ropePieces;
	
	// Use this for initialization
	void Start () {
		ropePieces = GameObject.FindGameObjectsWithTag("ropePiece2");
	}
	
	public void OnJointBreak(float breakForce){
		foreach(GameObject rp in ropePieces){
			rp.rigidbody.useGravity = true;
		}
	}
}
