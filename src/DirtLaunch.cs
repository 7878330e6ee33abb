/*
 * Every startTime seconds, spawns a dirt object at a random point around this object at world
 * height -15, then launches it mostly upward with a slight random sideways drift and spin.
 */
using UnityEngine;

public class DirtLaunch : MonoBehaviour {
	
	public GameObject dirt;
	public int width = 6;
	public int height = 60;
	public float startTime = 2;
	public float time = 2;
	public float force = 50;
	private GameObject dirtLaunch;
	
	private float x, z;
	private float rotateX, rotateY, rotateZ;
	private float randX, randZ;
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}
		else{
			//Calculate Random x and z
			x = Random.Range(-width/2, width/2) + this.gameObject.transform.position.x;
			z = Random.Range(-height/2, height/2) + this.gameObject.transform.position.z;
			
			//Calculate Random rotation
			rotateX = Random.Range(-3f, 3f);
			rotateY = Random.Range(-3f, 3f);
			rotateZ = Random.Range(-3f, 3f);
			
			//Calculate Random directions for added force
			randX = Random.Range(-0.2f, 0.2f);
			randZ = Random.Range(-0.2f, 0.2f);
			
			// Resetting here restarts the countdown, so the first launch comes after the initial
			// time and later ones after startTime.
			time = startTime;
			dirtLaunch = Instantiate(dirt, new Vector3(x, -15, z), Quaternion.LookRotation(Vector3.up)) as GameObject;
			// VelocityChange ignores mass, so each piece gains about force, 50 by default, of
			// upward speed.
			dirtLaunch.rigidbody.AddForce(new Vector3(randX, 1, randZ) * force, ForceMode.VelocityChange);
			dirtLaunch.rigidbody.AddTorque (new Vector3(rotateX, rotateY, rotateZ));
		}
	}
}
