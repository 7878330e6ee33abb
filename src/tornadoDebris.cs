/*
 * Spawns crates below the spawner on a countdown, each driven by a lasting force up and toward -x,
 * plus a random initial spin.
 */
using UnityEngine;

public class tornadoDebris : MonoBehaviour{
	
	public GameObject crate;
	private GameObject crateLaunch;
	public int width = 50;
	public int height = 15;
	private float y;
	private float z;
	private float rotateX;
	private float rotateY;
	private float rotateZ;

	public float startTime = 0.25f;
	public float time = 0.25f;
	public float force = 10.0f;
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}else{
			z = Random.Range(-width/2, width/2)+gameObject.transform.position.z;
			y = Random.Range(-height, 0)+gameObject.transform.position.y;
			// The 2f selects the float overload, so each axis gets any value in -2..2 inclusive.
			rotateX = Random.Range(-2, 2f);
			rotateY = Random.Range(-2, 2f);
			rotateZ = Random.Range(-2, 2f);
			
			time = startTime;
			crateLaunch = Instantiate(crate, new Vector3(gameObject.transform.position.x, y, z), 
				Quaternion.LookRotation(new Vector3(0, 0, 1))) as GameObject;

			// A ConstantForce keeps pushing on every physics step rather than once; with force 10
			// that push is (-10, 8, 0).
			crateLaunch.AddComponent<ConstantForce>().force = new Vector3(-1, 0.8f, 0)*force;
			crateLaunch.rigidbody.AddTorque(new Vector3(rotateX, rotateY, rotateZ), ForceMode.VelocityChange);
		}
	}
}
