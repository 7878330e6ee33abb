/*
 * Every startTime seconds, spawns the hail prefab at this object's x with random integer offsets
 * in z and y, and fires it along negative x at force regardless of mass.
 */
using UnityEngine;

public class snowBallSpawn : MonoBehaviour {

	public GameObject hail;
	private GameObject hailLaunch;
	public int width = 45;
	public int height = 10;
	
	public float startTime = 0.1f;
	public float time = 0.1f;
	public float force = 50;
	private float z, y;
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}
		else{
			// With width 45 the z offset runs from -22 to 21, and with height 10 the y offset runs
			// from -5 to 4.
			z = Random.Range(-width/2, width/2) + this.gameObject.transform.position.z;
			y = Random.Range(-height/2, height/2) + this.gameObject.transform.position.y;
			time = startTime;
			hailLaunch = Instantiate(hail, new Vector3(this.gameObject.transform.position.x, y, z), Quaternion.LookRotation(new Vector3(1, 0, 0))) as GameObject;
			hailLaunch.rigidbody.AddForce(new Vector3(-1, 0, 0) * force, ForceMode.VelocityChange);
		}
	}
}
