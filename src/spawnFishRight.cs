/*
 * Launches fish from below the spawner on a countdown, giving each an instant velocity that is up
 * and toward +x, plus a spin about -z.
 */
using UnityEngine;

public class spawnFishRight : MonoBehaviour{
	
	public GameObject fish;
	private GameObject fishLaunch;
	public int width = 90;
	public int height = 5;
	private float y;
	private float z;

	public float startTime = 0.5f;
	public float time = 0.5f;
	public float force = 10f;
	
	// Update is called once per frame
	void Update () {
		if(time > 0){
			time -= Time.deltaTime;
		}else{
			z = Random.Range(-width/2, width/2)+gameObject.transform.position.z;
			// Range(-5, 0) on ints yields -5..-1, so fish always start below the spawner.
			y = Random.Range(-height, 0)+gameObject.transform.position.y;
			
			time = startTime;
			fishLaunch = Instantiate(fish, new Vector3(gameObject.transform.position.x, y, z), 
				Quaternion.LookRotation(new Vector3(-1, -1, 0))) as GameObject;
			
			// VelocityChange ignores mass: with force 10 the fish gains (10, 15, 0) at once.
			fishLaunch.rigidbody.AddForce(new Vector3(1, 1.5f, 0)*force, ForceMode.VelocityChange);
			fishLaunch.rigidbody.AddTorque(new Vector3(0, 0, -1), ForceMode.VelocityChange);
		}
	}
}
