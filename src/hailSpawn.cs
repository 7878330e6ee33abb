/*
 * Every startTime seconds, drops a hail object from this object's height at a random point within
 * a width-by-height area, pushed downward.
 */
using UnityEngine;

public class hailSpawn : MonoBehaviour {

	public GameObject hail;
	public int width = 60;
	public int height = 60;
	public float startTime = 2;
	public float time = 2;
	public float force = 5;
	private GameObject hailLaunch;
	private float x,z;
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}
		else{
			// With width 60, the offset is an integer from -30 to 29, because the int overload of
			// Random.Range excludes its top value.
			x = Random.Range(-width/2, width/2) + this.gameObject.transform.position.x;
			z = Random.Range(-height/2, height/2) + this.gameObject.transform.position.z;
			time = startTime;
			hailLaunch = Instantiate(hail, new Vector3(x, this.gameObject.transform.position.y, z), Quaternion.LookRotation(Vector3.up)) as GameObject;
			hailLaunch.rigidbody.AddForce(new Vector3(0, -1, 0) * force, ForceMode.VelocityChange);
		}
	}
}
