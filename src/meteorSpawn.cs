/*
 * Every startTime seconds, drops a meteor from this object's height at a random point within a
 * width-by-height area, pushed downward at force regardless of mass.
 */
using UnityEngine;

public class meteorSpawn : MonoBehaviour {

	public GameObject meteor;
	public int width = 45;
	public int height = 60;
	public float startTime = 2;
	public float time = 2;
	public float force = 5;
	private GameObject meteorLaunch;
	private float x,z;
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}
		else{
			// With width 45, integer division gives bounds of -22 and 22, and the top value is
			// excluded, so x offsets run from -22 to 21.
			x = Random.Range(-width/2, width/2) + this.gameObject.transform.position.x;
			z = Random.Range(-height/2, height/2) + this.gameObject.transform.position.z;
			time = startTime;
			meteorLaunch = Instantiate(meteor, new Vector3(x, this.gameObject.transform.position.y, z), Quaternion.LookRotation(Vector3.up)) as GameObject;
			meteorLaunch.rigidbody.AddForce(new Vector3(0, -1, 0) * force, ForceMode.VelocityChange);
		}
	}
}
