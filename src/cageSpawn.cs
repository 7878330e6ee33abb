/*
 * Keeps this spawner at the player's x and five units lower in z each frame. Every startTime
 * seconds it drops a cage from its own height at a random nearby point, pushed downward.
 */
using UnityEngine;

public class cageSpawn : MonoBehaviour {

	public float force;
	public GameObject cage;
	public int width = 10;
	public int height = 10;
	public float startTime = 2;
	public float time = 2;
	private GameObject cageLaunch;
	private float x,z;
	private Vector3 position;

	// Update is called once per frame
	void Update () {
		position = this.gameObject.transform.position;
		position.x = GameObject.FindGameObjectWithTag("Player").transform.position.x;
		position.z = GameObject.FindGameObjectWithTag("Player").transform.position.z - 5;
		this.gameObject.transform.position = position;
		if(time > 0){
			time -= Time.deltaTime;
		}
		else{
			x = Random.Range(-width/2, width/2) + this.gameObject.transform.position.x;
			// The z offset is an integer from -height to -1, so cages always spawn at lower z than
			// the spawner; with height 10 it runs from -10 to -1.
			z = Random.Range(-height, 0) + this.gameObject.transform.position.z;
			time = startTime;
			cageLaunch = Instantiate(cage, new Vector3(x, this.gameObject.transform.position.y, z), Quaternion.LookRotation(Vector3.forward)) as GameObject;
			cageLaunch.rigidbody.AddForce(new Vector3(0, -1, 0) * force, ForceMode.VelocityChange);
		}
	}
}
