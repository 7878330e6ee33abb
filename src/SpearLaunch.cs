/*
 * Every startTime seconds, spawns a spear at a random integer offset within a width-by-height area
 * around this object, at world height -15, and shoots it straight up.
 */
using UnityEngine;

public class SpearLaunch : MonoBehaviour {

		public GameObject spear;
		public int width = 6;
		public int height = 60;
		public float startTime = 2;
		public float time = 2;
		public float force = 20;
		private GameObject spearLaunch;

		private float x,z;
		
	// Update is called once per frame
	void Update () {
			if(time > 0){
				time -= Time.deltaTime;
			}
			else{
				x = Random.Range(-width/2, width/2) + this.gameObject.transform.position.x;
				z = Random.Range(-height/2, height/2) + this.gameObject.transform.position.z;
				time = startTime;
				spearLaunch = Instantiate(spear, new Vector3(x, -15, z), Quaternion.LookRotation(Vector3.up)) as GameObject;
				// VelocityChange ignores mass, giving each spear an upward speed of force, 20 by
				// default.
				spearLaunch.rigidbody.AddForce(new Vector3(0, 1, 0) * force, ForceMode.VelocityChange);
			}
	}
}
